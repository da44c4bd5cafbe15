/*
 * Lists the ids of the standard quick tags by command. The members take implicit values from zero
 * in order, so Count is 41, the number of ids before it, and it marks a custom quick tag.
 */
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// The standard quick tags, by command. <see cref="Count"/> stands for a custom quick tag.
    /// </summary>
    public enum QuickTagDefaultId
    {
        Bold,
        Italic,
        Underline,
        Strikethrough,
        Superscript,
        Subscript,
        SmallCaps,
        /// <summary>
        /// Smallcaps is a separate member from SmallCaps, with its own value, so a comparison by
        /// value treats them as different ids.
        /// </summary>
        Smallcaps,
        Allcaps,
        Capitals,
        NonBreakingHyphen,
        NonBreakHyphen,
        OptionalHyphen,
        OptionalBreakHyphen,
        NonBreakingSpace,
        ExtendedCharacter,
        SoftBreak,
        ParagraphReturn,
        ToTabStop,
        FlushRight,
        Indent,
        EmDash,
        EnDash,
        Euro,
        Placeholder,
        Registered,
        Trademark,
        Copyright,
        Ctrl_I,
        Ctrl_Shift_K,
        Ctrl_Shift_SPACE,
        /// <summary>
        /// The ...Id members get values of their own (BoldId is 31), distinct from Bold (0). Adding
        /// a member anywhere shifts every later value, Count included.
        /// </summary>
        BoldId,
        ItalicId,
        UnderlineId,
        SubscriptId,
        SuperscriptId,
        CapitalsId,
        UnderlineElementName,
        SuperscriptElementName,
        SubscriptElementName,
        TrademarkElementName,
        Count
    }
}
