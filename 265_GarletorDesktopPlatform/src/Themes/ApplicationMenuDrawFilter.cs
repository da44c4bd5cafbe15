/*
 * Recolors an Infragistics application menu and its backstage view by intercepting how elements
 * are drawn. GetPhasesToFilter picks elements by their runtime type name and asks for the
 * before-back-color and before-foreground phases. DrawElement then sends the same name to one of
 * three handlers. In the back-color phase each handler paints the element rectangle itself and
 * returns true, so the default background is skipped. In the foreground phase it only sets the
 * text color and returns false, so normal drawing continues, and highlighting is read from the
 * live cursor position at draw time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Garletor.Desktop.Platform.Themes
{
	internal class ApplicationMenuDrawFilter : IUIElementDrawFilter
	{
		/// <summary>
		/// Type names of backstage parts that always get the plain back and fore colors with no
		/// hover highlight; matching is by exact short type name, so a subclassed element has a
		/// different name and falls through to default drawing.
		/// </summary>
		private static readonly HashSet<string> BackstageElements = new HashSet<string>
		{
			"BackStageMainUIElement",
			"NavigationMenuAreaUIElement",
			"BackStageContentAreaUIElement",
			"BackStageContentAreaMenuUIElement",
			"BackStageViewControlUIElement",
			"BackStageHeaderUIElement",
			"PopupMenuSeparatorItemUIElement"
		};

		private const string FileButtonElement = "ScenicApplicationMenuButtonUIElement";
		private const string MenuItemElement = "PopupMenuItemUIElement";
		private const string ActiveNotchElement = "ActivePopupNotchUIElement";

		private readonly Color _backColor;
		private readonly Color _foreColor;
		private readonly Color _hotTrackBackColor;
		private readonly Color _hotTrackForeColor;

		public ApplicationMenuDrawFilter(Color backColor, Color foreColor, Color hotTrackBackColor, Color hotTrackForeColor)
		{
			_backColor = backColor;
			_foreColor = foreColor;
			_hotTrackBackColor = hotTrackBackColor;
			_hotTrackForeColor = hotTrackForeColor;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			// The short type name, without namespace, is the only key; DrawElement repeats the
			// same test, so the two must stay in step or an element is filtered but then not
			// handled.
			var type = drawParams.Element.GetType().Name;
			if (type == FileButtonElement || type == MenuItemElement || BackstageElements.Contains(type))
			{
				// Both phases are needed: the first paints the background, the second sets the
				// text color again just before the foreground is drawn.
				return DrawPhase.BeforeDrawBackColor | DrawPhase.BeforeDrawForeground;
			}

			return DrawPhase.None;
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			var type = drawParams.Element.GetType().Name;
			if (type == FileButtonElement)
			{
				return HandleHotTrackableElement(drawPhase, ref drawParams);
			}

			if (type == MenuItemElement)
			{
				return HandleMenuItem(drawPhase, ref drawParams);
			}

			if (BackstageElements.Contains(type))
			{
				return HandleBackstageArea(drawPhase, ref drawParams);
			}

			return false;
		}

		private bool HandleHotTrackableElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			var isHighlighted = IsMouseOver(drawParams.Element);

			if (drawPhase == DrawPhase.BeforeDrawBackColor)
			{
				// For example, with the cursor inside the File button's rectangle the fill is
				// _hotTrackBackColor and the text uses _hotTrackForeColor.
				FillBackground(drawParams, isHighlighted ? _hotTrackBackColor : _backColor);
				SetForeColor(ref drawParams, isHighlighted);
				// Returning true stops the default back color from painting over the fill.
				return true;
			}

			if (drawPhase == DrawPhase.BeforeDrawForeground)
			{
				SetForeColor(ref drawParams, isHighlighted);
				// False lets the default foreground drawing run with the color just set.
				return false;
			}

			return false;
		}

		private bool HandleMenuItem(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			// A menu item also counts as highlighted while it holds an active notch child, so it
			// can stay highlighted when the cursor is elsewhere.
			var isHighlighted = IsMouseOver(drawParams.Element) || HasActiveNotchChild(drawParams.Element);

			if (drawPhase == DrawPhase.BeforeDrawBackColor)
			{
				FillBackground(drawParams, isHighlighted ? _hotTrackBackColor : _backColor);
				SetForeColor(ref drawParams, isHighlighted);
				return true;
			}

			if (drawPhase == DrawPhase.BeforeDrawForeground)
			{
				SetForeColor(ref drawParams, isHighlighted);
				return false;
			}

			return false;
		}

		private bool HandleBackstageArea(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			if (drawPhase == DrawPhase.BeforeDrawBackColor)
			{
				FillBackground(drawParams, _backColor);
				drawParams.AppearanceData.ForeColor = _foreColor;
				return true;
			}

			if (drawPhase == DrawPhase.BeforeDrawForeground)
			{
				drawParams.AppearanceData.ForeColor = _foreColor;
				return false;
			}

			return false;
		}

		private void FillBackground(UIElementDrawParams drawParams, Color color)
		{
			using (var brush = new SolidBrush(color))
			{
				// Fills the element's whole Rect on the Graphics given for this draw; the brush is
				// disposed right after.
				drawParams.Graphics.FillRectangle(brush, drawParams.Element.Rect);
			}
		}

		private void SetForeColor(ref UIElementDrawParams drawParams, bool isHighlighted)
		{
			drawParams.AppearanceData.ForeColor = isHighlighted ? _hotTrackForeColor : _foreColor;
		}

		private static bool IsMouseOver(UIElement element)
		{
			// Cursor.Position is in screen coordinates, so it is converted to the owning control's
			// client coordinates before it is tested against the element rectangle.
			var location = element.Control.PointToClient(Cursor.Position);
			return element.Rect.Contains(location);
		}

		private static bool HasActiveNotchChild(UIElement element)
		{
			foreach (var child in element.ChildElements)
			{
				// Only direct children are checked; a notch nested deeper is not found.
				if (child.GetType().Name == ActiveNotchElement)
				{
					return true;
				}
			}
			return false;
		}
	}
}
