/*
 * Decides whether a maintenance message may be shown for a license, and records each showing it
 * allows. CanShowMessage builds a MaintenanceData from the license (identifier, absolute URL with
 * its query removed, expiration date, today's date from the injected clock) and first requires
 * today to fall inside one of three windows around expiration. It then reads the cached list of
 * earlier showings and denies when the same URL was already shown inside the same window.
 * Otherwise it writes the updated list back before returning true. The cache and logger are
 * optional container services; with no cache nothing is remembered, so every in-window call is
 * allowed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Utilities;
using ObsaDex.DependencyInjection;


namespace SnagitCommonDotNet.Licensing
{
	public static class MaintenanceMessagePermitter
	{
		/// <summary>
		/// A true result has already been recorded in the cache, so a second call in the same
		/// window returns false; callers should only ask when they will actually show the message.
		/// </summary>
		public static bool CanShowMessage(SnagitLicenseInfo licenseInfo)
		{
			// Null here means the identifier, URL or expiration date was missing or invalid; the
			// reason has already been logged.
			var maintenanceData = GetMaintenanceDataFromLicenseInfo(licenseInfo);
			if (maintenanceData == null)
			{
				return false;
			}

			if (!WithinPresetDateRanges(maintenanceData))
			{
				var messageLogger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();
				messageLogger?.LogVerbose($"MaintenanceMessagePermitter: denied: today is not within date range from expiration on {licenseInfo.MaintExpirationDate}");
				return false;
			}

			IMaintenanceInfoCache cache = Dependency.DependencyContainer?.Resolve<IMaintenanceInfoCache>();
			var cachedData = cache?.DeserializeInfo();

			if (MaintenanceInfoWasShown(maintenanceData, cachedData))
			{
				return false;
			}

			// Writing happens only on the allow path, so a denied check never changes the cache.
			cache?.SerializeInfo(UpdateMaintenanceData(maintenanceData, cachedData));

			return true;
		}

		private static MaintenanceData GetMaintenanceDataFromLicenseInfo(SnagitLicenseInfo licenseInfo)
		{
			var messageLogger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();
			if (string.IsNullOrWhiteSpace(licenseInfo.MaintID))
			{
				messageLogger?.LogInfo("MaintenanceMessagePermitter: denied: no maintenance identifier. " + licenseInfo.MaintID);
				return null;
			}

			if (string.IsNullOrWhiteSpace(licenseInfo.MaintenanceWebViewUrl) ||
				!Uri.IsWellFormedUriString(licenseInfo.MaintenanceWebViewUrl, UriKind.Absolute))
			{
				messageLogger?.LogInfo("MaintenanceMessagePermitter: denied: no/invalid URL. " + licenseInfo.MaintenanceWebViewUrl);
				return null;
			}

			// Dropping the query means URLs that differ only in query parameters count as the same
			// message in the cache.
			var uriBuilder = new UriBuilder(licenseInfo.MaintenanceWebViewUrl) { Query = string.Empty }; // empty out query parameters

			// Any time part in the string is kept, which shifts every preset window boundary by
			// that time of day.
			if (string.IsNullOrWhiteSpace(licenseInfo.MaintExpirationDate) ||
				!DateTime.TryParse(licenseInfo.MaintExpirationDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime expirationDate))
			{
				messageLogger?.LogInfo("MaintenanceMessagePermitter: denied: no/invalid expiration date. " + licenseInfo.MaintExpirationDate);
				return null;
			}

			return new MaintenanceData
			{
				ExpirationDate = expirationDate,
				MessageUrl = uriBuilder.Uri,
				Today = DateToday()
			};
		}

		private static bool MaintenanceInfoWasShown(MaintenanceData currentData, List<MaintenanceCacheData> cachedData)
		{
			var cachedDataForThisMessageUrl = GetCachedMessageUrl(currentData.MessageUrl, cachedData);
			return WasMessageUrlPreviouslyShown(currentData, cachedDataForThisMessageUrl);
		}

		private static MaintenanceCacheData Convert(MaintenanceData data)
		{
			return new MaintenanceCacheData { MaintenanceUrl = data.MessageUrl, ShownDate = data.Today };
		}

		private static List<MaintenanceCacheData> UpdateMaintenanceData(MaintenanceData currentData, List<MaintenanceCacheData> cachedData)
		{
			// Runs before the null check because it tolerates a null list; entries are pruned
			// against the current expiration date.
			PurgeOldDates(cachedData, currentData.ExpirationDate);
			if (cachedData == null)
			{
				return new List<MaintenanceCacheData> { Convert(currentData) };
			}

			var cacheData = GetCachedMessageUrl(currentData.MessageUrl, cachedData);
			if (cacheData != null)
			{
				// Only the first matching entry is refreshed; any duplicates are left as they are.
				cacheData.ShownDate = currentData.Today;
			}
			else
			{
				cachedData.Add(Convert(currentData));
			}

			return cachedData;
		}

		private static void PurgeOldDates(List<MaintenanceCacheData> cachedData, DateTime expirationDate)
		{
			// A missing cache has nothing to prune.
			if (cachedData == null)
			{
				return;
			}

			// purge data from anybody who's 30 or more days out-of-date
			cachedData.RemoveAll(data => data.ShownDate < (expirationDate + TimeSpan.FromDays(-30)));
		}

		/// <summary>
		/// Each inner list is an inclusive start/end pair in days relative to expiration: days -30
		/// to -20, -7 to -1, and +3 to +29. The expiration day itself and days +1 and +2 fall in no
		/// window, so no message is allowed then.
		/// </summary>
		private static IEnumerable<List<DateTime>> PresetDateRanges(DateTime expirationDate)
		{
			return new List<List<DateTime>>
			{
				new List<DateTime>
				{
					expirationDate + TimeSpan.FromDays(-30),
					expirationDate + TimeSpan.FromDays(-20)
				},
				new List<DateTime>
				{
					expirationDate + TimeSpan.FromDays(-7),
					expirationDate + TimeSpan.FromDays(-1)
				},
				new List<DateTime>
				{
					expirationDate + TimeSpan.FromDays(+3),
					expirationDate + TimeSpan.FromDays(29)
				}
			};
		}

		private static bool WithinPresetDateRanges(MaintenanceData currentData)
		{
			// Today is a midnight value, so if the expiration carries a time such as noon, day -30
			// at midnight is before the first window's start and does not count.
			return PresetDateRanges(currentData.ExpirationDate).Any(range => WithinRange(currentData.Today, range));
		}

		/// <summary>
		/// There is a ShownDate for each message URL that has been previously shown. If so, return it.
		/// </summary>
		private static MaintenanceCacheData GetCachedMessageUrl(Uri messageUrl, List<MaintenanceCacheData> cachedData)
		{
			if (cachedData == null || cachedData.Count == 0)
			{
				return null;
			}

			// Entries that are null are skipped by the null-conditional access rather than
			// throwing.
			var matches = cachedData.FindAll(data => data?.MaintenanceUrl == messageUrl);
			if (matches.Count != 0)
			{
				return matches.First();
			}
			return null;
		}

		private static bool WasMessageUrlPreviouslyShown(MaintenanceData currentData, MaintenanceCacheData cachedData)
		{
			if (cachedData == null)
			{
				return false;
			}

			// only deny when today and the shown date fall within the same preset range
			var dateIsSameForBothRanges = PresetDateRanges(currentData.ExpirationDate).Any(range =>
				WithinRange(currentData.Today, range) && WithinRange(cachedData.ShownDate, range));
			// Example: shown on day -25 and asked again on day -22, both fall in the first window,
			// so it is denied; asked on day -5, the windows differ and it is allowed.
			if (!dateIsSameForBothRanges)
			{
				return false;
			}

			// denied!
			var messageLogger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();
			messageLogger?.LogInfo($"MaintenanceMessagePermitter: denied: already showed message (on {cachedData.ShownDate}) before expiration date {currentData.ExpirationDate}.");
			return true;
		}

		private static DateTime DateToday()
		{
			// Falls back to a DateTimeWrapper when no clock is registered, which lets a registered
			// IDateTime replace the clock in tests.
			var clockservice = Dependency.DependencyContainer?.Resolve<IDateTime>() ?? new DateTimeWrapper();
			return clockservice.Today;
		}

		private static bool WithinRange(DateTime date, IReadOnlyList<DateTime> dateRange)
		{
			// A list without exactly two dates never matches.
			return dateRange.Count == 2 && dateRange[0] <= date && date <= dateRange[1];
		}
	}

	/// <summary>
	/// Values computed for one permission check; Today and MessageUrl are also what gets stored in
	/// the cache.
	/// </summary>
	internal class MaintenanceData
	{
		public DateTime Today;
		public DateTime ExpirationDate;
		public Uri MessageUrl;
	}
}
