// Stands in for the dashboard host's plug-in API: tracking and the software update timer.
using System;

namespace MellaTor.PluginCore.EventDelegates.Utils
{
    public static class Tracking
    {
        public static event Func<string, bool> CheckWhetherTrackingCategoryIsAllowed;

        public static event Action SetToUseOriginalTrackingService;

        public static void FireSetToUseOriginalTrackingService()
        {
            SetToUseOriginalTrackingService?.Invoke();
        }
    }

    public static class SoftwareUpdateTimer
    {
        public static event Action<object> Callback;

        /// <summary>Called by the host side only.</summary>
        public static void RaiseCallback(object info)
        {
            Callback?.Invoke(info);
        }
    }
}

namespace MellaTor.PluginCore.EventDelegates.Delegates
{
    public static class Tracking
    {
        public enum PartnerTrackingCategory
        {
            Login
        }
    }
}
