using System;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// Provides extension methods for <see cref="UserFormattingType"/> enumeration.
    /// </summary>
    public static class UserFormattingTypeExtensions
    {
        /// <summary>
        /// Creates the formatting group based on the specified <see cref="UserFormattingType"/> value.
        /// </summary>
        /// <param name="formattingType">Type of the formatting.</param>
        /// <returns>Returns the created <see cref="IFormattingGroup"/> instance based on the specified <see cref="UserFormattingType"/> instance.</returns>
        public static IFormattingGroup CreateFormatting(this UserFormattingType formattingType)
        {
            // Every enumeration value builds a group here; a value outside the enumeration returns null.
            switch (formattingType)
            {
                case UserFormattingType.Bold:
                    return CreateFormatting(new Bold(true));

                case UserFormattingType.Italic:
                    return CreateFormatting(new Italic(true));

                case UserFormattingType.Underline:
                    return CreateFormatting(new Underline(true));

                case UserFormattingType.Subscript:
                    return CreateFormatting(new TextPosition(TextPosition.SuperSub.Subscript));

                case UserFormattingType.Superscript:
                    return CreateFormatting(new TextPosition(TextPosition.SuperSub.Superscript));

                case UserFormattingType.SmallCaps:
                    return CreateFormatting(new UnknownFormatting("Capitalization", "SmallCaps"));

                case UserFormattingType.NoBold:
                    return CreateFormatting(new Bold(false));

                case UserFormattingType.NoItalic:
                    return CreateFormatting(new Italic(false));               

                case UserFormattingType.NoUnderline:
                    return CreateFormatting(new Underline(false));
                    
                case UserFormattingType.NormalPosition:
                    return CreateFormatting(new TextPosition(TextPosition.SuperSub.Normal));      

                case UserFormattingType.Caps:
                    // Capitalization has no built-in formatting item, so it is carried as an
                    // unknown formatting name and value pair.
                    return CreateFormatting(new UnknownFormatting("Capitalization", "Caps"));

                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the tag content for the formatting in the specified <see cref="UserFormattingType"/> instance.
        /// </summary>
        /// <param name="formattingType">Type of the formatting.</param>
        /// <returns>Returns the tag content for the formatting in the specified <see cref="UserFormattingType"/> instance.</returns>
        public static string GetTagContent(this UserFormattingType formattingType)
        {
            // Every enumeration value has a tag; a value outside the enumeration returns null.
            switch (formattingType)
            {
                case UserFormattingType.Bold:
                    return "<cf bold=\"true\">";

                case UserFormattingType.Italic:
                    return "<cf italic=\"true\">";

                case UserFormattingType.Underline:
                    return "<cf underline=\"true\">";

                case UserFormattingType.Subscript:
                    return "<cf position=\"subscript\">";

                case UserFormattingType.Superscript:
                    return "<cf position=\"superscript\">";

                case UserFormattingType.NoBold:
                    return "<cf bold=\"false\">";

                case UserFormattingType.NoItalic:
                    return "<cf italic=\"false\">";

                case UserFormattingType.NoUnderline:
                    return "<cf underline=\"false\">";

                case UserFormattingType.NormalPosition:
                    return "<cf position=\"normal\">";

                case UserFormattingType.SmallCaps:
                    return "<cf case=\"SmallCaps\">";

                case UserFormattingType.Caps:
                    // Caps is written with the case value "Title", not "Caps".
                    return "<cf case=\"Title\">";

                default:
                    return null;
            }
        }

        /// <summary>
        /// Wraps one item in a new group so each call returns its own instance.
        /// </summary>
        private static IFormattingGroup CreateFormatting(IFormattingItem item)
        {
            var fg = new FormattingGroup();
            fg.Add(item);
            return fg;
        }
    }
}
