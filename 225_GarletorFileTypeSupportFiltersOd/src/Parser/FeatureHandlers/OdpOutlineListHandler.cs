/*
 * For Odp documents, works out a list style name per outline list level from the slide and frame
 * structure, and attaches it to each list item part. ProcessList is called per buffer position and
 * tracks whether the part lies inside a master page or draw page, and which master page it uses.
 * Inside a slide, frame tags set and reset the presentation class and the per-level state, list
 * tags move listDepth, and list item tags read the stored style for the current depth. Handle
 * returns true for every part.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    sealed class OdpOutlineListHandler
    {
        /// <summary>
        /// Metadata key under which a list item part gets its level style name.
        /// </summary>
        public const string ListItemStyleKey = "listItemStyle";

        private int listDepth;
        private StylesManager stylesManager;
        private ParsingBuffer parsingBuffer;
        /// <summary>
        /// Index i holds the style name for list depth i+1, filled as each new depth is first
        /// reached within a frame.
        /// </summary>
        private List<string> levelStyles;
        private bool isInSlide;
        private string masterPageName;
        private string presentationClass;

        public OdpOutlineListHandler(StylesManager stylesManager, ParsingBuffer parsingBuffer)
        {
            this.listDepth = 0;
            this.stylesManager = stylesManager;
            this.parsingBuffer = parsingBuffer;
            this.levelStyles = new List<string>();
        }

        public bool Handle(OdfPart part)
        {
            if (parsingBuffer.StyleManager.DocumentType == OdfType.Odp)
            {
                return HandleOdpPart(part);
            }
            else
            {
                return true;
            }
        }

        public void ProcessList(List<OdfPart> buffer, int position)
        { 
            if( parsingBuffer.StyleManager.DocumentType == OdfType.Odp)
            {
                var part = buffer[position];
                switch (part.Tag.TagID)
                {
                    case Tags.StyleMasterPageStart:
                        isInSlide = true;
                        masterPageName = StringHelper.AttributeValue(part.Tag.Text, "style:name");
                        break;

                    case Tags.DrawPageStart:
                        isInSlide = true;
                        // When masterPageName is null, StoreFormatting is skipped for every list
                        // in this slide.
                        masterPageName = StringHelper.AttributeValue(part.Tag.Text, "draw:master-page-name", null);
                        break;

                    case Tags.DrawPageEnd:
                    case Tags.StyleMasterPageEnd:
                        isInSlide = false;
                        masterPageName = null;
                        break;
                }

                if(isInSlide)
                {
                    HandleTagsInsideSlide(part);
                }
            }
        }
 

        private bool HandleOdpPart(OdfPart part)
        {
            return true;
        }

        private void HandleTagsInsideSlide(OdfPart part)
        {
            switch (part.Tag.TagID)
            {
                case Tags.DrawFrameStart:
                    presentationClass = StringHelper.AttributeValue(part.Tag.Text, "presentation:class", null);
                    break;

                case Tags.DrawFrameEnd:
                    presentationClass = null;
                    listDepth = 0;
                    // Each frame starts its level styles afresh, so styles from one text frame do
                    // not carry into the next.
                    levelStyles.Clear();
                    break;

                case Tags.ListStart:
                    listDepth++;
                    if (masterPageName != null && presentationClass != null)
                    {
                        StoreFormatting();
                    }
                    break;

                case Tags.ListEnd:
                    listDepth--;
                    break;

                case Tags.ListItemStart:
                    // A depth with no stored style yields null, and the item gets no metadata. For
                    // example, with two stored styles, an item at depth 3 gets none.
                    var lStyle = levelStyles.Count >= listDepth ? levelStyles[listDepth-1] : null;
                    if (lStyle != null)
                    {
                        part.AddMetadata(ListItemStyleKey, lStyle, true);
                    }
                    break;
            }
        }

        private void StoreFormatting()
        {
            // For example, master page "Default", class "outline" and depth 2 give
            // "Default-outline2".
            var styleName = string.Format("{0}-{1}{2}", masterPageName, presentationClass, listDepth);
            // Only the first list to reach a depth in a frame sets its style, and later lists at
            // that depth keep it.
            if (levelStyles.Count < listDepth)
            {
                levelStyles.Add(styleName);
            }
        }
    }
}
