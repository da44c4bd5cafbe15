using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Themes
{
	/// <summary>
	/// Manages the current theme in the application. Hosts the list of Theme Adaptors which themeable
	/// components hook into, in order to update their theme based on events from this class.
	/// </summary>
	public class ThemeManager : IThemeManager, IDisposable
    {
        /// <summary>
        /// The SPI_GETHIGHCONTRAST action code for SystemParametersInfo.
        /// </summary>
        private const uint SPI_GETHIGHCONTRAST = 66;

        // This code depends on registry keys set by the Windows 10 OS.
        private const string RegistryKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        /// <summary>
        /// A value of 1 means apps use the light theme; any other value is treated as dark.
        /// </summary>
        private const string RegistryValueName = "AppsUseLightTheme";

        private readonly IRegistry _registryWrapper;
        private readonly IEnumerable<IThemeAdaptor> _themeAdaptors;
        private readonly IMessageService _messageService;
        private readonly IStudioWindowForm _studioWindowForm;
        private readonly IStudio _studio;

        private ThemeType _currentThemeType;

		/// <summary>
		/// Initializes an instance of the <see cref="ThemeManager"/> class.
		/// </summary>
		/// <param name="registryWrapper">A class that enables the manipulation of Windows Registry.</param>
		/// <param name="themeAdaptors">A list of classes that apply theme changes to their respective sections of Studio.</param>
		/// <param name="messageService">A class that supports showing messages.</param>
		/// <param name="studioWindowForm">A class that hosts MDI host forms in Studio.</param>
		/// <param name="studio">A class that brings Studio to a predefined state.</param>
		/// <param name="telemetryService">A class that enables tracking events of Studio.</param>
		public ThemeManager(IRegistry registryWrapper,
	        IEnumerable<IThemeAdaptor> themeAdaptors,
	        IMessageService messageService,
	        IStudioWindowForm studioWindowForm,
	        IStudio studio,
	        ITelemetryService telemetryService)
        {
	        // SystemEvents holds a strong reference to this handler, so Dispose must unsubscribe
	        // it or the instance stays alive.
	        SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;

            _registryWrapper = registryWrapper;
            _themeAdaptors = themeAdaptors;
	        _messageService = messageService;
            _studioWindowForm = studioWindowForm;
            _studio = studio;
            _currentThemeType = GetThemeType();

            // The WPF adaptor is themed at once, before the main window loads; the others wait for
            // Load through ApplyTheme.
            _themeAdaptors.FirstOrDefault(t => t is WpfThemeAdaptor)?.ApplyTheme(_currentThemeType);

            // The delegate handler is synchronous, so the code will wait until the theme is applied before showing the UI
            _studioWindowForm.Load += (s, e) =>
            {
                ApplyTheme();
            };

            LogTelemetry(telemetryService);
		}

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, ref HIGHCONTRAST pvParam, uint fWinIni);


		/// <summary>
		/// Applies the current theme to the themeable components when high contrast is active.
		/// </summary>
		public void ApplyTheme()
        {
	        // Adaptors are only pushed a theme when high contrast is active; a light or dark
	        // setting changes nothing here.
	        if (_currentThemeType != ThemeType.HighContrast)
	        {
		        return;
	        }

	        foreach (var themeAdaptor in _themeAdaptors)
	        {
		        themeAdaptor.ApplyTheme(_currentThemeType);
	        }
        }

		/// <summary>
		/// Disposes the current instance of <see cref="ThemeManager"/> class.
		/// </summary>
		public void Dispose()
		{
			SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
		}

		private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			// Only color preference changes can toggle high contrast on or off.
			if (e.Category != UserPreferenceCategory.Color)
			{
				return;
			}

            var newThemeType = GetThemeType();

            // Skip when the theme has not changed, unless high contrast was active before.
            if (_currentThemeType != ThemeType.HighContrast && _currentThemeType == newThemeType)
            {
                return;
            }
            _currentThemeType = newThemeType;
            // With the new type not high contrast, ApplyTheme returns early, so switching off high
            // contrast relies on the restart.
            ApplyTheme();

            var buttons = _messageService.ShowYesNoWarning(StringResources.ThemeManager_RestartRequired_Message,
                StringResources.ThemeManager_RestartRequired_Caption);
            if (buttons == Buttons.Yes)
            {
                _studio.Restart();
            }
		}

		private ThemeType GetThemeType()
		{
			var registryKey = _registryWrapper.OpenCurrentUserSubKey(RegistryKeyPath, false);
			// Without the key or the value the apps use the light theme, as Windows does.
			var lightThemeSet = ((registryKey.GetValue(RegistryValueName) as int?) ?? 1) == 1;
			var highContrast = System.Windows.Forms.SystemInformation.HighContrast;

            // High contrast overrides the light or dark app setting.
            if (highContrast)
            {
                return ThemeType.HighContrast;
            }

            return lightThemeSet ? ThemeType.Light : ThemeType.Dark;
		}

		private void LogTelemetry(ITelemetryService telemetryService)
        {
	        // Sent once at construction with the theme type, plus the scheme name when high
	        // contrast is active.
	        ITrackingEvent trackingEvent = new TrackingEvent("Windows Theme Usage");
	        trackingEvent.Properties.Add("Theme Type", _currentThemeType.ToString());

			if (_currentThemeType == ThemeType.HighContrast)
            {
                trackingEvent.Properties.Add("High Contrast Scheme", GetContrastThemeName());
            }

			telemetryService.TrackEvent(trackingEvent);
        }

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct HIGHCONTRAST
		{
			public int cbSize;
			public uint dwFlags;
			public IntPtr lpszDefaultScheme;
		}

		private static string GetContrastThemeName()
		{
			// cbSize must hold the struct size or the call fails.
			var highContrast = new HIGHCONTRAST { cbSize = Marshal.SizeOf<HIGHCONTRAST>() };
			var dataSet = SystemParametersInfo(SPI_GETHIGHCONTRAST, (uint)highContrast.cbSize, ref highContrast, 0);
			if (!dataSet)
			{
				// Returns an empty name when the call fails or no default scheme is set.
				return string.Empty;
			}

			if (highContrast.lpszDefaultScheme != IntPtr.Zero)
			{
				return Marshal.PtrToStringUni(highContrast.lpszDefaultScheme);
			}

			return string.Empty;
		}
	}
}
