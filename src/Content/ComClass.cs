using Microsoft.Win32;

namespace MellaTor.Plugins.Dralevo.Content
{
    internal static class ComClass
    {
        /// <summary>
        /// A toolbar or browser helper object counts as installed when its COM class is registered.
        /// </summary>
        internal static bool IsRegistered(string classId)
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + classId))
            {
                return key != null;
            }
        }
    }
}
