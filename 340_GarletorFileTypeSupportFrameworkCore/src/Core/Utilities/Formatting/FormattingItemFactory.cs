/*
 * Turns a formatting name and its text into an item: a static table maps each known name to a
 * constructor, the new item parses the text through its StringValue setter, and any other name is
 * kept as an UnknownFormatting that holds both strings.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting
{
    /// <summary>
    /// Creates formatting groups, and formatting items from their names and text values.
    /// </summary>
    public class FormattingItemFactory : IFormattingItemFactory
    {
        /// <summary>
        /// Each entry builds a fresh item, so setting StringValue on one result never changes
        /// another. The default string comparer makes the lookup case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, Func<IFormattingItem>> KnownItems = new Dictionary<string, Func<IFormattingItem>>
        {
            { Bold.Name, () => new Bold() },
            { Italic.Name, () => new Italic() },
            { Underline.Name, () => new Underline() },
            { Strikethrough.Name, () => new Strikethrough() },
            { FontName.Name, () => new FontName() },
            { FontSize.Name, () => new FontSize() },
            { TextColor.Name, () => new TextColor() },
            { BackgroundColor.Name, () => new BackgroundColor() },
            { TextPosition.Name, () => new TextPosition() },
            { TextDirection.Name, () => new TextDirection() }
        };

        public IFormattingGroup CreateFormatting() => new FormattingGroup();

        public IFormattingItem CreateFormattingItem(string name, string value)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (!KnownItems.TryGetValue(name, out var create))
            {
                return new UnknownFormatting(name, value);
            }
            var item = create();
            // Any parsing error from an item's setter comes out of this call.
            item.StringValue = value;
            return item;
        }
    }
}
