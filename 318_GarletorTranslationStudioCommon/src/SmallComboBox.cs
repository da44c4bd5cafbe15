using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// A combo box in the compact size the program's panes and settings pages show their choices in.
	/// </summary>
	public class SmallComboBox : ComboBox
	{
		public SmallComboBox()
		{
			Font = new Font(Font.FontFamily, 8f);
			FlatStyle = FlatStyle.Flat;
		}
	}
}
