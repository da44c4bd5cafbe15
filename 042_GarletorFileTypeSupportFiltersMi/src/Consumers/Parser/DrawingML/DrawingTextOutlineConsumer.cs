/*
 * Records the preset dash style of a DrawingML text outline as "a:prstDash" metadata on the most
 * recent formatting placeholder. An "a:prstDash" element copies its "val" attribute into that
 * metadata. When the "a:ln" outline element ends or is self-closed, "solid" is written if no dash
 * value was recorded. Every entity is ignored while FormattingContext has no last formatting
 * placeholder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DrawingTextOutlineConsumer 
    {
        /// <summary>
        /// This default is written at the end of an outline with no usable dash. For example, an
        /// "a:ln" with no "a:prstDash" child ends with the metadata "solid".
        /// </summary>
        const string DefaultDashType = "solid";

        readonly FormattingContext _formattingContext;

        public DrawingTextOutlineConsumer(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void Consume(Entity entity)
        {
            var tag = _formattingContext.LastFormattingPlaceholder;
            if (tag == null)
            {
                return;
            }

            if (entity.Name == "a:prstDash")
            {
                ExtractAndSetPresetDashMetadata(entity, tag);
            }
            else if (EntityIsEndOfOutline(entity))
            {
                SetPresetDashMetadataWithDefaultValueWhenMissing(tag);
            }
        }

        private static bool EntityIsEndOfOutline(Entity entity)
        {
            // A self-closed "a:ln" counts as an ended outline, so it gets the default dash
            // immediately, since it cannot contain a dash element.
            return entity.Name == "a:ln" &&
                   (entity.IsEndTag()  || entity.IsSelfClosedTag());
        }

        private void SetPresetDashMetadataWithDefaultValueWhenMissing(IPlaceholderTag placeholder)
        {
            string metadataValue = placeholder.Properties.GetMetaData("a:prstDash");
            // Null and empty both count as missing, so a value recorded earlier from "a:prstDash"
            // is never overwritten by the default.
            if (string.IsNullOrEmpty(metadataValue))
            {
                SetPresetDashMetadata(placeholder, DefaultDashType);
            }
        }

        private void ExtractAndSetPresetDashMetadata(Entity entity, IPlaceholderTag placeholder)
        {
            Attribute attribute = entity.GetAttributeByName("val");
            // An "a:prstDash" without a "val" attribute leaves the metadata unset, so the default
            // is applied when the outline ends.
            if (attribute.IsEmpty())
            {
                return;
            }

            SetPresetDashMetadata(placeholder, attribute.Value);
        }

        private void SetPresetDashMetadata(IPlaceholderTag placeholder, string metadataValue)
        {
            placeholder.Properties.SetMetaData("a:prstDash", metadataValue);
        }
    }
}
