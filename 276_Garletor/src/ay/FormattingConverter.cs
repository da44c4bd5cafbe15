/*
 * Copies formatting items into a native CT_FontProperties structure through a pointer supplied by
 * the caller, and records whether any visited item changed a stored value. The structure must stay
 * valid for as long as items are visited. With a null pointer, each visit leaves the structure
 * alone and the change flag unchanged, though a background color is still recorded. The background
 * color is kept in a field of its own, not in the structure, and callers read it and the change
 * flag through the two getters after visiting.
 */
using System;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Formatting;
using TMFC;

namespace ay
{
	internal partial class FormattingConverter :
		IFormattingVisitor
	{
		unsafe public FormattingConverter(CT_FontProperties* pco_formatting)
		{
			pco_Formatting = pco_formatting;
			// Stays at uint.MaxValue until a background color item is visited.
			n_BackgroundColor = uint.MaxValue;
			b_FormattingChanged = false;
		}

		public uint n_GetBackgroundColor()
		{
			return this.n_BackgroundColor;
		}

		public bool b_GetFormattingChanged()
		{
			return this.b_FormattingChanged;
		}

		public virtual unsafe void VisitBold(Bold item)
		{
			if (pco_Formatting != null)
			{
				// The flag is OR-ed in, so once any visit reports a change it stays true for the
				// life of the converter.
				b_FormattingChanged = b_FormattingChanged | (pco_Formatting->ch_Bold != item.Value);
				pco_Formatting->ch_Bold = item.Value;
			}
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitItalic(Italic item)
		{
			if (pco_Formatting != null)
			{
				b_FormattingChanged = b_FormattingChanged | (pco_Formatting->ch_Italic != item.Value);
				pco_Formatting->ch_Italic = item.Value;
			}
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitUnderline(Underline item)
		{
			if (pco_Formatting != null)
			{
				b_FormattingChanged = b_FormattingChanged | (pco_Formatting->ch_Underline != item.Value);
				pco_Formatting->ch_Underline = item.Value;
			}
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitStrikethrough(Strikethrough item)
		{
			if (pco_Formatting != null)
			{
				b_FormattingChanged = b_FormattingChanged | (pco_Formatting->ch_Strikethrough != item.Value);
				pco_Formatting->ch_Strikethrough = item.Value;
			}
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitFontSize(FontSize item)
		{
			if (pco_Formatting != null)
			{
				// The size is compared as a float but stored truncated to a whole number: 10.5 is
				// stored as 10, so visiting 10.5 again is still counted as a change.
				b_FormattingChanged = b_FormattingChanged | ((float)pco_Formatting->ui_FontSize != item.Value);
				pco_Formatting->ui_FontSize = (uint)(double)item.Value;
			}
			GC.KeepAlive(this);
		}

		public virtual void VisitBackgroundColor(BackgroundColor item)
		{
			// Packs the color with red in the low byte, then green, then blue, and leaves the top
			// byte zero: R=0x12, G=0x34, B=0x56 gives 0x00563412.
			n_BackgroundColor = item.Value.R | ((item.Value.G | ((uint)item.Value.B << 8)) << 8);
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitTextColor(TextColor item)
		{
			if (pco_Formatting != null)
			{
				uint ui_TextColor = item.Value.R | ((item.Value.G | ((uint)item.Value.B << 8)) << 8);
				b_FormattingChanged = b_FormattingChanged | ((int)pco_Formatting->ui_TextColor != (int)(ui_TextColor));

				CT_FontProperties* r_Formatting = pco_Formatting;
				if (ui_TextColor != uint.MaxValue)
				{
					r_Formatting->ui_TextColor = ui_TextColor;
				}
				else
				{
					r_Formatting->ui_TextColor = Module1.GetSysColor(8);
				}
			}
			GC.KeepAlive(this);
		}

		public virtual unsafe void VisitTextPosition(TextPosition item)
		{
			if (pco_Formatting != null)
			{
				switch (item.Value)
				{
					case (TextPosition.SuperSub.Normal):
					{
						// Normal counts as a change only if either flag was set; afterwards both
						// are cleared.
						b_FormattingChanged = b_FormattingChanged | (pco_Formatting->ch_Superscript != 0 || pco_Formatting->ch_Subscript != 0);
						pco_Formatting->ch_Superscript = 0;
						pco_Formatting->ch_Subscript = 0;
						break;
					}
					case (TextPosition.SuperSub.Superscript):
					{
						// Counted as a change unless the text was already superscript only;
						// afterwards superscript is set and subscript cleared.
						b_FormattingChanged = b_FormattingChanged | !(pco_Formatting->ch_Superscript != 0 && pco_Formatting->ch_Subscript == 0);

						CT_FontProperties* r_Formatting = pco_Formatting;
						if (r_Formatting->ch_Subscript != 0)
						{
							r_Formatting->ch_Subscript = 0;
						}
						r_Formatting->ch_Superscript = 1;
						pco_Formatting->ch_Subscript = 0;
						break;
					}
					case (TextPosition.SuperSub.Subscript):
					{
						// Counted as a change unless the text was already subscript only;
						// afterwards subscript is set and superscript cleared.
						b_FormattingChanged = b_FormattingChanged | !(pco_Formatting->ch_Superscript == 0 && pco_Formatting->ch_Subscript != 0);
						pco_Formatting->ch_Superscript = 0;

						CT_FontProperties* i_Formatting = pco_Formatting;
						if (i_Formatting->ch_Superscript != 0)
						{
							i_Formatting->ch_Superscript = 0;
						}
						i_Formatting->ch_Subscript = 1;
						break;
					}
				}
			}
			GC.KeepAlive(this);
		}

		public virtual void VisitUnknownFormatting(UnknownFormatting item)
		{
		}

		public virtual unsafe void VisitTextDirection(TextDirection item)
		{
			// Exactly one of the two direction flags ends up set; this method does not touch the
			// change flag.
			if (pco_Formatting != null)
			{
				if (item.Direction == Direction.RightToLeft)
				{
					pco_Formatting->ch_RightToLeft = 1;
					pco_Formatting->ch_LeftToRight = 0;
				}
				else
				{
					pco_Formatting->ch_LeftToRight = 1;
					pco_Formatting->ch_RightToLeft = 0;
				}
			}
			GC.KeepAlive(this);
		}

		private unsafe CT_FontProperties* pco_Formatting = null;
		private uint n_BackgroundColor;
		private bool b_FormattingChanged;
	}
}
