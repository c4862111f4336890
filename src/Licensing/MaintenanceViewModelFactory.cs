/*
 * Builds a MaintenanceViewModel from license info and the current identity state. When identity
 * services report a signed-in user, their picture, name and email are used. Otherwise a packaged
 * default avatar and localized sign-in and learn-more texts take their place. It also prepares the
 * localized status lines that describe the maintenance subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Media.Imaging;
using SnagitCommonDotNet.IdentityIntegration;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Licensing
{
	public interface IMaintenanceViewModelFactory
	{
		object MakeViewModel(SnagitLicenseInfo licenseInfo);
	}

	public class MaintenanceViewModelFactory : IMaintenanceViewModelFactory
	{
		public object MakeViewModel(SnagitLicenseInfo licenseInfo)
		{
			IIdentityInterop identityInterop = Dependency.DependencyContainer?.Resolve<IIdentityInterop>();

			// With no identity service registered, this counts as signed out.
			var signedIn = identityInterop?.IsSignedIn ?? false;
			var userAvatarUrl = signedIn
				? identityInterop?.GetUserProfilePictureUrl
				: "pack://application:,,,/WPFCommonControls;component/Resources/default-user.png";
			var userFullName = signedIn ? identityInterop?.GetUserFullName : CommonManagedRes.WPFCommonControls.SignInForMoreInfo;
			var userEmail = signedIn ? identityInterop?.GetUserEmail : CommonManagedRes.WPFCommonControls.LearnMore;

			// The parse result is ignored; on failure expirationDate stays DateTime.MinValue, and
			// that value is shown. AdjustToUniversal converts a parsed date to UTC.
			DateTime.TryParse(licenseInfo.MaintExpirationDate, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal,
				out DateTime expirationDate);

			// An empty or whitespace avatar URL gives no image; any other value is passed to the
			// Uri constructor.
			return new MaintenanceViewModel
			{
				MaintenanceIdentifier = licenseInfo.MaintID,
				MaintenanceExpirationDate = expirationDate,
				MaintenanceInfoUrl = licenseInfo.MaintenanceWebViewUrl,
				MaintenanceIsAutoRenewing = licenseInfo.MaintenanceIsAutoRenewing,
				UserFullName = userFullName,
				UserEmail = userEmail,
				UserAvatar = string.IsNullOrWhiteSpace(userAvatarUrl) ? null : new BitmapImage(new Uri(userAvatarUrl)),
				LicenseMaintenanceInfo = BuildLicenseMaintenanceInfo(licenseInfo, expirationDate),
				SignedIn = signedIn
			};
		}

		/// <summary>
		/// Always produces three lines: a status line, a date line, and the maintenance ID line.
		/// Auto-renewing licenses take the first branch whatever the date. Otherwise the local
		/// current time is compared with the expiration date to choose between the expired wording
		/// and the expires-on wording.
		/// </summary>
		private ObservableCollection<string> BuildLicenseMaintenanceInfo(SnagitLicenseInfo licenseInfo, DateTime expirationDate)
		{
			var userMaintenanceInfo = new ObservableCollection<string>();

			if (licenseInfo.MaintenanceIsAutoRenewing)
			{
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.ProductMaintenanceSubscriber, "Snagit"));
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.SubscriptionRenewalOn, expirationDate.ToShortDateString()));
			}
			else if (DateTime.Now > expirationDate)
			{
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.ProductMaintenanceSubscriptionExpired, "Snagit"));
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.SubscriptionExpiredOn, expirationDate.ToShortDateString()));
			}
            else
            {
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.ProductMaintenanceSubscriber, "Snagit"));
				userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.ExpiresOn, expirationDate.ToShortDateString()));
			}

			userMaintenanceInfo.Add(string.Format(CommonManagedRes.WPFCommonControls.MaintenanceId, licenseInfo.MaintID));

			return userMaintenanceInfo;
		}
	}
}
