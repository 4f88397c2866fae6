// Stands in for the dashboard host's plug-in API: hooks of the host's main window.
using System;
using System.Collections.Specialized;

namespace MellaTor.PluginCore.EventDelegates.Main
{
    public static class MobileSync
    {
        public static event Func<bool> IsEnabled;
    }

    public static class SearchBar
    {
        public static event Func<StringCollection> GetUrlsAndQueryStrings;
    }
}
