// Stand-in for Infragistics' Infragistics.Win.ControlUIElementBase: the root element of a control's
// element tree, which also tracks the element the mouse last entered.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class ControlUIElementBase : UIElement
	{
		private readonly Control _control;

		public ControlUIElementBase(Control control) : base(null)
		{
			_control = control;
		}

		public override Control Control => _control;

		/// <summary>The element the mouse last entered; null, as no elements are laid out.</summary>
		public UIElement LastElementEntered { get; set; }
	}
}
