/*
 * Checks MaintenanceMessagePermitter.CanShowMessage by pointing the static
 * Dependency.DependencyContainer at a fresh container that holds a fixed clock and an optional
 * cache. The assembly attribute turns off parallel test runs because every check replaces that
 * shared static. The first test pins which day offsets and license fields allow a message. The
 * second runs one cache across several days and also reopens it from its file.
 */
using System;
using System.IO;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnagitCommonDotNet.Tests
{
    public class MaintenanceMessagePermitterTests
    {
        private static readonly DateTime Expiration = new DateTime(2026, 6, 30);

        private class FixedClock : IDateTime
        {
            public DateTime Today { get; set; }
        }

        private static bool CanShowOn(int daysFromExpiration, string maintId = "M-1", string url = "https://www.vendor.example/maintenance?x=1", string expiration = "2026-06-30", IMaintenanceInfoCache cache = null)
        {
            Dependency.DependencyContainer = new Container();
            Dependency.DependencyContainer.Register(cache);
            // Today is Expiration plus the offset, so -25 gives 2026-06-05.
            Dependency.DependencyContainer.Register<IDateTime>(new FixedClock { Today = Expiration.AddDays(daysFromExpiration) });
            return MaintenanceMessagePermitter.CanShowMessage(new SnagitLicenseInfo
            {
                MaintID = maintId,
                MaintenanceWebViewUrl = url,
                MaintExpirationDate = expiration
            });
        }

        [Fact]
        public void ShowsOnlyInsideTheWindowsAndForCompleteLicenseInfo()
        {
            Assert.True(CanShowOn(-25));
            Assert.False(CanShowOn(-10));
            Assert.False(CanShowOn(-25, maintId: " "));
            Assert.False(CanShowOn(-25, url: "not a url"));
            Assert.False(CanShowOn(-25, expiration: "someday"));
        }

        [Fact]
        public void CacheAllowsOneShowingInEachWindow()
        {
            // GetTempFileName creates the file, and deleting it leaves a unique path with nothing
            // on disk yet.
            var path = Path.GetTempFileName();
            File.Delete(path);
            try
            {
                var cache = new MaintenanceInfoCache(path);
                Assert.True(CanShowOn(-25, cache: cache));
                Assert.False(CanShowOn(-22, cache: cache));
                Assert.True(CanShowOn(-5, cache: cache));
                // A different URL on a later day is still refused after the -5 showing.
                Assert.False(CanShowOn(-4, url: "https://www.vendor.example/maintenance?x=2", cache: cache));
                // A new cache on the same path also refuses, so the -5 showing is read back from
                // the file.
                Assert.False(CanShowOn(-3, cache: new MaintenanceInfoCache(path)));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
