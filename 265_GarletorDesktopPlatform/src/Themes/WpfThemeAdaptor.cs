/*
 * Maps a theme type onto WpfTheme's resource dictionaries and, while in high contrast, themes view
 * models announced through the event aggregator.
 */
using System;
using System.Reactive.Linq;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Themes
{
    internal class WpfThemeAdaptor : IThemeAdaptor
    {
        private ThemeType _currentThemeType;

        public WpfThemeAdaptor(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<WpfViewModelThemeEvent>().Subscribe(OnNewViewModelAdded);
        }

        /// <summary>
        /// The type is stored even for values that have no case here; those values leave the
        /// resource dictionaries unchanged.
        /// </summary>
        public void ApplyTheme(ThemeType newThemeType)
        {
            _currentThemeType = newThemeType;
            switch (newThemeType)
            {
                case ThemeType.Light:
                    WpfTheme.ApplyDefaultTheme();
                    break;

                case ThemeType.HighContrast:
                    WpfTheme.ApplyHighContrastTheme();
                    break;
            }
        }

        /// <summary>
        /// Outside high contrast, new view models are left as they are.
        /// </summary>
        private void OnNewViewModelAdded(WpfViewModelThemeEvent ev)
        {
            if (_currentThemeType == ThemeType.HighContrast)
            {
                ev.ViewModel.ApplyTheme(_currentThemeType);
            }
        }
    }
}
