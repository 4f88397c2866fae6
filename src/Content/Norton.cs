using System.Diagnostics;
using System.Windows;
using MellaTor.Plugins.Dralevo.Properties;

namespace MellaTor.Plugins.Dralevo.Content
{
    internal static class Norton
    {
        private static bool _hasToolbarBeenChecked;

        /// <summary>
        /// The suite counts as installed when its intrusion-prevention helper is registered.
        /// </summary>
        public static bool IsNortonSecuritySuiteInstalled()
        {
            return ComClass.IsRegistered(Resources.NortonIntrusionPreventionGuid);
        }

        /// <summary>
        /// Cheap enough for every update tick: true until the toolbar check has been made once in this run.
        /// </summary>
        public static bool IsNortonToolbarCheckNecessary()
        {
            return !_hasToolbarBeenChecked;
        }

        public static void CheckNortonToolbar()
        {
            _hasToolbarBeenChecked = true;

            bool isNortonToolbarInstalled = ComClass.IsRegistered(Resources.NortonToolbarGuid)
                                            || ComClass.IsRegistered(Resources.NortonNcoBhoGuid);

            if (isNortonToolbarInstalled && Xfinity.IsXfinityToolbarInstalled())
            {
                AskToDisableNortonToolbar();
            }
        }

        /// <summary>
        /// Kept apart so that the rest of this class runs where WPF does not.
        /// </summary>
        private static void AskToDisableNortonToolbar()
        {
            if (MessageBox.Show(Resources.NortonToolbarDisablingPromptText, Resources.NortonServiceName, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Process.Start(Resources.NortonToolbarDisablingMoreInfoUrl);
            }
        }
    }
}
