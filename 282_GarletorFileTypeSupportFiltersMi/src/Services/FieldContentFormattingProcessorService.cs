/*
 * Rewrites the markup inside a field's content before it is written back. The string is parsed
 * into entities and unwanted ones are filtered out. Each outermost w:rPr block is replaced by
 * merged formatting from FormattingService, and w:t and w:instrText become their deleted forms
 * while the writer is inside a deleted revision. Filtering drops track change wrappers, all of
 * them when track changes are applied before opening, or otherwise, when the content holds a field
 * begin character, those whose closing tag follows. It also drops everything inside a skipped
 * w:del, _GoBack bookmarks, w:bidi elements, some w:lang elements and ignored or advanced font
 * entities. The filter runs lazily inside the foreach and keeps state, so entities are judged in
 * document order, and _deleteRunLevel and _lastSkippedTrackChangeEntity keep their values between
 * calls.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Text;
using System.Text.RegularExpressions;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    using FormattingConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.WordFormattingConstants;

	#region Using Directives
	using System;
    using System.Collections.Generic;
    using System.Linq;
    using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

    #endregion

    internal class FieldContentFormattingProcessorService
    {
        /// <summary>
        /// Ids of bookmarks named _GoBack seen in the current call, so a later entity carrying only
        /// the same w:id is dropped too.
        /// </summary>
        private readonly List<string> _goBackBookmarkIds = new List<string>();
        private readonly DocxWriterContext _docxWriterContext;
        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
        private readonly FormattingService _formattingService;
        /// <summary>
        /// Nesting depth of skipped w:del elements; while above zero every entity is dropped.
        /// </summary>
        private int _deleteRunLevel;
        /// <summary>
        /// Element names handled as track change wrappers.
        /// </summary>
        private readonly List<string> _trackChangesEntities = new List<string> { "w:ins", "w:moveTo", "w:moveFrom", "w:del" };
        /// <summary>
        /// Set once per call from the raw string before filtering begins.
        /// </summary>
        private bool _containsFieldCharacterBeginSection;
        /// <summary>
        /// Names of enclosing skipped track change start tags; _lastSkippedTrackChangeEntity holds
        /// the innermost one outside the stack.
        /// </summary>
        private readonly Stack<string> _skippedTrackChanges;
        private string _lastSkippedTrackChangeEntity;

        public FieldContentFormattingProcessorService(DocxWriterContext docxWriterContext, ParseStringToEntitiesService parseStringToEntitiesService, FormattingService formattingService)
        {
            _docxWriterContext = docxWriterContext;
            _parseStringToEntitiesService = parseStringToEntitiesService;
            _formattingService = formattingService;
            _skippedTrackChanges = new Stack<string>();
        }

        public virtual string ProcessContentFormatting(string value)
        {
            _goBackBookmarkIds.Clear();
            List<Entity> entities = _parseStringToEntitiesService.ParseStreamToEntities(value);
            StringBuilder result = new StringBuilder();
            List<string> runPropertiesTokensContent = new List<string>();
            bool isRunProperties = false;
            int runPropertiesCount = 0;
            // Must be set before the loop, because the lazy Where filter reads it for every
            // entity.
            _containsFieldCharacterBeginSection = ContainsFieldCharacterBeginSection(value);

            foreach (Entity entity in entities.Where(entity => !NeedToSkipThisEntity(entity, value)))
            {
                // Nested w:rPr blocks are flattened: the counter tracks depth, collected tokens
                // reset only at the outermost start, and the w:rPr tags themselves are never
                // appended.
                if (entity.Name.Equals("w:rPr") && entity.EntityType == EntityType.StartTag)
                {
                    runPropertiesCount++;
                    isRunProperties = true;
                    if (IsNotNestedRunProperty(runPropertiesCount))
                    {
                        runPropertiesTokensContent.Clear();
                    }
                }
                else if (entity.Name.Equals("w:rPr") && entity.EntityType == EntityType.EndTag)
                {
                    // Example: <w:rPr><w:b/></w:rPr> takes the count to 1 and back to 0, so the
                    // collected w:b content is merged and appended once.
                    runPropertiesCount--;
                    if (ExitedAllNestedRunProperties(runPropertiesCount))
                    {
                        isRunProperties = false;
                        string mergedFormatting = _formattingService.GetFormattingIfExist(false, runPropertiesTokensContent);
                        result.Append(mergedFormatting);
                    }
                }
                else if (isRunProperties)
                {
                    // Content between run property tags is collected rather than appended;
                    // entities already dropped by the filter never reach this list.
                    runPropertiesTokensContent.Add(entity.ToTagContent());
                }
                else
                {
                    // Inside a deleted revision the element is renamed, and its first tag token is
                    // replaced at the same index so the written tag matches the new Name.
                    if (entity.Name == "w:instrText" && _docxWriterContext.IsTextInsideDeletedRevision)
                    {
                        entity.Name = "w:delInstrText";
                        Token token = entity.Tokens.FirstOrDefault(t => t.Type == TokenType.TagToken);
                        int index = entity.Tokens.IndexOf(token);
                        entity.Tokens.RemoveAt(index);
                        entity.Tokens.Insert(index, new Token("w:delInstrText", TokenType.TagToken));
                    }

                    if (entity.Name == "w:t" && _docxWriterContext.IsTextInsideDeletedRevision)
                    {
                        entity.Name = "w:delText";
                        Token token = entity.Tokens.FirstOrDefault(t => t.Type == TokenType.TagToken);
                        int index = entity.Tokens.IndexOf(token);
                        entity.Tokens.RemoveAt(index);
                        entity.Tokens.Insert(index, new Token("w:delText", TokenType.TagToken));
                    }

                    result.Append(entity.ToTagContent());
                }
            }
            _skippedTrackChanges.Clear();
            return result.ToString();
        }

        private bool IsNotNestedRunProperty(int runPropertiesCount)
        {
            return runPropertiesCount == 1;
        }

        private bool ExitedAllNestedRunProperties(int runPropertiesCount)
        {
            return runPropertiesCount == 0;
        }

        /// <summary>
        /// Returns false when there is no w:bidi attribute; otherwise builds a Language from its
        /// value and asks LanguageCulture whether it is a bidi language.
        /// </summary>
        private bool IsLanguageEntityBidi(Entity entity)
        {
            Attribute attribute = entity.GetAttributeByName("w:bidi");
            if (attribute.IsEmpty())
            {
                return false;
            }

            Garletor.Core.Globalization.Language language = new Garletor.Core.Globalization.Language(attribute.Value);
            return LanguageCulture.IsLanguageOfType(language, LanguageType.Bidi);
        }

        private bool IsTrackChangeEntity(Entity entity)
        {
            return _trackChangesEntities.Contains(entity.Name);
        }

        /// <summary>
        /// End tags qualify only when they close the element of the last skipped start tag; start
        /// tags must also pass the regex check for a later closing tag of the same name.
        /// </summary>
        private bool IsTrackChangeThatCanBeSkipped(Entity entity, string value)
        {
            bool result = _containsFieldCharacterBeginSection && IsTrackChangeEntity(entity) && (entity.EntityType != EntityType.EndTag || _lastSkippedTrackChangeEntity == entity.Name);
            if (result && entity.EntityType == EntityType.StartTag)
            {
                // Allows spaces inside the closing tag, e.g. "< / w:ins >". The start tag text is
                // escaped, so regex characters in it are matched literally.
                string entityContentPattern = string.Format("{0}.*<( )*/( )*{1}( )*>", Regex.Escape(entity.ToTagContent()), Regex.Escape(entity.Name));
                // Because . does not match a newline by default, the start tag text and its
                // closing tag must lie on one line of value for this to succeed.
                result = Regex.IsMatch(value, entityContentPattern);
            }

            return result;
        }

        /// <summary>
        /// Checks run in order and the first hit decides; track change wrappers come first, so a
        /// w:del end tag can lower _deleteRunLevel before the inside-delete check would drop it.
        /// </summary>
        private bool NeedToSkipThisEntity(Entity entity, string value)
        {
            bool needToSkip = IsTrackChangeEntity(entity) && (_docxWriterContext.CommonSettings.ApplyTrackChangesBeforeOpening || IsTrackChangeThatCanBeSkipped(entity, value));
            if (needToSkip)
            {
                if (entity.Name == "w:del")
                {
                    ProcessDeletedRunLevel(entity);
                }

                ProcessTrackChangeEntity(entity);

                return true;
            }

            if (EntityIsInsideDeleteRun())
            {
                return true;
            }

            if (EntityIsGoBackBookmark(entity))
            {
                return true;
            }

            if (entity.Name == "w:lang")
            {
                // w:lang is dropped when the source language is bidi or its w:bidi attribute is
                // absent or not bidi; it is kept only for a non-bidi source with a bidi w:bidi
                // value.
                return _formattingService.IsSourceLangType(LanguageType.Bidi) || !IsLanguageEntityBidi(entity);
            }

            if (entity.Name == "w:bidi")
            {
                return true;
            }

            if (FormattingConstants.IgnoredFormattingEntities.Contains(entity.Name))
            {
                return true;
            }

            // Advanced font entities are dropped only when the setting asks for it.
            if (_docxWriterContext.CommonSettings.SkipAdvancedFontFormatting &&
                FormattingConstants.AdvancedFontEntities.Contains(entity.Name))
            {
                return true;
            }

            return false;
        }

        private bool EntityIsInsideDeleteRun()
        {
            return _deleteRunLevel > 0;
        }

        /// <summary>
        /// A tag with a w:id and w:name "_GoBack" in any case is dropped and its id remembered; a
        /// later tag with that w:id and no w:name is dropped too. Tags without w:id, or with
        /// another name, are kept.
        /// </summary>
        private bool EntityIsGoBackBookmark(Entity entity)
        {
            Attribute idAttribute = entity.GetAttributeByName("w:id");
            Attribute nameAttribute = entity.GetAttributeByName("w:name");

            if (idAttribute.IsEmpty())
            {
                return false;
            }

            string idValue = idAttribute.Value;
            if (nameAttribute.IsEmpty())
            {
                return _goBackBookmarkIds.Contains(idValue);
            }

            string nameValue = nameAttribute.Value;

            if (nameValue.Equals("_GoBack", StringComparison.InvariantCultureIgnoreCase))
            {
                _goBackBookmarkIds.Add(idValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only StartTag and EndTag change the level; any other entity type leaves it as it is.
        /// </summary>
        private void ProcessDeletedRunLevel(Entity entity)
        {
            switch (entity.EntityType)
            {
                case EntityType.StartTag:
                    _deleteRunLevel++;
                    break;

                case EntityType.EndTag:
                    _deleteRunLevel--;
                    break;
            }
        }

        /// <summary>
        /// Example: a skipped w:ins start sets the last name to w:ins; a nested w:del start pushes
        /// w:ins and sets w:del; the w:del end pops back to w:ins; the w:ins end finds the stack
        /// empty and sets an empty string.
        /// </summary>
        private void ProcessTrackChangeEntity(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                if (!string.IsNullOrWhiteSpace(_lastSkippedTrackChangeEntity))
                {
                    _skippedTrackChanges.Push(_lastSkippedTrackChangeEntity);
                }

                _lastSkippedTrackChangeEntity = entity.Name;
            }
            else if (entity.EntityType == EntityType.EndTag)
            {
                _lastSkippedTrackChangeEntity = _skippedTrackChanges.Count > 0 ? _skippedTrackChanges.Pop() : string.Empty;
            }
        }

        /// <summary>
        /// Matches w:fldCharType="begin" with optional spaces around the equals sign anywhere in
        /// the raw string.
        /// </summary>
        private bool ContainsFieldCharacterBeginSection(string value)
        {
            return Regex.IsMatch(value, "w:fldCharType[ ]*=[ ]*\"begin\"");
        }
    }
}
