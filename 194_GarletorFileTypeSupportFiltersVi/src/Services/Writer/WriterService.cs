/*
 * Writes one paragraph unit into a Visio diagram. WriteContent first prepares the writer context:
 * the diagram, target language IDs on style sheets, then the master or page and shape named by the
 * unit's metadata, and the hard line break flags. It then sets the target culture name and LCID on
 * the document. Last, it publishes a ParagraphUnitFound message, so the actual text writing
 * happens in the bus's subscribers after the context has been prepared.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer
{
    internal class WriterService
    {
        /// <summary>
        /// Holds the per-unit diagram, master or page, and shape that this class prepares, plus the
        /// settings and the source and target cultures.
        /// </summary>
        private readonly WriterContext _writerContext;

        private readonly IMessageBus _messageBus;

        public WriterService(WriterContext writerContext, IMessageBus messageBus)
        {
            _writerContext = writerContext;
            _messageBus = messageBus;
        }

        /// <summary>
        /// Call once per paragraph unit; each call prepares the context again from that unit's
        /// metadata before publishing.
        /// </summary>
        public void WriteContent(IParagraphUnit paragraphUnit, Diagram diagramDocument)
        {
            InitializeContexts(paragraphUnit, diagramDocument);

            SetDocumentLanguageProperty(diagramDocument);

            SetDocumentLangId(diagramDocument);

            ProcessParagraphUnit(paragraphUnit);
        }

        private void SetDocumentLanguageProperty(Diagram diagramDocument)
        {
            // The culture name, for example "de-DE", whose matching LCID 1031 is written by
            // SetDocumentLangId.
            diagramDocument.DocumentProps.Language = _writerContext.TargetLanguageCultureInfo.Name;
        }

        private void SetDocumentLangId(Diagram diagramDocument)
        {
            diagramDocument.DocLangID = _writerContext.TargetLanguageCultureInfo.LCID;
        }

        private void InitializeContexts(IParagraphUnit paragraphUnit, Diagram diagramDocument)
        {
            _writerContext.PrepareDiagram(diagramDocument);

            // Set the langid on the current document style sheets with the passed in langid
            SetLangIdForDocumentStyleSheets(diagramDocument);

            // Check to see if paragraph unit is for a master
            Master master = GetMaster(paragraphUnit, diagramDocument);

            // A master ID takes precedence. The page is looked up only when the unit has no master
            // ID or the master is not found. When neither is found, only the diagram and style
            // sheets are prepared.
            if (master != null)
            {
                InitializeMaster(paragraphUnit, master);

                // Sets the LangID for text collection belonging to shapes
                SetLangIdForCharacterPropertiesCollectionOf(master.Shapes);
            }
            else
            {
                Page page = GetPage(paragraphUnit, diagramDocument);

                if (page != null)
                {
                    InitializePage(paragraphUnit, page);

                    // Sets the LangID for text collection belonging to shapes
                    SetLangIdForCharacterPropertiesCollectionOf(page.Shapes);
                }
            }

            // This runs for every unit, even when no master, page or shape was resolved.
            _writerContext.InitializeHardLineBreaksFlags();
        }

        private void SetLangIdForDocumentStyleSheets(Diagram diagramDocument)
        {
            // Every character row of every style sheet gets the target LCID, whatever the hidden
            // or locked settings are.
            foreach (StyleSheet styleSheet in diagramDocument.StyleSheets)
            {
                foreach (Aspose.Diagram.Char character in styleSheet.Chars)
                {
                    character.LangID.Value = _writerContext.TargetLanguageCultureInfo.LCID;
                }
            }
        }

        private void SetLangIdForCharacterPropertiesCollectionOf(ShapeCollection shapesCollection)
        {
            // The method recurses into each shape's child shapes, so grouped shapes get the same
            // language handling at every depth.
            foreach (Shape shape in shapesCollection)
            {
                foreach (Aspose.Diagram.Char character in shape.Chars)
                {
                    // If content is active Source content hence assign SourceLanguage otherwise TargetLanguage
                    if (IsActive(shape))
                    {
                        // Shapes whose content the settings leave unprocessed keep the source
                        // language on their characters.
                        character.LangID.Value = _writerContext.SourceLanguageCultureInfo.LCID;
                        continue;
                    }

                    // RSETimeMarkSeparator doesnt have a LangID - Hard to find character. Note that atleast for this character the LangID is not set
                    // so while setting this one back to target its not required to do this.
                    if (character.LangID.Value != int.MinValue)
                    {
                        character.LangID.Value = _writerContext.TargetLanguageCultureInfo.LCID;
                    }
                }

                SetLangIdForCharacterPropertiesCollectionOf(shape.Shapes);
            }
        }

        /// <summary>
        /// This is true for a hidden shape while ProcessHiddenContent is off, or for a locked shape
        /// while ProcessLockedShapeContent is off; &amp;&amp; binds before ||. For example, a
        /// hidden, unlocked shape with ProcessHiddenContent on returns false.
        /// </summary>
        private bool IsActive(Shape shape)
        {
            return shape.IsHidden() && !_writerContext.Settings.ProcessHiddenContent || shape.IsLocked() && !_writerContext.Settings.ProcessLockedShapeContent;
        }

        private void InitializeMaster(IParagraphUnit paragraphUnit, Master master)
        {
            // The master is always prepared; shape text is prepared only when the unit's shape ID
            // resolves within it.
            _writerContext.PrepareMaster(master);

            Shape shape = GetShape(paragraphUnit, master);

            if (shape != null)
            {
                // IMPORTANT: Prepare master shape text as all danger lies here
                _writerContext.PrepareShapeText(shape);
            }
        }

        private void InitializePage(IParagraphUnit paragraphUnit, Page page)
        {
            // The page is always prepared; shape text is prepared only when the unit's shape ID
            // resolves on it.
            _writerContext.PreparePage(page);

            Shape shape = GetShape(paragraphUnit, page);

            if (shape != null)
            {
                // IMPORTANT: Prepare page shape text as all danger lies here
                _writerContext.PrepareShapeText(shape);
            }
        }

        /// <summary>
        /// A missing or empty page ID returns null. A non-numeric ID makes Int32.Parse throw a
        /// FormatException.
        /// </summary>
        private Page GetPage(IParagraphUnit paragraphUnit, Diagram diagramDocument)
        {
            string pageId = null;
            bool metaPropertyExists = paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.PageIdMetadataKey);

            if (metaPropertyExists)
            {
                pageId = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.PageIdMetadataKey);
            }

            if (string.IsNullOrEmpty(pageId))
            {
                return null;
            }

            return diagramDocument.Pages.GetPage(Int32.Parse(pageId, NumberStyles.Integer, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same rules as GetPage: a missing or empty master ID returns null, and a non-numeric one
        /// throws when parsed.
        /// </summary>
        private Master GetMaster(IParagraphUnit paragraphUnit, Diagram diagramDocument)
        {
            string masterId = null;
            bool metaPropertyExists = paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.MasterIdMetadataKey);

            if (metaPropertyExists)
            {
                masterId = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.MasterIdMetadataKey);
            }

            if (string.IsNullOrEmpty(masterId))
            {
                return null;
            }

            return diagramDocument.Masters.GetMaster(Int32.Parse(masterId, NumberStyles.Integer, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Without a shape ID there is nothing to prepare. With no parent IDs, only the page's
        /// top-level shapes are searched.
        /// </summary>
        private Shape GetShape(IParagraphUnit paragraphUnit, Page page)
        {
            string shapeId = null;
            bool metaPropertyExists = paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.ShapeIdMetadataKey);

            if (metaPropertyExists)
            {
                shapeId = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.ShapeIdMetadataKey);
            }

            if (string.IsNullOrEmpty(shapeId))
            {
                return null;
            }

            // A null or empty parent list means the shape sits directly in the page's shape
            // collection.
            string parentsIds = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.ParentShapesIdsMetadataKey);

            if (string.IsNullOrEmpty(parentsIds))
            {
                return page.Shapes.GetShapeById(shapeId);
            }

            return GetCurrentShape(page, parentsIds, shapeId);
        }

        private Shape GetShape(IParagraphUnit paragraphUnit, Master master)
        {
            string shapeId = null;
            bool metaPropertyExists = paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.ShapeIdMetadataKey);

            if (metaPropertyExists)
            {
                shapeId = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.ShapeIdMetadataKey);
            }

            if (string.IsNullOrEmpty(shapeId))
            {
                return null;
            }

            // Parents Shapes Ids contains all the shapeids. If present return the last shape
            string parentsIds = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.ParentShapesIdsMetadataKey);

            if (string.IsNullOrEmpty(parentsIds))
            {
                return master.Shapes.GetShapeById(shapeId);
            }

            return GetCurrentShape(master, parentsIds, shapeId);
        }

        /// <summary>
        /// Parent IDs are comma-separated and walked last to first, and each parent found replaces
        /// the search collection with its children. For "5,2", shape 2 is sought among the page's
        /// shapes, then shape 5 among 2's children, then shapeId among 5's children. A parent that
        /// is not found leaves the collection unchanged.
        /// </summary>
        private Shape GetCurrentShape(Page page, string parentsIdsString, string shapeId)
        {
            Shape currentShape = null;

            // Assign the Root Shapes Collection
            ShapeCollection shapesSearchCollection = page.Shapes;

            string[] parentIds = parentsIdsString.Split(",".ToCharArray());

            foreach (string parentId in parentIds.AsEnumerable().Reverse())
            {
                // Parent Shape or Child Shape?
                currentShape = shapesSearchCollection.GetShapeById(parentId);

                if (currentShape != null)
                {
                    // Set the Child Shape Collection for processing
                    shapesSearchCollection = currentShape.Shapes;
                }
            }

            // No parent shapes found
            if (currentShape == null)
            {
                // At this point the collection holds the children of the deepest parent found, or
                // the root shapes if none was found.
                return shapesSearchCollection.GetShapeById(shapeId);
            }

            // Here currentShape.Shapes is the same collection as shapesSearchCollection, because
            // the last parent looked up was found.
            return currentShape.Shapes.GetShapeById(shapeId);
        }

        /// <summary>
        /// Same descent as the page overload, starting from the master's top-level shapes.
        /// </summary>
        private Shape GetCurrentShape(Master master, string parentsIdsString, string shapeId)
        {
            Shape currentShape = null;

            // Assign the Root Shapes Collection
            ShapeCollection shapesSearchCollection = master.Shapes;

            string[] parentIds = parentsIdsString.Split(",".ToCharArray());

            foreach (string parentId in parentIds.AsEnumerable().Reverse())
            {
                // Parent Shape or Child Shape?
                currentShape = shapesSearchCollection.GetShapeById(parentId);

                if (currentShape != null)
                {
                    // Set the Child Shape Collection for processing
                    shapesSearchCollection = currentShape.Shapes;
                }
            }

            // No parent shapes found
            if (currentShape == null)
            {
                return shapesSearchCollection.GetShapeById(shapeId);
            }

            return currentShape.Shapes.GetShapeById(shapeId);
        }

        private void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            PublishParagraphUnit(paragraphUnit);
        }

        private void PublishParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // This class only announces the unit; the subscribers that receive ParagraphUnitFound
            // write its text using the context prepared above.
            _messageBus.Publish(new ParagraphUnitFound(paragraphUnit));
        }
    }
}
