/*
 * Reports the Xfinity toolbar as installed when any one of three COM class ids is registered.
 */
using MellaTor.Plugins.Dralevo.Properties;

namespace MellaTor.Plugins.Dralevo.Content
{
    internal static class Xfinity
    {
        public static bool IsXfinityToolbarInstalled()
        {
            // Once one id matches, the later ids are not looked up.
            return ComClass.IsRegistered(Resources.XfinityToolbarGuid)
                   || ComClass.IsRegistered(Resources.XfinityPortalToolbarGuid)
                   || ComClass.IsRegistered(Resources.XfinityNoAsToolbarGuid);
        }
    }
}
