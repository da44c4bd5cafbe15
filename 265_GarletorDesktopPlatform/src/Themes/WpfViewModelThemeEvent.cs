/*
 * Carries a custom-themable view model so that subscribers such as WpfThemeAdaptor can theme it.
 */
namespace Garletor.Desktop.Platform.Themes
{
    public class WpfViewModelThemeEvent
    {
        public WpfViewModelThemeEvent(ICustomThemableViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ICustomThemableViewModel ViewModel { get; }
    }
}
