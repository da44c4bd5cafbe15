using System.Windows.Media;

namespace Garletor.TranslationStudio.Editor.Subsegment.ViewModel
{
	/// <summary>
	/// What the subsegment matches window's status bar shows of the memory unit of the selected match: its provider,
	/// when and by whom it was last changed, and the tool tip with its system fields.
	/// </summary>
	public class TranslationUnitInformation
	{
		public ImageSource ProviderImage { get; set; }

		public string ProviderName { get; set; }

		public string ChangeDate { get; set; }

		public string ChangeUser { get; set; }

		public string StatusbarTooltip { get; set; }
	}
}
