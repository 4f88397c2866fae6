// Stands in for the dashboard host's plug-in API: the dashboard's accounts list and content.
using System;
using System.Collections.Generic;
using System.Windows;

namespace MellaTor.PluginCore.EventDelegates.Dashboard
{
    public static class AccountsListBox
    {
        public static event Action<Style> SetNormalStyle;

        public static event Action<Style> SetNoAccountsStyle;

        public static void FireSetNormalStyle(Style style)
        {
            SetNormalStyle?.Invoke(style);
        }

        public static void FireSetNoAccountsStyle(Style style)
        {
            SetNoAccountsStyle?.Invoke(style);
        }
    }

    public static class HelperBubbles
    {
        public static event Func<List<int>> GetOffsets;
    }

    public static class Content
    {
        public static event Action Clear;

        public static event Action<Type> Add;

        public static void FireClear()
        {
            Clear?.Invoke();
        }

        public static void FireAdd(Type contentType)
        {
            Add?.Invoke(contentType);
        }
    }
}
