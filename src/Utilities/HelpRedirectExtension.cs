/*
 * Lets XAML bind a command that, when run, resolves an IRedirect from the dependency container and
 * launches the help redirect named by Target.
 */
using System;
using System.Windows.Markup;
using ObsaDex.DependencyInjection;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Utilities
{
    [MarkupExtensionReturnType(typeof(RelayCommand))]
    public class HelpRedirectExtension : MarkupExtension
    {
        public string Target { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Resolution and the read of Target happen on each execution; a null container or
            // service makes the command a no-op.
            return new RelayCommand(() => Dependency.DependencyContainer?.Resolve<IRedirect>()?.LaunchHelpRedirect(Target));
        }
    }
}
