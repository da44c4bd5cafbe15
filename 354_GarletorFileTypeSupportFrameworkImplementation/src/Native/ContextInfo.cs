/*
 * Describes one context through display and purpose fields, metadata and an optional default
 * formatting group, which cloning copies rather than shares.
 */
using System;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Describes the context content is in (a heading, a table cell, an element).
    /// </summary>
    [Serializable]
    public class ContextInfo : MetaDataContainer, IContextInfo
    {
        public ContextInfo()
        {
        }

        public ContextInfo(string contextType)
        {
            ContextType = contextType;
        }

        public string ContextType { get; set; }

        public string DisplayName { get; set; }

        public string DisplayCode { get; set; }

        public Color DisplayColor { get; set; }

        public string Description { get; set; }

        public ContextPurpose Purpose { get; set; }

        public IFormattingGroup DefaultFormatting { get; set; }

        public override object Clone()
        {
            var clone = (ContextInfo)base.Clone();
            // The base memberwise copy would share DefaultFormatting; cloning it here gives the
            // copy a group of its own, and a null group stays null.
            clone.DefaultFormatting = (IFormattingGroup)DefaultFormatting?.Clone();
            return clone;
        }

        /// <summary>
        /// Returns the context type, which is null when none was set.
        /// </summary>
        public override string ToString() => ContextType;
    }
}
