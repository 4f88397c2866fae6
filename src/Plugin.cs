/*
 * Plugs a partner's branding, settings and behaviour into a host that exposes static event hooks,
 * by hooking handlers onto those events in two phases. Initialize hooks the basic partner queries
 * and subscribes DelayedInitialization, which the host raises later. DelayedInitialization merges
 * the partner resource dictionary and sets the account list styles. Only if that succeeds does it
 * hook the partner toolbar and service handlers, seed a settings date, fill the dashboard and
 * signal completion. Dispose unhooks the same delegate instances, kept in fields, so each handler
 * this class added can be removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MellaTor.PluginCore.EventDelegates.Plugins;
using MellaTor.PluginCore.PluginManager;
using MellaTor.PluginCore.EventDelegates.Partners;
using System.Windows.Controls;
using System.Collections.Specialized;
using MellaTor.Plugins.Dralevo.Properties;
using System.Windows.Threading;
using MellaTor.PluginCore.EventDelegates.Dashboard;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Management;
using MellaTor.PluginCore.EventDelegates.Utils;
using MellaTor.PluginCore.EventDelegates.Main;
using MellaTor.PluginCore.StandardPlugin;

namespace MellaTor.Plugins.Dralevo
{
    using MellaTor.PluginCore.EventDelegates.Delegates;

    /// <summary>
    /// Acts as the partner plugin, answering the host's partner queries until disposed.
    /// </summary>
    public class Plugin : IPlugin, IDisposable
    {
        /// <summary>
        /// Set once cleanup has run, so repeated Dispose calls do nothing further.
        /// </summary>
        private bool _hasBeenDisposed;

        /// <summary>
        /// Builds a fresh Uri on each access; RelativeOrAbsolute accepts either form of the
        /// configured address.
        /// </summary>
        private static Uri PartnerResourcesDictionaryUri => new Uri(Settings.Default.PartnerResourcesUri, UriKind.RelativeOrAbsolute);

        /// <summary>
        /// Each lambda is kept here because removing a handler needs the same delegate instance;
        /// writing a new lambda at removal time would not match the hooked one.
        /// </summary>
        private Func<ResourceDictionary> _getThePartnerResourceDictionaryHandler;
        private Func<int> _getPartnerIdHandler;
        private Func<StringCollection> _getPartnerAccountDids;
        private Func<bool> _shouldUpdatesDependOnDotNetVersionHandler;
        private Func<bool> _shouldMobileSyncBeEnabledHandler;
        private Func<string> _getNortonServiceNameHandler;
        private Func<string> _getIdgAccountDidHandler;
        private Func<string> _getIdgServiceName;
        private Func<string> _getXfinityToolbarServiceNameHandler;
        private Func<Guid> _getXfinityToolbarGuidHandler;
        private Func<Guid> _getXfinityPortalToolbarGuidHandler;
        private Func<Guid> _getXfinityNoAsToolbarGuidHandler;
        private Func<Guid> _getDralevoToolbarGuidHandler;
        private Func<long> _getDralevoSiteIdHandler;
        private Func<string> _getDralevoBillPayAddServiceNameHandler;
        private Func<StringCollection> _getSearchBarUrlAndQueryStringHandler;
        private Action<object> _softwareUpdateTimerCallbackHandler;
        private Func<List<int>> _getHelperBubbleOffsetsHandler;
        public int? PartnerId { get; set; }

        public Plugin()
        {
            // Reads the configured partner id once, at construction; later changes to the setting
            // are not reflected here.
            PartnerId = Settings.Default.PartnerId;
        }

        public IPluginInitializationResult Initialize()
        {
            IPluginInitializationResult result = new PluginInitializationResult();
            result.Plugin = this;

            // Hooking Dispose as a method group lets Dispose unhook it with an equal delegate
            // built from the same method and instance.
            Disposal.Dispose += Dispose;

            Initialization.DelayedInitialization += DelayedInitialization;

            // Each call loads the dictionary anew; the as cast gives null rather than throwing
            // when the loaded component is not a ResourceDictionary.
            PartnerResourcesDictionary.Get += _getThePartnerResourceDictionaryHandler = () => Application.LoadComponent(PartnerResourcesDictionaryUri) as ResourceDictionary;

            PluginCore.EventDelegates.Partners.PartnerId.Get += _getPartnerIdHandler = () => Settings.Default.PartnerId;
            PartnerAccountDids.Get += _getPartnerAccountDids = () => Settings.Default.PartnerAccountDids;
            // Both this hook and the next always answer true, with no setting behind them.
            PartnerUpdates.ShouldUpdatesDependOnDotNetVersion += _shouldUpdatesDependOnDotNetVersionHandler = () => true;

            MobileSync.IsEnabled += _shouldMobileSyncBeEnabledHandler = () => true;

            SearchBar.GetUrlsAndQueryStrings += _getSearchBarUrlAndQueryStringHandler = () => Settings.Default.SearchBarUrlsAndQueryStrings;

            PluginCore.EventDelegates.Utils.Tracking.CheckWhetherTrackingCategoryIsAllowed += CheckWhetherTrackingCategoryIsAllowed;
            
            // Called only after the category filter above is hooked.
            PluginCore.EventDelegates.Utils.Tracking.FireSetToUseOriginalTrackingService();

            return result;
        }

        public IPluginInitializationResult DelayedInitialization()
        {
            IPluginInitializationResult result = new PluginInitializationResult();
            result.Plugin = this;

            ResourceDictionary resources;

            try
            {
                // A missing resource or a null result ends in the catch below, through the Add
                // call or through the style lookups that follow.
                resources = Application.LoadComponent(PartnerResourcesDictionaryUri) as ResourceDictionary;

                // Stays merged into the application resources even if a style lookup below then
                // fails.
                Application.Current.Resources.MergedDictionaries.Add(resources);

                // A missing key gives a null style, and CloneStyle then throws, which routes to
                // the catch.
                AccountsListBox.FireSetNormalStyle(CloneStyle((Style)resources[Settings.Default.AccountsListBoxNormalStyleKey]));

                AccountsListBox.FireSetNoAccountsStyle(CloneStyle((Style)resources[Settings.Default.AccountsListBoxNoAccountsStyleKey]));

            }
            catch (Exception exception)
            {
                // Returning here leaves every later handler unhooked, the dashboard untouched and
                // completion never signalled.
                result.Exception = new PluginInitializationException(Resources.PluginFailedToInitializeMessage, exception);

                return result;
            }

            PluginCore.EventDelegates.Partners.Dralevo.Norton.CheckIfNssIsInstalled += Content.Norton.IsNortonSecuritySuiteInstalled;
            PluginCore.EventDelegates.Partners.Dralevo.Norton.GetServiceName += _getNortonServiceNameHandler = () => Resources.NortonServiceName;
            
            PluginCore.EventDelegates.Partners.Dralevo.Idg.GetAccountDid += _getIdgAccountDidHandler = () => Settings.Default.IDGAccountDID;
            PluginCore.EventDelegates.Partners.Dralevo.Idg.GetServiceName += _getIdgServiceName = () => Resources.IdgServiceName;

            PluginCore.EventDelegates.Partners.Dralevo.Xfinity.CheckIfXfinityToolbarIsInstalled += Content.Xfinity.IsXfinityToolbarInstalled;
            PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetToolbarServiceName += _getXfinityToolbarServiceNameHandler = () => Resources.XfinityToolbarServiceName;
            // The Guid and Int64 conversions run only when the host calls the handler, so a
            // malformed resource string throws at that point, not during initialization.
            PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetToolbarGuid += _getXfinityToolbarGuidHandler = () => new Guid(Resources.XfinityToolbarGuid);
            PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetPortalToolbarGuid += _getXfinityPortalToolbarGuidHandler = () => new Guid(Resources.XfinityPortalToolbarGuid);
            PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetNoAsToolbarGuid += _getXfinityNoAsToolbarGuidHandler = () => new Guid(Resources.XfinityNoAsToolbarGuid);

            PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetToolbarGuid += _getDralevoToolbarGuidHandler = () => new Guid(Resources.DralevoToolbarGuid);
            PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetSiteId += _getDralevoSiteIdHandler = () => Convert.ToInt64(Resources.DralevoSiteId);
            PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetBillPayAddServiceName += _getDralevoBillPayAddServiceNameHandler = () => Resources.DralevoBillPayAddServiceName;

            // Returns a new list on each call, so a caller that edits it does not change what the
            // next caller gets; the capacity matches the eight entries.
            HelperBubbles.GetOffsets += _getHelperBubbleOffsetsHandler = () => new List<int>(8)
                                                                                    {
                                                                                        22,
                                                                                        125,
                                                                                        87,
                                                                                        202,
                                                                                        0,
                                                                                        120,
                                                                                        -150,
                                                                                        180
                                                                                    };

            // The timer's argument is ignored; each tick only runs the toolbar check when the
            // content says one is due.
            SoftwareUpdateTimer.Callback += _softwareUpdateTimerCallbackHandler = (info) =>
            {
                if (Content.Norton.IsNortonToolbarCheckNecessary())
                {
                    Content.Norton.CheckNortonToolbar();
                }
            };

            // Decides whether the last-viewed setting still needs its first value.
            bool setIdgLastViewed = false;
            try
            {
                // DateTime.MinValue is the default for an unset DateTime, so this detects a value
                // that was never stored.
                if (Settings.Default.IDGLastViewed == DateTime.MinValue)
                {
                    setIdgLastViewed = true;
                }
            }
            catch (NullReferenceException)
            {
                // A null reference while reading the setting is treated like an unset value.
                setIdgLastViewed = true;
            }

            if (setIdgLastViewed)
            {
                // Stamped with the current time and saved at once; later runs find a real date and
                // leave it as it is.
                Settings.Default.IDGLastViewed = DateTime.Now;

                Settings.Default.Save();
            }

            // Clearing first makes the partner panel the only dashboard content this step adds.
            PluginCore.EventDelegates.Dashboard.Content.FireClear();

            PluginCore.EventDelegates.Dashboard.Content.FireAdd(typeof(Content.DralevoPanel));

            // Signalled last, after every handler above is hooked and the panel added.
            Initialization.FireInitializationCompleted();

            return result;
        }

        /// <summary>
        /// Matches the category against the enum member names without regard to case, so an input
        /// of "abc" would match a member named "Abc". A null category throws when compared unless
        /// the enum has no members.
        /// </summary>
        private static bool CheckWhetherTrackingCategoryIsAllowed(string trackingCategory)
        {
            string[] enumMemberNames = Enum.GetNames(typeof (Tracking.PartnerTrackingCategory));

            if (enumMemberNames.Any(memberName => memberName.ToUpper() == trackingCategory.ToUpper()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies only each setter's property and value into a new, unsealed Style; TargetType,
        /// BasedOn, triggers and resources are left behind. New Setter objects are made, but the
        /// values themselves are the same objects. Every entry in Setters must be a Setter, or the
        /// foreach cast throws.
        /// </summary>
        private static Style CloneStyle(Style styleToClone)
        {
            Style clonedStyle = new Style();
            foreach (Setter setter in styleToClone.Setters)
            {
                clonedStyle.Setters.Add(new Setter() { Property = setter.Property, Value = setter.Value });
            }
            return clonedStyle;
        }

        /// <summary>
        /// Runs the full cleanup; the host's Disposal event can call it, and so can code that holds
        /// the plugin.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup body; with false, nothing is unhooked but the object is still marked as
        /// disposed.
        /// </summary>
        private void Dispose(bool shouldManagedResourcesBeFreed)
        {
            if (!_hasBeenDisposed)
            {
                if (shouldManagedResourcesBeFreed)
                {
                    // Unhooked first, so a delayed initialization raised from now on no longer
                    // reaches this instance.
                    Initialization.DelayedInitialization -= DelayedInitialization;

                    Disposal.Dispose -= Dispose;

                    PartnerResourcesDictionary.Get -= _getThePartnerResourceDictionaryHandler;
                    PluginCore.EventDelegates.Partners.PartnerId.Get -= _getPartnerIdHandler;
                    PartnerAccountDids.Get -= _getPartnerAccountDids;
                    PartnerUpdates.ShouldUpdatesDependOnDotNetVersion -= _shouldUpdatesDependOnDotNetVersionHandler;

                    MobileSync.IsEnabled -= _shouldMobileSyncBeEnabledHandler;

                    PluginCore.EventDelegates.Utils.Tracking.CheckWhetherTrackingCategoryIsAllowed -= CheckWhetherTrackingCategoryIsAllowed;

                    // Removes the same method groups that were hooked, which compare equal to the
                    // hooked delegates.
                    PluginCore.EventDelegates.Partners.Dralevo.Norton.CheckIfNssIsInstalled -= Content.Norton.IsNortonSecuritySuiteInstalled;
                    PluginCore.EventDelegates.Partners.Dralevo.Norton.GetServiceName -= _getNortonServiceNameHandler;

                    PluginCore.EventDelegates.Partners.Dralevo.Idg.GetAccountDid -= _getIdgAccountDidHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Idg.GetServiceName -= _getIdgServiceName;

                    PluginCore.EventDelegates.Partners.Dralevo.Xfinity.CheckIfXfinityToolbarIsInstalled -= Content.Xfinity.IsXfinityToolbarInstalled;
                    PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetToolbarServiceName -= _getXfinityToolbarServiceNameHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetToolbarGuid -= _getXfinityToolbarGuidHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetPortalToolbarGuid -= _getXfinityPortalToolbarGuidHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Xfinity.GetNoAsToolbarGuid -= _getXfinityNoAsToolbarGuidHandler;

                    PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetToolbarGuid -= _getDralevoToolbarGuidHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetSiteId -= _getDralevoSiteIdHandler;
                    PluginCore.EventDelegates.Partners.Dralevo.Dralevo.GetBillPayAddServiceName -= _getDralevoBillPayAddServiceNameHandler;

                    SearchBar.GetUrlsAndQueryStrings -= _getSearchBarUrlAndQueryStringHandler;

                    HelperBubbles.GetOffsets -= _getHelperBubbleOffsetsHandler;

                    SoftwareUpdateTimer.Callback -= _softwareUpdateTimerCallbackHandler;
                }

                // Set outside the inner branch, so either argument makes later calls do nothing.
                _hasBeenDisposed = true;
            }
        }
    }
}
