using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Validators
{
    /// <summary>
    /// Warns when two controls of one Windows Forms resource get the same hot key in the translation. A hot key is
    /// the first character after a "&amp;" placeholder; the keys of a form are gathered from its structure paragraph
    /// unit (the start of its resource) to the next.
    /// </summary>
    internal class UniqueHotKeysValidator : AbstractBilingualContentProcessor, IBilingualVerifier
    {
        private readonly HashSet<char> _hotKeysOfForm = new HashSet<char>();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Verify(paragraphUnit);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void Verify(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                _hotKeysOfForm.Clear();
                return;
            }

            if (!paragraphUnit.DefaultContextContainsMetadata("winFormsResourceType") ||
                paragraphUnit.GetDefaultContextMetadata("winFormsResourceType") == "Resx")
            {
                return;
            }

            var hotKey = FindHotKey(paragraphUnit.Target);
            if (hotKey == null)
            {
                return;
            }

            var key = char.ToUpperInvariant(hotKey.Value.Key);
            if (!_hotKeysOfForm.Add(key))
            {
                var location = new TextLocation(hotKey.Value.Value);
                MessageReporter?.ReportMessage(this, StringResources.ValidatorMessageReporterOrigin, ErrorLevel.Warning,
                    string.Format(StringResources.DuplicatedHotKey, hotKey.Value.Key), location, location);
            }
        }

        /// <summary>
        /// The hot key of the paragraph and the text that holds it, or null when it has no hot key placeholder.
        /// </summary>
        private static KeyValuePair<char, IText>? FindHotKey(IParagraph paragraph)
        {
            var afterPlaceholder = false;
            foreach (var item in paragraph.AllSubItems)
            {
                if (item is IPlaceholderTag placeholder)
                {
                    afterPlaceholder = placeholder.TagProperties.TagContent == "&";
                }
                else if (item is IText text && afterPlaceholder && !string.IsNullOrEmpty(text.Properties.Text))
                {
                    return new KeyValuePair<char, IText>(text.Properties.Text[0], text);
                }
            }

            return null;
        }
    }
}
