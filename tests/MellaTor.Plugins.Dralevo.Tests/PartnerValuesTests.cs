using System;
using MellaTor.Plugins.Dralevo.Properties;
using Xunit;

namespace MellaTor.Plugins.Dralevo.Tests
{
    public class PartnerValuesTests
    {
        /// <summary>
        /// The hooks that DelayedInitialization registers parse these on each call and throw on a
        /// malformed value.
        /// </summary>
        [Fact]
        public void PartnerValuesReadAsTheHooksReadThem()
        {
            foreach (string guid in new[] { Resources.XfinityToolbarGuid, Resources.XfinityPortalToolbarGuid, Resources.XfinityNoAsToolbarGuid, Resources.DralevoToolbarGuid })
            {
                Assert.NotEqual(Guid.Empty, new Guid(guid));
            }

            Assert.True(Convert.ToInt64(Resources.DralevoSiteId) > 0);
            Assert.Equal(2, Settings.Default.PartnerAccountDids.Count);
        }
    }
}
