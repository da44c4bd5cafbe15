using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	// The same delegate stands in DataList.cs, which is left out of the build with the DataList
	// pieces of an older version; ButtonPanel raises it with this library's Buttons, as
	// ButtonDialog's handler takes them.
	public delegate void ButtonClickEventHandler(Button sender, Buttons buttonType);
}
