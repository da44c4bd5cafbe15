/*
 * Inspects the newest buffer part on each Handle call. MetaStart and MetaEnd structure tags switch
 * isInMeta, and a text tag inside the meta block is checked against the element part just before
 * it. If that element is not in metaFields, its tag text and the text are joined into "full"
 * metadata on the element part, and the text part is dropped from the buffer. Listed fields keep
 * their text part. IsNeedsDelay reports isInMeta.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    class MetaHandler
    {
        bool isInMeta;
        List<OdfPart> buffer;
        OdfSettings settings;
        List<Tags> metaFields = new List<Tags>()
        {
            Tags.MetaKeyword,
            Tags.DcTitle,
            Tags.DcSubject,
            Tags.DcDescription
        };

        /// <summary>
        /// The Handler of the meta Tag to be processed correctly
        /// </summary>
        public MetaHandler(List<OdfPart> buffer, OdfSettings settings)
        {
            this.buffer = buffer;
            this.settings = settings;
        }


        public bool IsNeedsDelay
        { 
            get
            {
                return isInMeta;
            } 
        }

        internal void Handle()
        {
            var partToProcess = buffer.Last();

            if (partToProcess.Type == TagType.StructureTag)
            {
                HandleStructureTag();
            }
            else if (partToProcess.Type == TagType.TextTag)
            {
                HandleTextTag();
            }
        }

        private void HandleStructureTag()
        {
            var partToProcess = buffer.Last();
            if (partToProcess.Tag.TagID == Tags.MetaStart)
            {
                isInMeta = true;
            }
            else if (partToProcess.Tag.TagID == Tags.MetaEnd)
            {
                isInMeta = false;
            }
        }

        private void HandleTextTag()
        {

            if (!isInMeta)
                return;

            var textTag = buffer.Last();

            // This relies on the element tag of the text part being the part right before it, so
            // the buffer must hold at least two parts here.
            var tag = buffer[buffer.Count - 2];

            if (!metaFields.Contains(tag.Tag.TagID))
            {
                // Under ExtractAll, a user-defined property stays as separate text unless its
                // meta:value-type is boolean, date or time. For example, a string value returns
                // here, while a boolean one is folded. In any other mode, every user-defined
                // property is folded.
                if (tag.Tag.TagID == Tags.MetaUserDefined && settings.DocumentPropertiesExtractMode == DocumentPropertiesExtractMode.ExtractAll)
                {
                    var metaType = StringHelper.AttributeValue(tag.Tag.Text, "meta:value-type");
                    if (metaType != "boolean" && metaType != "date" && metaType != "time")
                    {
                        return;
                    }
                }
                tag.AddMetadata("full", tag.Tag.Text + textTag.Tag.Text, false);
                buffer.RemoveLast();
            }
        }
    }
}
