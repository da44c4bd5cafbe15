/*
 * Paints grid cells that hold a language as a flag image, optionally followed by the language's
 * display name. GetPhasesToFilter requests one phase for cells only; DrawElement then lays out
 * flag and text rectangles from the cell rectangle and paints back colour, flag and name itself.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Common
{
	public partial class FlagDrawFilter : IUIElementDrawFilter
	{
		/// <summary>
		/// Fixed at construction, true by default; it decides both where the flag sits and whether
		/// the name is drawn.
		/// </summary>
		private readonly bool _languageNameVisible;

		public FlagDrawFilter():this(true)
		{
		}

		public FlagDrawFilter(bool languageNameVisible)
		{
			_languageNameVisible = languageNameVisible;
		}

		public bool LanguageNameVisible
		{
			get { return _languageNameVisible; }
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			// Returning true in this phase skips the default selected back colour, so only language
			// cells, drawn here, return true; other cells keep the default.
			if (drawPhase == DrawPhase.BeforeDrawSelectedBackColor)
			{
				// Cells for which GetLanguage returns null fall through to false and are drawn
				// normally.
				if (IsLanguageColumn(drawParams))
				{
					Language currentLanguage = GetLanguage(drawParams);
					Image currentLanguageImage = new FlagResources(currentLanguage).Image;
					Rectangle cellRect = GetCellRectangle(drawParams);
					Rectangle imageRect = GetImageRectangle(cellRect, currentLanguageImage);
					Rectangle textRect = GetTextRectangle(cellRect, imageRect);
					DrawBackColor(drawParams);
					DrawLanguageImage(drawParams, imageRect, currentLanguageImage);
					DrawLanguageName(drawParams, textRect, currentLanguage.DisplayName);
					return true;
				}
			}
			return false;
		}

		private bool IsLanguageColumn(UIElementDrawParams drawParams)
		{
			return GetLanguage(drawParams) != null;
		}

		private Rectangle GetCellRectangle(UIElementDrawParams drawParams)
		{
			return drawParams.Element.Rect;
		}

		private Rectangle GetImageRectangle(Rectangle cellRectangle, Image languageImage)
		{
			int imageRectX;
			// With the name visible the flag sits at the cell's left edge; otherwise it is
			// centred: X 10, width 100 and a 16-wide flag give centre 60 and X 52.
			if (LanguageNameVisible)
			{
				imageRectX = cellRectangle.X;
			}
			else
			{
				int centerOfCell = cellRectangle.X + cellRectangle.Width / 2;
				imageRectX = centerOfCell - languageImage.Width / 2;
			}
			// Integer-division centring: cell height 20 and flag height 11 give an offset of 4.
			int imageRectY = cellRectangle.Y + (cellRectangle.Height - languageImage.Height)/2;
			return new Rectangle(imageRectX, imageRectY, languageImage.Width, languageImage.Height);
		}

		private Rectangle GetTextRectangle(Rectangle cellRectangle, Rectangle imageRectangle)
		{
			// Text starts 4 pixels right of the flag: a flag at X 10, width 16, in a 100-wide cell
			// gives text from X 30 to 110, the cell's right edge.
			int textRectX = imageRectangle.Right + 4;
			return new Rectangle(textRectX, cellRectangle.Y,
			                                        cellRectangle.Width - imageRectangle.Width - 4, cellRectangle.Height);
		}

		private void DrawBackColor(UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(drawParams.Element.Rect);
		}

		private void DrawLanguageImage(UIElementDrawParams drawParams, Rectangle imageRectangle, Image languageImage)
		{
			drawParams.DrawImage(languageImage, imageRectangle, false, null);
		}

		private void DrawLanguageName(UIElementDrawParams drawParams, Rectangle textRectangle, string languageName)
		{
			if (LanguageNameVisible)
			{
				drawParams.DrawString(textRectangle, languageName, false, false);
			}
		}

		/// <summary>
		/// Other elements get DrawPhase.None, so DrawElement is only consulted for cells.
		/// </summary>
		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is CellUIElement)
			{
				return DrawPhase.BeforeDrawSelectedBackColor;
			}
			else
			{
				return DrawPhase.None;
			}
		}
	}
}
