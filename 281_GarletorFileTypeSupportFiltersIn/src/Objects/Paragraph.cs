/*
 * Holds a paragraph's ordered parts and drives its output in two directions: to the parser output
 * and to an INX writer. Update must run first so that each part, and through it each element,
 * knows its parent. The parser-side Output first shrinks condition markers and lifts formatting
 * shared by all parts into the paragraph's Formatting. It then builds the context chain from this
 * paragraph up through its ancestors and emits <p>, each part and </p>. It returns any objects
 * registered through AddReferencedObject.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    class Paragraph : MetaDataContainer, IParagraph
    {
        /// <summary>
        /// This list is created only on the first AddReferencedObject call, so Output returns null
        /// for a paragraph without references.
        /// </summary>
        private IList<IComplexObject> referencedObjects;

        internal Paragraph()
        {
        }

        public IComplexObject Parent { get; set; }

        public IFormattingGroup Formatting { get; set; }
        public IFormattingGroup CommonFormatting { get; set; }
        public IList<IParagraphPart> ParagraphParts { get; set; }
        public bool IsListItem { get; set; }

        public void AddReferencedObject(IComplexObject referencedObject)
        {
            if (referencedObjects == null)
            {
                referencedObjects = new List<IComplexObject>();
            }
            referencedObjects.Add(referencedObject);
        }

        public void Update()
        {
            if (ParagraphParts != null)
            {
                foreach (IParagraphPart part in ParagraphParts)
                {
                    // This sets the back-reference used by SimpleObject.Paragraph, and part.Update
                    // then sets each element's ParagraphPart.
                    part.Parent = this;
                    part.Update();
                }
            }
        }

        public IList<IComplexObject> Output(IInxParser parser)
        {
            // The order matters here. Conditions are minimized before parts write their markers,
            // and formatting is minimized before CreateContext uses Formatting and
            // StoreCommonFormattingToContext reads CommonFormatting.
            ConditionsMinimizer.MinimizeConditions(ParagraphParts);
            MinimizeFormatting(parser.StyleManager);

            IContextProperties contextProps = CreateContext(parser);
            StoreCommonFormattingToContext(contextProps);

            parser.Output.ChangeContext(contextProps);

            IStructureTagProperties paragraphStartTag = parser.PropertiesFactory.CreateStructureTagProperties("<p>");
            CopyMetaDataTo(paragraphStartTag);
            parser.Output.StructureTag(paragraphStartTag);

            foreach (IParagraphPart part in ParagraphParts)
            {
                part.Output(parser);
            }

            IStructureTagProperties paragraphEndTag = parser.PropertiesFactory.CreateStructureTagProperties("</p>");
            parser.Output.StructureTag(paragraphEndTag);

            return referencedObjects;
        }

        public void Output(IInxWriter writer)
        {
            foreach (var part in ParagraphParts)
            {
                part.Output(writer);
            }
        }

        private void StoreCommonFormattingToContext(IContextProperties contextProps)
        {
            if (CommonFormatting != null && CommonFormatting.Count > 0)
            {
                // The shared keys are joined with "|", so Bold and Italic become "Bold|Italic".
                // They are stored on the first context as an UnknownFormatting named
                // "CommonFormatting".
                string keys = string.Join("|", CommonFormatting.Keys.ToArray());
                contextProps.Contexts[0].DefaultFormatting.Add(
                    new UnknownFormatting("CommonFormatting", keys)
                    );
            }
        }

        private void MinimizeFormatting(StyleManager styleManager)
        {
            // With one part or none, nothing is lifted and CommonFormatting keeps its previous
            // value.
            if (ParagraphParts.Count > 1)
            {
                // The intersection starts from a clone, so the removals made by
                // IntersectFormatting never alter the first part's own formatting group.
                IFormattingGroup commonFormatting = GetInitialFormatting();
                string commonCharacterStyle = GetInitialCharacterStyle();

                foreach (IParagraphPart part in ParagraphParts)
                {
                    commonFormatting = IntersectFormatting(commonFormatting, part.FormattingDescription);
                    // A character style survives only if every part has the same one; otherwise
                    // null is passed on to RemoveCommonFormatting.
                    if (part.CharacterStyle != commonCharacterStyle)
                    {
                        commonCharacterStyle = null;
                    }
                }
                if (commonFormatting != null && commonFormatting.Count > 0)
                {
                    foreach (var part in ParagraphParts)
                    {
                        part.RemoveCommonFormatting(commonFormatting, styleManager, commonCharacterStyle);
                    }
                    // Formatting must already be non-null whenever some formatting is shared.
                    Formatting.OverrideWith(commonFormatting);
                }
                CommonFormatting = commonFormatting;
            }
        }

        private IFormattingGroup GetInitialFormatting()
        {
            if (ParagraphParts[0].FormattingDescription != null && ParagraphParts[0].FormattingDescription.Formatting != null)
            {
                return ParagraphParts[0].FormattingDescription.Formatting.Clone() as IFormattingGroup;
            }
            return null;
        }

        private string GetInitialCharacterStyle()
        {
            return ParagraphParts[0].CharacterStyle;
        }

        /// <summary>
        /// Removes from total every key that the part lacks or holds with a different value, then
        /// returns the same mutated group. For example, {Bold:true, Size:10} against {Bold:true,
        /// Size:12} leaves {Bold:true}. A missing side yields null, and once the result is null it
        /// stays null for the remaining parts.
        /// </summary>
        private IFormattingGroup IntersectFormatting(IFormattingGroup total, TagPairDescription description)
        {
            IFormattingGroup formatting = description == null ? null : description.Formatting;
            if (total == null || formatting == null)
            {
                return null;
            }
            // The keys are collected first, because removing entries from total while enumerating
            // it would fail.
            List<string> constrast = new List<string>();
            foreach (var pair in total)
            {
                if (!(formatting.ContainsKey(pair.Key) && Equals(formatting[pair.Key], pair.Value)))
                {
                    constrast.Add(pair.Key);
                }
            }
            foreach (string key in constrast)
            {
                total.Remove(key);
            }
            return total;
        }

        /// <summary>
        /// The paragraph's own context comes first, as either list item or paragraph, and is
        /// omitted when the parent skips paragraph context. Each ancestor's non-null context
        /// follows, nearest first. The structure info comes from the direct parent only.
        /// </summary>
        private IContextProperties CreateContext(IInxParser parser)
        {
            IContextProperties parContext = parser.PropertiesFactory.CreateContextProperties();

            if (IsListItem)
            {
                IContextInfo parContextInfo = parser.PropertiesFactory.CreateContextInfo("x-tm-listitem");
                parContextInfo.Purpose = ContextPurpose.Location;
                parContext.Contexts.Add(parContextInfo);
            }
            else if (!Parent.SkipParagraphContext)
            {
                IContextInfo parContextInfo = parser.PropertiesFactory.CreateContextInfo("garletor:paragraph");
                parContext.Contexts.Add(parContextInfo);
            }

            for (IComplexObject current = Parent; current != null; current = current.Parent)
            {
                IContextInfo chainContext = current.GetContextInfo(parser.PropertiesFactory);
                if (chainContext != null)
                {
                    if (parContext.Contexts.Count == 0)
                    {
                        // The first entry receives this paragraph's default formatting, so a shared
                        // context from an ancestor is copied rather than changed.
                        chainContext = (IContextInfo)chainContext.Clone();
                    }
                    parContext.Contexts.Add(chainContext);
                }
            }

            parContext.StructureInfo = Parent.GetStructureInfo(parser.PropertiesFactory);
            // Whichever context ended up first, own or cloned ancestor, takes this paragraph's
            // formatting as its default.
            parContext.Contexts[0].DefaultFormatting = Formatting;

            return parContext;
        }
    }
}
