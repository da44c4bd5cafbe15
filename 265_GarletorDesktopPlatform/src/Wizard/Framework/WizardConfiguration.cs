using System.Windows.Media;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// How a wizard's window looks: its id, title, sizes and icons.
	/// </summary>
	public class WizardConfiguration
	{
		public string Id { get; set; }

		public string Title { get; set; }

		public int MinWidth { get; set; }

		public int MinHeight { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public ImageSource WindowIcon { get; set; }

		/// <summary>
		/// The icon of the pages that have none of their own.
		/// </summary>
		public ImageSource PageIconFallback { get; set; }
	}
}
