/*
 * Copies bilingual-framework formatting items onto a native font-properties struct reached through
 * a raw pointer, one visited item at a time. Each visit writes one field at a fixed byte offset
 * and sets a changed flag when the stored value differs from the new one, so after all items are
 * visited b_GetFormattingChanged tells the caller whether any visit altered the struct. Background
 * colour is never written to the struct; it is kept in a field and read back with
 * n_GetBackgroundColor. All struct writes are skipped when the pointer is null.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace FormattingConversion
{
    internal class FormattingConverter : IFormattingVisitor
    {
        /// <summary>
        /// Not owned by this class: the pointed-to struct must stay valid for as long as visits
        /// run.
        /// </summary>
        private unsafe TMFC.CT_FontProperties* pco_Formatting;
        /// <summary>
        /// Stays uint.MaxValue until a BackgroundColor item is visited, so that value tells the
        /// caller no background colour was given.
        /// </summary>
        private uint n_BackgroundColor;
        private bool b_FormattingChanged;

        [DllImport("user32.dll")]
        private static extern uint GetSysColor(int index);

        public unsafe FormattingConverter(TMFC.CT_FontProperties* pco_formatting)
        {
            pco_Formatting = pco_formatting;
            n_BackgroundColor = uint.MaxValue;
            b_FormattingChanged = false;
        }

        public uint n_GetBackgroundColor()
        {
            return n_BackgroundColor;
        }

        public bool b_GetFormattingChanged()
        {
            return b_FormattingChanged;
        }

        /// <summary>
        /// Bold, italic, underline and strikethrough share one pattern, at offsets 44, 45, 46 and
        /// 48.
        /// </summary>
        public virtual unsafe void VisitBold(Bold item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                bool value = item.Value;
                // The stored byte is compared with 0 or 1, so a byte holding 2 when bold is true
                // still counts as a change before being overwritten with 1.
                if (*((byte*)formatting + 44) != (value ? 1 : 0))
                {
                    b_FormattingChanged = true;
                }
                *(bool*)((byte*)pco_Formatting + 44) = value;
            }
        }

        public virtual unsafe void VisitItalic(Italic item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                bool value = item.Value;
                if (*((byte*)formatting + 45) != (value ? 1 : 0))
                {
                    b_FormattingChanged = true;
                }
                *(bool*)((byte*)pco_Formatting + 45) = value;
            }
        }

        public virtual unsafe void VisitUnderline(Underline item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                bool value = item.Value;
                if (*((byte*)formatting + 46) != (value ? 1 : 0))
                {
                    b_FormattingChanged = true;
                }
                *(bool*)((byte*)pco_Formatting + 46) = value;
            }
        }

        public virtual unsafe void VisitStrikethrough(Strikethrough item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                bool value = item.Value;
                if (*((byte*)formatting + 48) != (value ? 1 : 0))
                {
                    b_FormattingChanged = true;
                }
                *(bool*)((byte*)pco_Formatting + 48) = value;
            }
        }

        public virtual unsafe void VisitFontSize(FontSize item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                // The size is an integer at offset 36; a requested 10.5 is compared as 10 versus
                // 10.5, flags a change, and the truncating cast then stores 10.
                if ((double)(float)(uint)(*(int*)((byte*)formatting + 36)) != (double)item.Value)
                {
                    b_FormattingChanged = true;
                }
                uint size = (uint)(double)item.Value;
                *(int*)((byte*)pco_Formatting + 36) = (int)size;
            }
        }

        public virtual void VisitBackgroundColor(BackgroundColor item)
        {
            Color color = item.Value;
            // Packs the colour as 0x00BBGGRR with red in the low byte; for example R=0x12, G=0x34,
            // B=0x56 gives 0x00563412.
            n_BackgroundColor = (uint)color.R | ((uint)color.G << 8) | ((uint)color.B << 16);
        }

        public virtual unsafe void VisitTextColor(TextColor item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                Color color = item.Value;
                uint colorRef = (uint)color.R | ((uint)color.G << 8) | ((uint)color.B << 16);
                // Text colour is a 32-bit integer at offset 40, using the same byte order as the
                // background colour.
                int* textColor = (int*)((byte*)formatting + 40);
                if (*textColor != (int)colorRef)
                {
                    b_FormattingChanged = true;
                }
                if (colorRef != uint.MaxValue)
                {
                    *textColor = (int)colorRef;
                }
                else
                {
                    *textColor = (int)GetSysColor(8);
                }
            }
        }

        public virtual unsafe void VisitTextPosition(TextPosition item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting == null)
            {
                return;
            }
            // The flags at offsets 49 and 50 are kept mutually exclusive: Normal clears both,
            // Superscript sets only 49, Subscript sets only 50, and any other value leaves the
            // struct untouched.
            switch (item.Value)
            {
                case TextPosition.SuperSub.Normal:
                    if (*((byte*)formatting + 49) != 0 || *((byte*)formatting + 50) != 0)
                    {
                        b_FormattingChanged = true;
                    }
                    *((byte*)formatting + 49) = 0;
                    *((byte*)formatting + 50) = 0;
                    break;
                case TextPosition.SuperSub.Superscript:
                    if (*((byte*)formatting + 49) == 0 || *((byte*)formatting + 50) != 0)
                    {
                        b_FormattingChanged = true;
                    }
                    *((byte*)formatting + 49) = 1;
                    *((byte*)formatting + 50) = 0;
                    break;
                case TextPosition.SuperSub.Subscript:
                    if (*((byte*)formatting + 49) != 0 || *((byte*)formatting + 50) == 0)
                    {
                        b_FormattingChanged = true;
                    }
                    *((byte*)formatting + 49) = 0;
                    *((byte*)formatting + 50) = 1;
                    break;
            }
        }

        /// <summary>
        /// Ignored: it writes nothing and does not mark a change.
        /// </summary>
        public virtual void VisitUnknownFormatting(UnknownFormatting item)
        {
        }

        public virtual unsafe void VisitTextDirection(TextDirection item)
        {
            TMFC.CT_FontProperties* formatting = pco_Formatting;
            if (formatting != null)
            {
                // Offsets 52 and 53 are set as a pair with exactly one of them true; unlike the
                // other visits, this one never sets the changed flag.
                if (item.Direction == Direction.RightToLeft)
                {
                    *(bool*)((byte*)formatting + 52) = true;
                    *(bool*)((byte*)formatting + 53) = false;
                }
                else
                {
                    *(bool*)((byte*)formatting + 53) = true;
                    *(bool*)((byte*)formatting + 52) = false;
                }
            }
        }
    }
}
