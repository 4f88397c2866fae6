// Stands in for the dashboard host's plug-in API: the plug-in's life-cycle events.
using System;
using MellaTor.PluginCore.PluginManager;

namespace MellaTor.PluginCore.EventDelegates.Plugins
{
    public static class Initialization
    {
        public static event Func<IPluginInitializationResult> DelayedInitialization;

        public static event Action InitializationCompleted;

        public static void FireInitializationCompleted()
        {
            InitializationCompleted?.Invoke();
        }

        /// <summary>Called by the host side only.</summary>
        public static IPluginInitializationResult RaiseDelayedInitialization()
        {
            return DelayedInitialization?.Invoke();
        }
    }

    public static class Disposal
    {
        public static event Action Dispose;

        /// <summary>Called by the host side only.</summary>
        public static void RaiseDispose()
        {
            Dispose?.Invoke();
        }
    }
}
