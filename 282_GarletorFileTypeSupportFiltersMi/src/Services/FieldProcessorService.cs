/*
 * Turns a Word field met during DOCX parsing into a single placeholder tag, working on the
 * container stack held by the DOCX parser context. A caller first enters a dummy tag pair as the
 * current container so the field's content collects inside it; a create method then reads the text
 * of the current container, clears it and puts one placeholder in its place, while the exit method
 * unwinds the stack back to the dummy and moves what it holds to its parent. Placeholder text and
 * metadata come from the "last parsed" values on the simple and complex field contexts, so those
 * must describe the current field before a create method runs. Extracted display text goes into a
 * separate subparagraph unit linked to the placeholder by its id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.InstructionTextProcessors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class FieldProcessorService
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly SimpleFieldParserProcessingContext _simpleFieldParserContext;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly SubParagraphUnitService _subparagraphUnitService;
        private readonly TrimStringToASpecificNumberOfCharactersService _trimStringService;
        private readonly EntityConversionService _entityConversionService;
        private readonly ExtractDisplayAndValueTextProcessor _extractDisplayTextProcessor;

        public FieldProcessorService(DocxParserProcessingContext docxParserContext, SimpleFieldParserProcessingContext simpleFieldParserContext, ComplexFieldParserProcessingContext complexFieldParserContext, GarletorFrameworkService garletorFrameworkService, SubParagraphUnitService subparagraphUnitService, TrimStringToASpecificNumberOfCharactersService trimStringService, EntityConversionService entityConversionService, ExtractDisplayAndValueTextProcessor extractDisplayTextProcessor)
        {
            _docxParserContext = docxParserContext;
            _simpleFieldParserContext = simpleFieldParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _subparagraphUnitService = subparagraphUnitService;
            _trimStringService = trimStringService;
            _entityConversionService = entityConversionService;
            _extractDisplayTextProcessor = extractDisplayTextProcessor;
        }

        /// <summary>
        /// Pushes a marker container onto the parser context stack; the exit methods below stop
        /// their upward walk when they reach it.
        /// </summary>
        public virtual void SetDummyTagPairAsCurrentContainer()
        {
            ITagPair dummyTagPair = CreateDummyTagPair();
            _docxParserContext.EnterCurrentContainer(dummyTagPair);
        }

        private ITagPair CreateDummyTagPair()
        {
            IStartTagProperties dummyStartTag = _garletorFrameworkService.CreateStartTag("<dummy>");
            IEndTagProperties dummyEndTag = _garletorFrameworkService.CreateEndTag("</dummy>");
            ITagPair dummyTagPair = _garletorFrameworkService.CreateTagPair(dummyStartTag, dummyEndTag);

            // The "DummyTagPairType" key is what the exit methods test to recognise this
            // container; only the presence of the key is checked, not its value.
            dummyTagPair.TagProperties.SetMetaData("DummyTagPairType", true.ToString());

            return dummyTagPair;
        }

        /// <summary>
        /// If inside a complex field and a complex field tag pair is found on the way up, that pair
        /// is exited too. Single-element content formatting wrappers are then dissolved, the stack
        /// is unwound to the dummy, the dummy is exited and its items are moved into the container
        /// that is now current. If no container is left after unwinding, nothing is moved.
        /// </summary>
        public virtual void ExitDummyTagPairContainerAndMoveAllContentsToParent(bool isInsideComplexFieldTagPair)
        {
            if (isInsideComplexFieldTagPair && ExitContainersUntilComplexFieldTagPairIsFound())
            {
                ExitCurrentContainer();
            }

            RemoveAllParentContentFormattings();
            ExitContainersUntilDummyTagPair();

            IAbstractMarkupDataContainer dummyContainer = _docxParserContext.CurrentContainer;
            if (dummyContainer == null)
            {
                return;
            }

            ExitCurrentContainer();
            dummyContainer.MoveAllItemsTo(_docxParserContext.CurrentContainer);
        }

        /// <summary>
        /// Recursive walk upward: false at a container that is not a tag pair, at an empty stack or
        /// at the dummy; true at a pair tagged "ComplexFieldTagPair", which stays current.
        /// Containers exited before a false result stay exited.
        /// </summary>
        public virtual bool ExitContainersUntilComplexFieldTagPairIsFound()
        {
            ITagPair currentTagPair = _docxParserContext.CurrentContainer as ITagPair;
            if (currentTagPair == null || _docxParserContext.ContainersCount == 0)
            {
                return false;
            }
            
            if (currentTagPair.TagProperties.MetaDataContainsKey("DummyTagPairType"))
            {
                return false;
            }

            if (currentTagPair.TagProperties.MetaDataContainsKey("ComplexFieldTagPair"))
            {
                return true;
            }

            ExitCurrentContainer();
            return ExitContainersUntilComplexFieldTagPairIsFound();
        }

        /// <summary>
        /// While the current container is a content formatting pair holding exactly one element,
        /// that pair is taken out of its parent, its items are moved into the parent and it is
        /// exited; the loop stops at the first container that does not match.
        /// </summary>
        private void RemoveAllParentContentFormattings()
        {
            while (CurrentContainerIsContentFormatting())
            {
                ITagPair currentContainer = _docxParserContext.CurrentContainer as ITagPair;
                MoveContentFormattingElementsToParentContainer(currentContainer);
                ExitCurrentContainer();
            }
        }

        private void MoveContentFormattingElementsToParentContainer(ITagPair currentContainer)
        {
            IAbstractMarkupDataContainer parent = currentContainer.Parent;
            currentContainer.RemoveFromParent();
            currentContainer.MoveAllItemsTo(parent);
        }

        private bool CurrentContainerIsContentFormatting()
        {
            ITagPair currentTagPair = _docxParserContext.CurrentContainer as ITagPair;
            // The count check means a formatting pair wrapping more than one element is left in
            // place.
            return currentTagPair != null && currentTagPair.TagProperties.MetaDataContainsKey("ContentFormattingTagPairTypeKey") 
                && _docxParserContext.CurrentContainerElementsCount == 1;
        }

        /// <summary>
        /// Ends with the dummy as the current container, or with an empty stack when no dummy is
        /// found; each container above the dummy is exited on the way.
        /// </summary>
        public virtual void ExitContainersUntilDummyTagPair()
        {
            TagPair currentTagPair = _docxParserContext.CurrentContainer as TagPair;
            if ((currentTagPair != null && currentTagPair.TagProperties.MetaDataContainsKey("DummyTagPairType"))
                || _docxParserContext.ContainersCount == 0)
            {
                return;
            }

            ExitCurrentContainer();
            ExitContainersUntilDummyTagPair();
        }

        protected void ExitCurrentContainer()
        {
            _docxParserContext.ExitCurrentContainer();
        }

        /// <summary>
        /// Uses the text of the current container as both the placeholder value and the
        /// subparagraph text, then replaces the container's content with the placeholder. True is
        /// passed as isSimpleField, so the simple field context supplies the metadata.
        /// </summary>
        public virtual void CreateFieldPlaceholderWithValueAndExtractDisplayText()
        {
            string allFieldText = _garletorFrameworkService.GetAllTextFromAParagraph(_docxParserContext.CurrentContainer);
            IPlaceholderTag fieldPlaceholder = CreatePlaceholderForFieldWithTextToExtract(true, allFieldText);
            AddFieldTextSubparagraph(allFieldText, fieldPlaceholder);
            AddFieldPlaceholderInCurrentContainer(fieldPlaceholder);
        }

        /// <summary>
        /// Same text gathering as above but without extraction: no subparagraph is made and the
        /// full metadata set is applied.
        /// </summary>
        public virtual void CreateFieldPlaceholder(bool isSimpleField)
        {
            string allFieldText = _garletorFrameworkService.GetAllTextFromAParagraph(_docxParserContext.CurrentContainer);
            IPlaceholderTag fieldPlaceholder = CreateFieldPlaceholderTag(isSimpleField, allFieldText);
            SetMetadataForPlaceholderField(isSimpleField, fieldPlaceholder);
            AddFieldPlaceholderInCurrentContainer(fieldPlaceholder);
        }

        /// <summary>
        /// Takes the last complex field instruction text rather than the container text; the
        /// processor splits it into a value part for the placeholder and a display part for the
        /// subparagraph, and the raw instruction is kept under "ExtractTextInstructionText". No
        /// subparagraph is added when the last complex field style is not translatable.
        /// </summary>
        public virtual void CreateFieldPlaceholderAndExtractDisplayText(bool isSimpleField)
        {
            string allFieldText = _complexFieldParserContext.LastFieldInstructionText;
            InstructionTextEntity displayTextEntity = _extractDisplayTextProcessor.ExtractDisplayTextFromInstructionText(allFieldText);

            IPlaceholderTag fieldPlaceholder = CreatePlaceholderForFieldWithTextToExtract(isSimpleField, displayTextEntity.ValueText);
            fieldPlaceholder.TagProperties.SetMetaData("ExtractTextInstructionText", allFieldText);

            if (!_complexFieldParserContext.IsLastComplexFieldStyleNotTranslatable)
            {
                AddFieldTextSubparagraph(displayTextEntity.DisplayText, fieldPlaceholder);
            }

            AddFieldPlaceholderInCurrentContainer(fieldPlaceholder);
        }

        private void AddFieldPlaceholderInCurrentContainer(IPlaceholderTag fieldPlaceholder)
        {
            // Clearing first drops the field's collected content, so the placeholder becomes the
            // only element in the current container.
            _docxParserContext.CurrentContainer.Clear();
            _docxParserContext.AddElementInCurrentContainer(fieldPlaceholder);
        }

        private void AddFieldTextSubparagraph(string displayText, IPlaceholderTag fieldPlaceholder)
        {
            // The subparagraph carries the placeholder's tag properties text, and its paragraph id
            // is stored on the placeholder under "ExtractTextFieldParagraphId" so the two can be
            // matched later.
            IParagraphUnit fieldSubparagraphUnit = _subparagraphUnitService.CreateTextSubParagraphUnit(displayText, "garletor:field", fieldPlaceholder.TagProperties.ToString());
            fieldSubparagraphUnit.SetDefaultContextMetadata("FieldParagraph", true.ToString());
            fieldPlaceholder.Properties.SetMetaData("ExtractTextFieldParagraphId", fieldSubparagraphUnit.Properties.ParagraphUnitId.Id);
            _docxParserContext.AddSubparagraphUnit(fieldSubparagraphUnit);
        }

        private IPlaceholderTag CreatePlaceholderForFieldWithTextToExtract(bool isSimpleField, string valueText)
        {
            // Entities are decoded before the value is trimmed, for example "a&amp;b" becomes
            // "a&b", so the trim works on the decoded characters.
            valueText = _entityConversionService.ForwardEntityConversion(valueText);
            IPlaceholderTag fieldPlaceholder = CreateFieldPlaceholderTag(isSimpleField, valueText);
            SetMetadataForPlaceholderFieldWithExtraction(isSimpleField, fieldPlaceholder);
            return fieldPlaceholder;
        }

        private IPlaceholderTag CreateFieldPlaceholderTag(bool isSimpleField, string fieldValue)
        {
            // The value passes through the trim service with 15 as its length argument before it
            // is used in the tag text or as display text.
            fieldValue = _trimStringService.ProcessString(fieldValue, 15);
            string fieldTypeDisplay = GetFieldTypeDisplay(isSimpleField);
            // An empty value or a TOC field gives a tag with only the name, such as <field
            // name=X/>; otherwise the value is added in quotes. DisplayText is set to the trimmed
            // value in both cases.
            IPlaceholderTag fieldPlaceholder = string.IsNullOrEmpty(fieldValue) || _complexFieldParserContext.LastParsedFieldTokenValue == "TOC"
                ? _garletorFrameworkService.CreatePlaceholder(string.Format("<field name={0}/>", fieldTypeDisplay))
                : _garletorFrameworkService.CreatePlaceholder(string.Format("<field name={0} value=\"{1}\"/>", fieldTypeDisplay, fieldValue));
            fieldPlaceholder.Properties.DisplayText = fieldValue;
            return fieldPlaceholder;
        }

        private string GetFieldTypeDisplay(bool isSimpleField)
        {
            // Simple fields use the last simple field type; complex fields use the last token
            // value, falling back to the type read from the instruction text when that token is
            // null.
            string fieldtype = isSimpleField ? _simpleFieldParserContext.LastParsedSimpleFieldType : _complexFieldParserContext.LastParsedFieldTokenValue ?? _complexFieldParserContext.GetFieldTypeFromInstructionText();

            // Returns the display name from the first dictionary that has the type as a key; when
            // none has it, an empty string is returned and the tag reads name= with nothing after
            // it.
            foreach (Dictionary<string, string> fieldDisplay in FieldConstants.PlaceholderFieldTypesDisplays.Where(fieldDisplay => fieldDisplay.ContainsKey(fieldtype)))
            {
                return fieldDisplay[fieldtype];
            }

            return string.Empty;
        }

        /// <summary>
        /// Simple fields get start tag metadata; complex fields get start and end section metadata,
        /// except TOC fields, which get their own end section and return early without field type
        /// metadata. All others then get the field type and, for types listed with two instruction
        /// tokens, the second token.
        /// </summary>
        private void SetMetadataForPlaceholderField(bool isSimpleField, IPlaceholderTag placeholder)
        {
            if (isSimpleField)
            {
                SetSimpleFieldStartTagMetadata(placeholder, "SimpleFieldStartTag");
            }
            else
            {
                if (_complexFieldParserContext.LastParsedFieldTokenValue == "TOC")
                {
                    SetMetadataForPlaceholderTocField(placeholder);
                    return;
                }

                SetComplexFieldStartSectionMetadata(placeholder, "ComplexFieldStartSection");
                SetComplexFieldEndSectionMetadata(placeholder, "ComplexFieldEndSection");
            }

            SetFieldTypeMetadata(placeholder, "FieldType", isSimpleField);
            SetSecondFieldTypeMetadata(placeholder, "FieldSecondInstructionToken", isSimpleField);
        }

        private void SetMetadataForPlaceholderTocField(IPlaceholderTag placeholder)
        {
            SetComplexFieldStartSectionMetadata(placeholder, "ComplexFieldStartSection");
            SetComplexFieldEndSectionMetadataForTocPlaceholder(placeholder);
        }

        private void SetComplexFieldEndSectionMetadataForTocPlaceholder(IPlaceholderTag placeholder)
        {
            // Without a processed separate part on the last field, no end section is stored for
            // the TOC placeholder.
            if (!_complexFieldParserContext.SeparateTypeWasProcessedOnLastField)
            {
                return;
            }

            // The end section is built as two w:r runs, a w:t run with the update warning resource
            // text followed by a run with an end fldChar, giving
            // "<w:r><w:t>warning</w:t></w:r><w:r><w:fldChar w:fldCharType="end"/></w:r>".
            string beginTag = string.Format("<{0}>", "w:r");
            string endTag = string.Format("</{0}>", "w:r");

            string fieldEndTag = string.Format("<w:fldChar w:fldCharType=\"{0}\"/>", "end");
            string entityTag = "<w:t>" + DocxStringResources.UpdateTOCFieldWarning + "</w:t>";
            
            string fieldEndPlaceholderContent = beginTag + fieldEndTag + endTag;
            string warningMessagePlaceholderContent = beginTag + entityTag + endTag;
            
            placeholder.Properties.SetMetaData("ComplexFieldEndSection", warningMessagePlaceholderContent + fieldEndPlaceholderContent);
        }

        /// <summary>
        /// With extraction, simple fields get start tag and field type metadata only; complex
        /// fields get their start section under "ExtractTextComplexFieldStartSection", a different
        /// key from the plain path, and no end section.
        /// </summary>
        private void SetMetadataForPlaceholderFieldWithExtraction(bool isSimpleField, IPlaceholderTag placeholder)
        {
            if (isSimpleField)
            {
                SetSimpleFieldStartTagMetadata(placeholder, "SimpleFieldStartTag");
                SetFieldTypeMetadata(placeholder, "FieldType", isSimpleField);
                return;
            }

            SetComplexFieldStartSectionMetadata(placeholder, "ExtractTextComplexFieldStartSection");
        }

        private void SetSimpleFieldStartTagMetadata(IPlaceholderTag placeholder, string simpleFieldStartTagKey)
        {
            string simpleFieldStartTagContent = _simpleFieldParserContext.LastFieldStartEntityContent;
            placeholder.Properties.SetMetaData(simpleFieldStartTagKey, simpleFieldStartTagContent);
            placeholder.Properties.SetMetaData("SimpleFieldContent", _simpleFieldParserContext.LastFieldValueContent);
            placeholder.Properties.SetMetaData("TagType", "Field");
        }

        private void SetFieldTypeMetadata(IPlaceholderTag placeholder, string fieldTypeKey, bool isSimpleField)
        {
            placeholder.Properties.SetMetaData(fieldTypeKey, GetFieldType(isSimpleField));
        }

        private void SetSecondFieldTypeMetadata(IPlaceholderTag placeholder, string secondFieldTypeKey, bool isSimpleField)
        {
            if (FieldConstants.FieldsWithTwoInstructionTokens.Contains(GetFieldType(isSimpleField)))
            {
                placeholder.Properties.SetMetaData(secondFieldTypeKey, (isSimpleField) ? _simpleFieldParserContext.LastParsedSecondFieldType : GetSecondFieldType(_complexFieldParserContext.LastFieldInstructionText));
            }
        }

        /// <summary>
        /// Splits on spaces with empty entries removed and returns the second token, so "REF bm1
        /// \h" gives "bm1"; input with one token or none gives an empty string.
        /// </summary>
        public string GetSecondFieldType(string instructionText)
        {            
            string[] instructionTextTokens = instructionText.Trim().Split(new [] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return instructionTextTokens.Length > 1 ? instructionTextTokens[1] : string.Empty;
        }

        private string GetFieldType(bool isSimpleField)
        {
            return isSimpleField ? _simpleFieldParserContext.LastParsedSimpleFieldType : _complexFieldParserContext.LastParsedFieldTokenValue;
        }

        private void SetComplexFieldStartSectionMetadata(IPlaceholderTag placeholder, string complexFieldStartSectionKey)
        {
            string complexFieldStartSectionContent = _complexFieldParserContext.LastFieldTypeContent;
            placeholder.Properties.SetMetaData(complexFieldStartSectionKey, complexFieldStartSectionContent);
            placeholder.Properties.SetMetaData("TagType", "Field");
        }

        private void SetComplexFieldEndSectionMetadata(IPlaceholderTag placeholder, string complexFieldEndSectionKey)
        {
            // The end section comes from the last field value content and is stored only when the
            // separate part of the last field was processed.
            if (!_complexFieldParserContext.SeparateTypeWasProcessedOnLastField)
            {
                return;
            }

            string complexFieldEndSectionContent = _complexFieldParserContext.LastFieldValueContent;
            placeholder.Properties.SetMetaData(complexFieldEndSectionKey, complexFieldEndSectionContent);
        }

        /// <summary>
        /// Removes and exits each empty content formatting tag pair on top of the stack; stops at
        /// the first container that is not such a pair, holds elements, or when the stack is empty.
        /// </summary>
        public virtual void CloseAndRemoveAnyEmptyOpenedContentFormattingTagPairs()
        {
            for (TagPair tagPair = _docxParserContext.CurrentContainer as TagPair;
                tagPair != null && _docxParserContext.ContainersCount != 0 && _docxParserContext.CurrentContainerElementsCount == 0 && tagPair.StartTagProperties.MetaDataContainsKey("ContentFormattingTagPairTypeKey");
                tagPair = _docxParserContext.CurrentContainer as TagPair)
            {
                tagPair.RemoveFromParent();
                _docxParserContext.ExitCurrentContainer();
            }
        }
    }
}
