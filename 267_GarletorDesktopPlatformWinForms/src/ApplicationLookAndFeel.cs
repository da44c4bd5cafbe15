using System;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.Desktop.Platform.WinForms
{
	/// <summary>
	/// Responsible for setting and getting the WinForms application look and feel.
	/// Manages the setting and getting of the application look and feel through
	/// the Infragistics platform.
	/// </summary>
	internal class ApplicationLookAndFeel : IApplicationLookAndFeel
	{
		#region Member variables

		private static ApplicationLookAndFeel _instance;

		#endregion

		#region Public static properties

		/// <summary>
		/// Singleton instance accessor.
		/// </summary>
		public static ApplicationLookAndFeel Instance
		{
			get
			{
				if (_instance == null)
				{
					// First time - create an instance.
					_instance = new ApplicationLookAndFeel();
				}

				return _instance;
			}
		}

		#endregion

		#region IApplicationLookAndFeel Members

		/// <summary>
		/// Occurs when the color scheme value is changed.
		/// </summary>
		public event EventHandler ColorSchemeChanged;

		#endregion

		#region Constructors

		private ApplicationLookAndFeel()
		{
			// Relays the library's static event, so listeners hear of scheme changes made
			// anywhere, not only through SetColorScheme. This handler is never detached.
			Office2013ColorTable.ColorSchemeChanged += Office2013ColorTable_ColorSchemeChanged;
		}

		private void Office2013ColorTable_ColorSchemeChanged(object sender, EventArgs e)
		{
			OnColorSchemeChanged();
		}

		#endregion

		#region Set/Get ColorScheme

		/// <summary>
		/// Gets or sets the <see cref="Office2013ColorScheme"/>
		/// which will currently be used for WinForms controls.
		/// </summary>
		public ApplicationColorScheme ColorScheme
		{
			// Read from the library's color table on every access; nothing is cached here.
			get { return GetColorScheme(); }
			set { SetColorScheme(value); }
		}

		private static void SetColorScheme(ApplicationColorScheme value)
		{
			// Each case sets the color table first, which raises ColorSchemeChanged, and only then
			// loads the style sheet. ColorSchemeChanged listeners therefore run before the new
			// styles are applied.
			switch (value)
			{
				case ApplicationColorScheme.White:
					// Sets the color scheme on the Infragistics color table which when updated, will raise the
					// ColorSchemeChanged event.
					Office2013ColorTable.ColorScheme = Office2013ColorScheme.Gray2010;
					// Update the stylesheet on the style manager which will update the Infragistics controls.
					using (var memory = new MemoryStream(Garletor.Desktop.Platform.Properties.Resources.Office2013White))
					{
						StyleManager.Load(memory);
					}
					break;
				case ApplicationColorScheme.Black:
					Office2013ColorTable.ColorScheme = Office2013ColorScheme.Black;
					using (var memory = new MemoryStream(Garletor.Desktop.Platform.Properties.Resources.Office2013DarkGray))
					{
						StyleManager.Load(memory);
					}
					break;
				case ApplicationColorScheme.Gray:
					Office2013ColorTable.ColorScheme = Office2013ColorScheme.DarkGray;
					using (var memory = new MemoryStream(Garletor.Desktop.Platform.Properties.Resources.Office2013LightGray))
					{
						StyleManager.Load(memory);
					}
					break;
				default:
					// Any value outside the three named members, such as an integer cast to the
					// enum, throws.
					throw new InvalidOperationException(string.Format("Unknown ApplicationColorScheme value: {0}", value));
			}
		}

		private void OnColorSchemeChanged()
		{
			if (ColorSchemeChanged != null)
			{
				ColorSchemeChanged(this, EventArgs.Empty);
			}
		}

		private ApplicationColorScheme GetColorScheme()
		{
			// Gray and Gray2010 both read back as White, so setting White reads back as White. Any
			// other library scheme that was set elsewhere makes this getter throw.
			switch (Office2013ColorTable.ColorScheme)
			{
				case Office2013ColorScheme.Black:
					return ApplicationColorScheme.Black;
				case Office2013ColorScheme.DarkGray:
					return ApplicationColorScheme.Gray;
				case Office2013ColorScheme.Gray:
				case Office2013ColorScheme.Gray2010:
					return ApplicationColorScheme.White;
				default:
					throw new InvalidOperationException(string.Format("Unknown Office2013ColorScheme value: {0}", Office2013ColorTable.ColorScheme));
			}
		}

		#endregion

	}
}
