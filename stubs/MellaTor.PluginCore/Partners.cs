// Stands in for the dashboard host's plug-in API: the partner values the host asks the plug-in for.
using System;
using System.Collections.Specialized;
using System.Windows;

namespace MellaTor.PluginCore.EventDelegates.Partners
{
    public static class PartnerResourcesDictionary
    {
        public static event Func<ResourceDictionary> Get;
    }

    public static class PartnerId
    {
        public static event Func<int> Get;

        /// <summary>Called by the host side only.</summary>
        public static int RaiseGet()
        {
            return Get();
        }
    }

    public static class PartnerAccountDids
    {
        public static event Func<StringCollection> Get;
    }

    public static class PartnerUpdates
    {
        public static event Func<bool> ShouldUpdatesDependOnDotNetVersion;
    }
}

namespace MellaTor.PluginCore.EventDelegates.Partners.Dralevo
{
    public static class Norton
    {
        public static event Func<bool> CheckIfNssIsInstalled;

        public static event Func<string> GetServiceName;

        /// <summary>Called by the host side only.</summary>
        public static bool RaiseCheckIfNssIsInstalled()
        {
            return CheckIfNssIsInstalled();
        }
    }

    public static class Idg
    {
        public static event Func<string> GetAccountDid;

        public static event Func<string> GetServiceName;
    }

    public static class Xfinity
    {
        public static event Func<bool> CheckIfXfinityToolbarIsInstalled;

        public static event Func<string> GetToolbarServiceName;

        public static event Func<Guid> GetToolbarGuid;

        public static event Func<Guid> GetPortalToolbarGuid;

        public static event Func<Guid> GetNoAsToolbarGuid;
    }

    public static class Dralevo
    {
        public static event Func<Guid> GetToolbarGuid;

        public static event Func<long> GetSiteId;

        public static event Func<string> GetBillPayAddServiceName;

        /// <summary>Called by the host side only.</summary>
        public static long RaiseGetSiteId()
        {
            return GetSiteId();
        }
    }
}
