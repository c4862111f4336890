/*
 * Bindable view model for the maintenance panel: license maintenance details, the signed-in user's
 * name, email and avatar, and display lines. Each setter goes through SetProperty from
 * ViewModelBase, so bindings are notified when a value changes. The values are filled in from
 * outside, for example by MaintenanceViewModelFactory. Its one command opens the account page for
 * the current language and server environment.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Utilities;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Licensing
{
	public class MaintenanceViewModel : ViewModelBase
	{
		private string _maintenanceIdentifier;
		public string MaintenanceIdentifier
		{
			get => _maintenanceIdentifier;
			set => SetProperty(ref _maintenanceIdentifier, value);
		}

		private DateTime _maintenanceExpirationDate;
		public DateTime MaintenanceExpirationDate
		{
			get => _maintenanceExpirationDate;
			set => SetProperty(ref _maintenanceExpirationDate, value);
		}

		private string _maintenanceInfoUrl;
		public string MaintenanceInfoUrl
		{
			get => _maintenanceInfoUrl;
			set => SetProperty(ref _maintenanceInfoUrl, value);
		}

		/// <summary>
		/// Starts as an empty collection so bindings have a non-null list before one is assigned.
		/// </summary>
		private ObservableCollection<string> _licenseMaintenanceInfo = new ObservableCollection<string>();
		public ObservableCollection<string> LicenseMaintenanceInfo
		{
			get => _licenseMaintenanceInfo;
			set => SetProperty(ref _licenseMaintenanceInfo, value);
		}

		private bool _signedIn;
		public bool SignedIn
		{
			get => _signedIn;
			set => SetProperty(ref _signedIn, value);
		}

		private string _userFullName;
		public string UserFullName
		{
			get => _userFullName;
			set => SetProperty(ref _userFullName, value);
		}
		private string _userEmail;
		public string UserEmail
		{
			get => _userEmail;
			set => SetProperty(ref _userEmail, value);
		}

		private ImageSource _userAvatar;
		public ImageSource UserAvatar
		{
			get => _userAvatar;
			set => SetProperty(ref _userAvatar, value);
		}

		private bool _maintenanceIsAutoRenewing;
		public bool MaintenanceIsAutoRenewing
		{
			get => _maintenanceIsAutoRenewing;
			set => SetProperty(ref _maintenanceIsAutoRenewing, value);
		}
		private ICommand _accountRadiatorSignInLearnMoreCommand;
		/// <summary>
		/// The command is created on first access and reused afterward; it can always execute.
		/// </summary>
		public ICommand AccountRadiatorSignInLearnMoreCommand => _accountRadiatorSignInLearnMoreCommand ?? (_accountRadiatorSignInLearnMoreCommand = new RelayCommand(() => SignInLearnMorePage(), () => true));

		/// <summary>
		/// Stops without any message if the language provider or server environment manager cannot
		/// be resolved, or if the redirect yields no well-formed URI. Otherwise it hands the
		/// absolute URI string to Process.Start.
		/// </summary>
		private static void SignInLearnMorePage()
		{
			var supportedLanguageProvider = Dependency.DependencyContainer?.Resolve<ISupportedLanguageProvider>();
			if (supportedLanguageProvider == null)
			{
				return;
			}

			var serverEnvironmentManager = Dependency.DependencyContainer?.Resolve<IServerEnvironmentManager>();
			if (serverEnvironmentManager == null)
			{
				return;
			}

			RedirectUrl url = new RedirectUrl(supportedLanguageProvider, serverEnvironmentManager);
			Uri loginUri = url.FromTarget(Redirects.IdentityMyAccount);
			if (loginUri == null || !loginUri.IsWellFormedOriginalString())
			{
				return;
			}

			Process.Start(loginUri.AbsoluteUri);
		}
	}
}
