using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	/// <summary>
	/// The banner across the top of a dialog step.
	/// </summary>
	public class CollectorHeader : UserControl
	{
		public CollectorHeader()
		{
			this.BackColor = Color.White;
		}
	}
}
