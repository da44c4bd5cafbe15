/*
 * Resizes the ancestors of a Fill-docked control so they fit the size the control takes when
 * undocked. It undocks the child briefly to measure it, then walks up the parent chain, and docks
 * the child again at the end.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common
{
	public class AutoSizeUtils
	{
		public static void AutoSizeParentsOfChild(Control childControl)
		{
			if (childControl.Dock != DockStyle.Fill)
			{
				return;
			}

			Control parentControl = childControl.Parent;
			if (parentControl == null)
			{
				return;
			}

			Size parentSize = parentControl.Size;
			Size childSize = childControl.Size;

			// Undocking reveals the child's own size. For example, docked 200x100 and undocked
			// 250x100 gives a change of +50 width.
			childControl.Dock = DockStyle.None;
			Size newChildSize = childControl.Size;

			if (childSize != newChildSize)
			{
				while (parentControl != null)
				{
					// Each ancestor grows or shrinks by the child's change. A 300x150 parent with
					// a +50 width change becomes 350x150.
					var newSize = new Size(parentControl.Width + (newChildSize.Width - childSize.Width),
										   parentControl.Height + (newChildSize.Height - childSize.Height));
					parentControl.Size = newSize;

					// The walk stops at the top-level control, or where this ancestor's size
					// changed and its parent auto-sizes on its own.
					if (parentControl.Parent == null || ((parentControl.Size != parentSize) && parentControl.Parent.AutoSize))
					{
						break;
					}
					parentControl = parentControl.Parent;
					parentSize = parentControl.Size;
				}
			}
			childControl.Dock = DockStyle.Fill;
		}
	}
}
