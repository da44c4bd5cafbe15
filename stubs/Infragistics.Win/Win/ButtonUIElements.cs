// Stand-in for Infragistics' button, check box and text UI elements (Infragistics.Win): small elements
// controls put in their element trees, which creation filters also add.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	[Flags]
	public enum UIElementButtonState
	{
		StateButtonUp = 0,
		MouseDown = 0x1,
		MouseOver = 0x2,
		StateButtonDown = 0x4,
	}

	public abstract class ButtonUIElementBase : UIElement
	{
		/// <summary>Set while the left mouse button is down over the element.</summary>
		protected bool leftButtonDown;

		protected ButtonUIElementBase(UIElement parent) : base(parent)
		{
		}

		public virtual UIElementButtonStyle ButtonStyle => UIElementButtonStyle.Default;

		public UIElementButtonState ButtonState { get; protected set; }
	}

	public class ButtonUIElement : ButtonUIElementBase
	{
		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class CheckBoxUIElement : ButtonUIElementBase
	{
		public CheckBoxUIElement(UIElement parent) : base(parent)
		{
		}

		public CheckState CheckState { get; set; }

		/// <summary>A click toggles the check state before ElementClick is raised.</summary>
		protected override void OnClick()
		{
			CheckState = CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
			base.OnClick();
		}
	}

	public class TextUIElement : UIElement
	{
		public TextUIElement(UIElement parent, string text) : base(parent)
		{
			Text = text;
		}

		public string Text { get; set; }
	}
}
