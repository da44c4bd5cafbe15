/*
 * Marks a master page whose style:name is not in the used-style list as redundant and gathers the
 * text of every part from its start tag through its end tag. At the end tag, that end part becomes
 * an Unknown "<full>" part whose FullData holds all the gathered markup. The builder and
 * IsInRedundantStyle carry over between calls, so parts must be passed in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    class MasterPageStylesHandler
    {
        private StringBuilder redundantContent = new StringBuilder();

        public bool IsInRedundantStyle { get; set; }

        internal void Handle(OdfPart part, IList<string> usedStyles)
        {
            // Without a used-style list, this call gathers nothing.
            if(usedStyles == null)
            {
                return;
            }
            // A master page written as one empty tag has no end tag to gather it up to.
            if(part.Tag.TagID == Tags.StyleMasterPageStart && !Common.StringHelper.IsClosedTag(part.Tag.Text))
            {
                string styleName = Common.StringHelper.AttributeValue(part.Tag.Text, "style:name");
                if(!usedStyles.Contains(styleName))
                {
                    IsInRedundantStyle = true;
                }
            }
            if(IsInRedundantStyle)
            {
                redundantContent.Append(part.Tag.Text);
            }
            if(part.Tag.TagID == Tags.StyleMasterPageEnd)
            {
                if (IsInRedundantStyle)
                {
                    part.Tag.Text = "<full>";
                    part.Tag.TagID = Tags.Unknown;
                    part.FullData = redundantContent.ToString();
                    // Clearing the builder here lets the next redundant master page start from
                    // empty.
                    this.redundantContent.Length = 0;
                    IsInRedundantStyle = false;
                }
            }
        }
    }
}
