using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// Specifies the font formatting types which are not supported by Studio but we want to simulate them in Studio using underlying formatting so the final document 
    /// which is exported after translation will look the same as the original one, for example small caps.
    /// </summary>
    public enum UserFormattingType
    {
        /// <summary>
        /// Use bold formatting
        /// </summary>
        Bold,

        /// <summary>
        /// Use italic formatting
        /// </summary>
        Italic,

        /// <summary>
        /// Use underline formatting
        /// </summary>
        Underline,

        /// <summary>
        /// Use subscript text position
        /// </summary>
        Subscript,

        /// <summary>
        /// Use superscript text position
        /// </summary>
        Superscript,

        /// <summary>
        /// Use no bold
        /// </summary>
        NoBold,

        /// <summary>
        /// Use no italic
        /// </summary>
        NoItalic,

        /// <summary>
        /// Use no underline
        /// </summary>
        NoUnderline,

        /// <summary>
        /// Use normal text position
        /// </summary>
        NormalPosition,

        /// <summary>
        /// Use small letters instead of capital
        /// </summary>
        SmallCaps,

        /// <summary>
        /// Use capital letters instead of small
        /// </summary>
        Caps
    }
}
