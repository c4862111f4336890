/*
 * XAML markup extension whose command, when run, launches the redirect named by Target through the
 * IRedirect the dependency container resolves at that moment.
 */
using System;
using System.Windows.Markup;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Utilities
{
    [MarkupExtensionReturnType(typeof(RelayCommand))]
    public class RedirectExtension : MarkupExtension
    {
        public string Target { get; set; }

        public RedirectExtension()
        {
        }

        /// <summary>
        /// Enables the positional form, so the key can follow the extension name without writing
        /// Target=.
        /// </summary>
        public RedirectExtension(string target)
        {
            Target = target;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The bool from LaunchRedirect is discarded, and a null container or service leaves
            // the command doing nothing.
            return new RelayCommand(() => Dependency.DependencyContainer?.Resolve<IRedirect>()?.LaunchRedirect(Target));
        }
    }
}
