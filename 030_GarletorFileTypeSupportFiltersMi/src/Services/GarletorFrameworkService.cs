/*
 * Gathers the bilingual framework's creation calls behind one object that holds an item factory
 * and reaches its properties factory through Properties. Paragraph units are built in a chain: the
 * string overload makes a context info, the context info overload adds it, and
 * CreateParagraphUnitWithoutContextInfo makes the unlocked unit and gives it fresh context
 * properties. The sub paragraph variants then append content through AddToSource. Structure units
 * are built separately, with a Structure lock and a context that keeps a count in metadata.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Thin wrapper over the bilingual framework factories, so that the parsers and writers create
    /// paragraph units, contexts, tags, text and comments in one place.
    /// </summary>
    internal class GarletorFrameworkService
    {
        /// <summary>
        /// Metadata key on the structure context info; it holds the depth argument as an
        /// invariant-culture string.
        /// </summary>
        private const string SubParagraphUnitCountKey = "SubParagraphUnitCount";
        private const string StructureParagraphUnitContextType = "StructureParagraphUnit";

        /// <summary>
        /// All tags, text and paragraph units are created through this factory; the parameterless
        /// constructor passes a new DocumentItemFactory.
        /// </summary>
        private readonly IDocumentItemFactory _itemsFactory;

        public GarletorFrameworkService()
            : this(new DocumentItemFactory())
        {
        }

        public GarletorFrameworkService(IDocumentItemFactory itemsFactory)
        {
            _itemsFactory = itemsFactory;
        }

        /// <summary>
        /// Read from the factory on each access, not cached.
        /// </summary>
        private IPropertiesFactory Properties => _itemsFactory.PropertiesFactory;

        public virtual IPlaceholderTag CreatePlaceholder(string tagContent)
        {
            var placeholderTagProperties = Properties.CreatePlaceholderTagProperties(tagContent);
            // Placeholders stay with the surrounding text when the content is segmented.
            placeholderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
            return _itemsFactory.CreatePlaceholderTag(placeholderTagProperties);
        }

        public virtual ITagPair CreateTagPair(IStartTagProperties startTag, IEndTagProperties endTag)
        {
            return _itemsFactory.CreateTagPair(startTag, endTag);
        }

        public virtual IStartTagProperties CreateStartTagProperties(string tagContent)
        {
            return Properties.CreateStartTagProperties(tagContent);
        }

        public virtual IEndTagProperties CreateEndTagProperties(string tagContent)
        {
            return Properties.CreateEndTagProperties(tagContent);
        }

        /// <summary>
        /// A container that belongs to no document yet, to gather content in.
        /// </summary>
        public virtual IAbstractMarkupDataContainer CreateContainer()
        {
            // Created directly rather than through the item factory.
            return new MarkupDataContainer();
        }

        public virtual IText CreateText(string text)
        {
            return _itemsFactory.CreateText(Properties.CreateTextProperties(text));
        }

        public virtual IText CreateText(char text)
        {
            return CreateText(text.ToString(CultureInfo.InvariantCulture));
        }

        public virtual IComment CreateComment(string text, string author, Severity severity)
        {
            return Properties.CreateComment(text, author, severity);
        }

        public virtual ICommentProperties CreateCommentProperties()
        {
            return Properties.CreateCommentProperties();
        }

        public virtual ICommentMarker CreateCommentMarker(ICommentProperties comment)
        {
            return _itemsFactory.CreateCommentMarker(comment);
        }

        public virtual IContextInfo CreateContextInfo(string contextType)
        {
            return Properties.CreateContextInfo(contextType);
        }

        /// <summary>
        /// A context of the filter's own, shown with the given name, code, description and color.
        /// </summary>
        public virtual IContextInfo CreateCustomContextInfo(string code, string name, string description, Color color = new Color())
        {
            // The code serves as both the context type and the display code, and the empty
            // formatting group gives the context no default formatting.
            var contextInfo = Properties.CreateContextInfo(code);
            contextInfo.DefaultFormatting = new FormattingGroup();
            contextInfo.DisplayName = name;
            contextInfo.DisplayCode = code;
            contextInfo.Description = description;
            contextInfo.DisplayColor = color;
            return contextInfo;
        }

        public virtual IStructureInfo StructureInfo(IContextInfo contextInfo, bool useDisplayName, IStructureInfo parentStructureInfo)
        {
            return Properties.CreateStructureInfo(contextInfo, useDisplayName, parentStructureInfo);
        }

        /// <summary>
        /// An unlocked paragraph unit with empty context properties.
        /// </summary>
        public virtual IParagraphUnit CreateParagraphUnitWithoutContextInfo()
        {
            var paragraphUnit = _itemsFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            // Context properties are set here before any context is added, because
            // CreateParagraphUnit adds to Contexts.Contexts and relies on them being present.
            paragraphUnit.Properties.Contexts = Properties.CreateContextProperties();
            return paragraphUnit;
        }

        /// <summary>
        /// An unlocked paragraph unit in the given context.
        /// </summary>
        public virtual IParagraphUnit CreateParagraphUnit(IContextInfo contextInfo)
        {
            var paragraphUnit = CreateParagraphUnitWithoutContextInfo();
            paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
            return paragraphUnit;
        }

        public virtual IParagraphUnit CreateParagraphUnit(string contextType)
        {
            return CreateParagraphUnit(CreateContextInfo(contextType));
        }

        /// <summary>
        /// An unlocked paragraph unit in a context of the filter's own.
        /// </summary>
        public virtual IParagraphUnit CreateCustomParagraphUnit(IContextInfo contextInfo)
        {
            // Behaves exactly like CreateParagraphUnit with a context info.
            return CreateParagraphUnit(contextInfo);
        }

        public virtual IParagraphUnit CreateCustomSubParagraphUnit(IEnumerable<IAbstractMarkupData> data, IContextInfo contextInfo)
        {
            var paragraphUnit = CreateCustomParagraphUnit(contextInfo);
            AddToSource(paragraphUnit, data);
            return paragraphUnit;
        }

        /// <summary>
        /// A paragraph unit holding the given content in the given context; a description, when
        /// given, replaces the context's.
        /// </summary>
        public virtual IParagraphUnit CreateSubParagraphUnitWithContextInfo(IEnumerable<IAbstractMarkupData> data, IContextInfo contextInfo, string description = null)
        {
            // The description is written onto the given context info itself, so every unit that
            // shares that object sees the new description.
            if (description != null)
            {
                contextInfo.Description = description;
            }

            var paragraphUnit = CreateParagraphUnit(contextInfo);
            AddToSource(paragraphUnit, data);
            return paragraphUnit;
        }

        /// <summary>
        /// A structure paragraph unit; the count of sub paragraph units that belong to it is kept
        /// in its context's metadata.
        /// </summary>
        public virtual IParagraphUnit CreateStructureParagraphUnit(int depth = 0)
        {
            // The Structure lock flag separates these units from the unlocked ones the other
            // methods create.
            var paragraphUnit = _itemsFactory.CreateParagraphUnit(LockTypeFlags.Structure);
            var contextProperties = Properties.CreateContextProperties();
            var contextInfo = Properties.CreateContextInfo(StructureParagraphUnitContextType);
            // Example: a depth of 2 is stored as "2", and the default depth of 0 is stored as "0".
            contextInfo.SetMetaData(SubParagraphUnitCountKey, Convert.ToString(depth, CultureInfo.InvariantCulture));
            contextProperties.Contexts.Add(contextInfo);
            paragraphUnit.Properties.Contexts = contextProperties;
            return paragraphUnit;
        }

        public virtual IFormattingGroup CreateFormatting()
        {
            return Properties.FormattingItemFactory.CreateFormatting();
        }

        public virtual IFormattingItem CreateFormattingItem(string name, string value)
        {
            // The formatting item factory builds the item from its name and string value.
            return Properties.FormattingItemFactory.CreateFormattingItem(name, value);
        }

        private static void AddToSource(IParagraphUnit paragraphUnit, IEnumerable<IAbstractMarkupData> data)
        {
            // Null data leaves the source empty; otherwise items are added in the order they are
            // enumerated.
            if (data == null)
            {
                return;
            }

            foreach (var item in data)
            {
                paragraphUnit.Source.Add(item);
            }
        }
    }
}
