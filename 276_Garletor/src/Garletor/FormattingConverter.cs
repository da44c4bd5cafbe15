/*
 * Copies a visited set of formatting items onto a native font-properties block reached through a
 * raw pointer, and tracks whether any visit really changed a value. A caller builds it around the
 * block, lets each formatting item accept it as visitor, then reads b_GetFormattingChanged and
 * n_GetBackgroundColor. Background color is the only item kept in a field rather than written to
 * the block, and it is recorded even when the pointer is null. Every other visit does nothing on a
 * null pointer.
 */
using System;
using Garletor.FileTypeSupport.Framework.Formatting;
using TMFC;
using Garletor.Core.Globalization;

namespace Garletor;

internal class FormattingConverter : IFormattingVisitor
{
    /// <summary>
    /// Index passed to Module1.GetSysColor for the fallback text color.
    /// </summary>
    private const int ColorWindowText = 8;

    /// <summary>
    /// Native block written by the visits; it is never freed here and must stay valid while visits
    /// run.
    /// </summary>
    private unsafe CT_FontProperties* pco_Formatting;
    /// <summary>
    /// Stays uint.MaxValue until a background color is visited, so callers can tell "none seen"
    /// apart from black (0).
    /// </summary>
    private uint n_BackgroundColor;
    /// <summary>
    /// Once any visit sets this flag it stays true; no code here clears it.
    /// </summary>
    private bool b_FormattingChanged;

    public unsafe FormattingConverter(CT_FontProperties* pco_formatting) : base()
    {
        this.pco_Formatting = pco_formatting;
        this.n_BackgroundColor = uint.MaxValue;
        this.b_FormattingChanged = false;
        return;
    }

    public uint n_GetBackgroundColor()
    {
        return n_BackgroundColor;
    }

    public bool b_GetFormattingChanged()
    {
        return b_FormattingChanged;
    }

    public virtual unsafe void VisitBold(Bold item)
    {
        if (pco_Formatting != null)
        {
            // The comparison runs before the write, so the flag reflects a real change, and it
            // short-circuits once the flag is already set.
            b_FormattingChanged = b_FormattingChanged || pco_Formatting->b_Bold != item.Value;
            pco_Formatting->b_Bold = item.Value;
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitItalic(Italic item)
    {
        if (pco_Formatting != null)
        {
            b_FormattingChanged = b_FormattingChanged || pco_Formatting->b_Italics != item.Value;
            pco_Formatting->b_Italics = item.Value;
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitUnderline(Underline item)
    {
        if (pco_Formatting != null)
        {
            b_FormattingChanged = b_FormattingChanged || pco_Formatting->b_Underline != item.Value;
            pco_Formatting->b_Underline = item.Value;
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitStrikethrough(Strikethrough item)
    {
        if (pco_Formatting != null)
        {
            b_FormattingChanged = b_FormattingChanged || pco_Formatting->b_Strikethrough != item.Value;
            pco_Formatting->b_Strikethrough = item.Value;
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitFontSize(FontSize item)
    {
        if (pco_Formatting != null)
        {
            // The block stores a whole-number size, so a requested 10.5 against a stored 10 counts
            // as a change, and 10.5 is then stored truncated as 10.
            b_FormattingChanged = b_FormattingChanged || (double)(float)(double)pco_Formatting->n_FontSize != (double)item.Value;
            pco_Formatting->n_FontSize = (uint)item.Value;
            GC.KeepAlive(this);
        }
    }

    public virtual void VisitBackgroundColor(BackgroundColor item)
    {
        // Red goes in the low byte, green in the next and blue in the third, so R=0x12, G=0x34,
        // B=0x56 gives 0x563412 with a zero top byte.
        n_BackgroundColor = ((uint)(item.Value.R | item.Value.G << 0x8 | item.Value.B << 0x10));
        GC.KeepAlive(this);
    }

    public virtual unsafe void VisitTextColor(TextColor item)
    {
        if (pco_Formatting != null)
        {
            uint color = item.Value.R | (uint)item.Value.G << 0x8 | (uint)item.Value.B << 0x10;

            // The change test uses the requested color, before any substitution below.
            b_FormattingChanged = b_FormattingChanged || pco_Formatting->n_ForeColor != color;
            if (color != uint.MaxValue)
            {
                pco_Formatting->n_ForeColor = color;
            }
            else
            {
                pco_Formatting->n_ForeColor = Module1.GetSysColor(ColorWindowText);
            }
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitTextPosition(TextPosition item)
    {
        if (pco_Formatting != null)
        {
            switch (item.Value)
            {
                case TextPosition.SuperSub.Normal:
                    {
                        // Normal counts as a change unless both flags are already clear.
                        b_FormattingChanged = b_FormattingChanged || !((pco_Formatting->b_Superscript == 0) && (pco_Formatting->b_Subscript == 0));
                        pco_Formatting->b_Superscript = 0;
                        pco_Formatting->b_Subscript = 0;
                        break;
                    }

                case TextPosition.SuperSub.Superscript:
                    {
                        // This counts as a change unless superscript is already on and subscript
                        // off; setting either position always clears the other.
                        b_FormattingChanged = b_FormattingChanged || !((pco_Formatting->b_Superscript != 0) && (pco_Formatting->b_Subscript == 0));
                        if (pco_Formatting->b_Subscript != 0)
                        {
                            pco_Formatting->b_Subscript = 0;
                        }

                        pco_Formatting->b_Superscript = 1;
                        pco_Formatting->b_Subscript = 0;
                        break;
                    }

                case TextPosition.SuperSub.Subscript:
                    {
                        b_FormattingChanged = b_FormattingChanged || !((pco_Formatting->b_Superscript == 0) && (pco_Formatting->b_Subscript != 0));
                        pco_Formatting->b_Superscript = 0;
                        pco_Formatting->b_Subscript = 1;
                        break;
                    }
                // Any other position leaves both flags and the change state untouched.
                default:
                    break;
            }
            GC.KeepAlive(this);
        }
    }

    public virtual unsafe void VisitFontName(FontName item)
    {
        if (pco_Formatting != null)
        {
            // The face name is cut to the 31 characters the native block holds.
            string name = item.Value ?? string.Empty;
            int length = Math.Min(name.Length, 31);
            // new string(char*) reads up to the first NUL, so a 40-character name is compared
            // against, and written as, its first 31 characters.
            b_FormattingChanged = b_FormattingChanged || new string(pco_Formatting->sz_FaceName) != name.Substring(0, length);
            for (int i = 0; i < length; i++)
            {
                pco_Formatting->sz_FaceName[i] = name[i];
            }
            // The terminator goes at index length, at most 31, so the block must hold 32
            // characters.
            pco_Formatting->sz_FaceName[length] = '\0';
            GC.KeepAlive(this);
        }
    }

    public virtual void VisitUnknownFormatting(UnknownFormatting item)
    {
        // Formatting kinds that this converter does not handle are ignored.
        return;
    }

    public virtual unsafe void VisitTextDirection(TextDirection item)
    {
        if (pco_Formatting != null)
        {
            // Direction never updates the change flag, and any value other than right-to-left is
            // written as left-to-right.
            if (item.Direction == Garletor.FileTypeSupport.Framework.Direction.RightToLeft)
            {
                pco_Formatting->b_RightToLeft = 1;
                pco_Formatting->b_LeftToRight = 0;
            }
            else
            {
                pco_Formatting->b_LeftToRight = 1;
                pco_Formatting->b_RightToLeft = 0;
            }
            GC.KeepAlive(this);
        }
        return;
    }
}
