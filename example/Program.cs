/*
 * Acts as the dashboard host: it builds a window with an accounts list and a dashboard panel,
 * wires the Content and AccountsListBox events to them, and then starts the plug-in. Initialize
 * runs first and delayed initialization second, and a result carrying an exception ends the run
 * with exit code 1. After that it reads three partner values, runs one update tick and hands the
 * window to WPF, raising disposal when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MellaTor.Plugins.Dralevo;
using MellaTor.PluginCore.EventDelegates.Dashboard;
using MellaTor.PluginCore.EventDelegates.Partners;
using MellaTor.PluginCore.EventDelegates.Partners.Dralevo;
using MellaTor.PluginCore.EventDelegates.Plugins;
using MellaTor.PluginCore.EventDelegates.Utils;
using MellaTor.PluginCore.PluginManager;

namespace MellaTor.ExampleHost
{
    /// <summary>
    /// Plays the dashboard host's part for the plug-in, in the order the host does it.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WPF elements can only be created on a single-threaded apartment thread, so without this
        /// the first control constructor throws.
        /// </summary>
        [STAThread]
        private static int Main()
        {
            Application application = new Application();
            ListBox accounts = new ListBox();
            StackPanel dashboard = new StackPanel();
            DockPanel layout = new DockPanel();
            DockPanel.SetDock(accounts, Dock.Left);
            layout.Children.Add(accounts);
            layout.Children.Add(dashboard);
            Window window = new Window { Title = "Example host", Width = 640, Height = 400, Content = layout };

            // Handlers are attached before the plug-in starts because the Fire methods silently
            // drop an event that has no subscriber.
            Content.Clear += () => dashboard.Children.Clear();
            // The type must derive from UIElement and have a public parameterless constructor, or
            // this line throws.
            Content.Add += contentType => dashboard.Children.Add((UIElement)Activator.CreateInstance(contentType));
            AccountsListBox.SetNormalStyle += style => accounts.Style = style;
            AccountsListBox.SetNoAccountsStyle += style => accounts.Style = style;

            Plugin plugin = new Plugin();
            plugin.Initialize();

            IPluginInitializationResult result = Initialization.RaiseDelayedInitialization();
            if (result.Exception != null)
            {
                Console.WriteLine(result.Exception.Message + " " + result.Exception.InnerException?.Message);
                return 1;
            }

            // These calls come after delayed initialization because the Raise helpers invoke the
            // event with no null check, so a hook that is not yet attached throws.
            Console.WriteLine("Partner id: " + PartnerId.RaiseGet());
            Console.WriteLine("Norton suite installed: " + Norton.RaiseCheckIfNssIsInstalled());
            Console.WriteLine("Dralevo site id: " + Dralevo.RaiseGetSiteId());

            SoftwareUpdateTimer.RaiseCallback(null);

            window.Closed += (sender, e) => Disposal.RaiseDispose();
            return application.Run(window);
        }
    }
}
