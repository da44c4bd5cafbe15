using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Formatting items by name.
    /// </summary>
    public interface IFormattingGroup : IDictionary<string, IFormattingItem>, ICloneable
    {
        /// <summary>
        /// Adds the item under its formatting name, replacing an item of that name.
        /// </summary>
        void Add(IFormattingItem formattingItem);

        /// <summary>
        /// True when there is an item of the name.
        /// </summary>
        bool Contains(string formattingName);

        /// <summary>
        /// Replaces items with those of <paramref name="overridingFormatting"/> and adds the items only it has.
        /// </summary>
        void OverrideWith(IFormattingGroup overridingFormatting);

        /// <summary>
        /// Adds the items of <paramref name="underlyingFormatting"/> that this group does not have.
        /// </summary>
        void UnderrideWith(IFormattingGroup underlyingFormatting);
    }
}
