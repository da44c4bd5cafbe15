using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.View
{
	/// <summary>
	/// The help panel's view: the answers to the user's questions over the question box.
	/// </summary>
	public partial class SmartHelpView : UserControl, IInternalUIControl
	{
		public SmartHelpView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
