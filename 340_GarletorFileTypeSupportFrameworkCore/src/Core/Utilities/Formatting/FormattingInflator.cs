using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting
{
    /// <summary>
    /// Turns formatting as settings keep it (item names with text values) into a formatting group, and back.
    /// </summary>
    public static class FormattingInflator
    {
        private static readonly FormattingItemFactory ItemFactory = new FormattingItemFactory();

        /// <summary>
        /// The group of the settings' items; an empty group for no settings.
        /// </summary>
        public static IFormattingGroup InflateFormatting(FormattingGroupSettings settings)
        {
            var group = new FormattingGroup();
            if (settings?.FormattingItems == null)
            {
                return group;
            }
            foreach (var item in settings.FormattingItems)
            {
                group.Add(ItemFactory.CreateFormattingItem(item.Key, item.Value));
            }
            return group;
        }

        public static FormattingGroupSettings DeflateFormatting(IFormattingGroup formattingGroup)
        {
            return new FormattingGroupSettings
            {
                FormattingItems = formattingGroup.Values.ToDictionary(item => item.FormattingName, item => item.StringValue)
            };
        }
    }
}
