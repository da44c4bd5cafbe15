using System.Windows.Media;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Fields are public and mutable. The constructor sets the defaults used when BuildWizard
	/// creates a screen itself.
	/// </summary>
	public class WizardSettings
	{
		/// <summary>
		/// Defines width of the wizard window <example>800</example>
		/// </summary>
		public int Width;

		/// <summary>
		/// Defines height of the wizard window <example>600</example>
		/// </summary>
		public int Height;

		/// <summary>
		/// Defines minimal width of the wizard window <example>640</example>
		/// </summary>
		public int MinWidth;

		/// <summary>
		/// Defines minimal height of the wizard window <example>480</example>
		/// </summary>
		public int MinHeight;

		/// <summary>
		/// Sets an icon from the wizard window
		/// If null it uses default icon
		/// </summary>
		public ImageSource WizardIcon;

		public bool TopMost;

		public WizardSettings()
		{
			// Set default values
			Width = 800;
			Height = 600;
			MinWidth = 640;
			MinHeight = 480;
			// A null icon makes GetWindow keep the window's default icon.
			WizardIcon = null;
			TopMost = false;
		}
	}
}
