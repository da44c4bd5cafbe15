/*
 * Writes the inner markup of content controls back out by parsing it into entities and writing
 * them in order through a writer taken from a factory. Before an entity is written, a handler
 * picked by its tag name may change it in place. Titles are refilled from paragraph units.
 * Language, date format and calendar go through the language service, and list items go to the
 * list writer. Date pickers keep the markup up to the first run and from the last run, and put one
 * converted text element between them. Locked controls are copied without parsing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DateTime;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach
{
    internal class WriteInnerXmlService
    {
        private readonly DocxWriterContext _docxWriterContext;
		private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly ChangeLanguageService _changeLanguageService;
        private readonly ListContentControlWriterService _listContentControlWriterService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;
        private readonly ParseStringToEntitiesService _parseEntitiesService;
        private readonly DateTimeConvertorService _dateTimeConvertorService;
        /// <summary>
        /// The factory is called on every write, so each write goes to whatever writer it returns
        /// at that moment.
        /// </summary>
        private readonly Func<TextWriter> _writer;
        
        public WriteInnerXmlService(ContentControlWriterContext writerContext, 
            DocxWriterContext docxWriterContext,
			ListContentControlWriterService listContentControlWriterService, 
            ParagraphTextConversionService paragraphTextConversionService, 
            ChangeLanguageService changeLanguageService, 
            ParseStringToEntitiesService parseEntitiesService, DateTimeConvertorService dateTimeConvertorService, 
            Func<TextWriter> writerFactory)
        {
			_contentControlWriterContext = writerContext;
            _docxWriterContext = docxWriterContext;
            _changeLanguageService = changeLanguageService;
            _paragraphTextConversionService = paragraphTextConversionService;
            _parseEntitiesService = parseEntitiesService;
            _listContentControlWriterService = listContentControlWriterService;
            _dateTimeConvertorService = dateTimeConvertorService;
            _writer = writerFactory;
            // Builds the tag-name handler table that WriteEntity reads, so it has to run before
            // any write.
            InitializeWriteEntity();
        }
        
        public virtual void WriteInnerXml(string innerXml)
        {
            var entities = _parseEntitiesService.ParseStreamToEntities(innerXml);
            
            // Entities are written in parse order, so the output keeps the input's tag sequence
            // and differs only where a handler changed an entity.
            foreach (var entity in entities)
            {
                WriteEntity(entity);
                
            }
        }
        
        /// <summary>
        /// A locked control cannot be changed, so its markup is written as it was read, with no
        /// title, language or date updated.
        /// </summary>
        public virtual void WriteLockedInnerXml(string innerXml)
        {
            _writer().Write(innerXml);
        }

        public virtual void WriteDatePickerXml(string innerXml)
        {
            var entities = _parseEntitiesService.ParseStreamToEntities(innerXml);

            // Runs are matched by the exact name w:r, and when no run is found the whole markup
            // goes through the ordinary path instead.
            var firstRun = entities.FirstOrDefault(x => x.Name == "w:r");
            var lastRun = entities.LastOrDefault(x => x.Name == "w:r");

            if (firstRun == null || lastRun == null)
            { 
                WriteInnerXml(innerXml);
                return;
            }

            // The three steps must run in this order because each writes straight to the writer.
            // For example, with the first run at index 2 and the last at index 7, entities 0–2 are
            // written, the content entities among 2–6 are joined into the date, and entities 7
            // onward are written.
            WriteStartInnerXml(entities, firstRun);
            WriteDateInnerXml(entities, firstRun, lastRun);
            WriteEndInnerXml(entities, lastRun);
        }

        private void WriteStartInnerXml(List<Entity> entities, Entity firstRun)
        {
            for (var i = 0; i <= entities.IndexOf(firstRun); i++)
            {
                WriteEntity(entities[i]);
            }
        }

        private void WriteDateInnerXml(List<Entity> entities, Entity firstRun, Entity lastRun)
        {
            var allDateInnerText = string.Empty;
            // The range starts at the first run and stops before the last run. Only content
            // entities in it are collected, and none of the tags in this range are written.
            for (var i = entities.IndexOf(firstRun); i < entities.IndexOf(lastRun); i++)
            {
                var entity = entities[i];
                if (entity.EntityType == EntityType.Content)
                {
                    allDateInnerText += entity.ToTagContent();
                }
            }

            // For a right-to-left source language the first character of the joined text, where
            // there is one, is dropped before conversion.
            if (LanguageCulture.IsBidiLanguage(_docxWriterContext.SourceLanguage) && allDateInnerText.Length > 0)
            {
                allDateInnerText = allDateInnerText.Substring(1);
            }

            // The joined text of all content pieces is converted as one date string, so a date
            // split across several runs is handled as a whole.
            var targetText = _dateTimeConvertorService.ConvertDateTimeToTargetLanguage(allDateInnerText);
            // The converted text becomes a single new w:t element, placed between the first run
            // already written and the last run written next.
            _writer().Write("<w:t>{0}</w:t>", targetText);
        }

        private void WriteEndInnerXml(List<Entity> entities, Entity lastRun)
        {
            for (var i = entities.IndexOf(lastRun); i < entities.Count; i++)
            {
                WriteEntity(entities[i]);
            }
        }

        private void WriteEntity(Entity entity)
        {
            var tagName = entity.Name;
            // Keys are compared case-sensitively, and the entity is written below whether or not a
            // handler matched, so tags with no handler pass through unchanged.
            if (_writeEntityDictionary.ContainsKey(tagName))
            {
                _writeEntityDictionary[tagName](entity);
            }

            _writer().Write(entity.ToTagContent());
        }

        /// <summary>
        /// Maps a tag name to the action that rewrites that entity before it is written.
        /// </summary>
        private IDictionary<string, Action<Entity>> _writeEntityDictionary;

        private void InitializeWriteEntity()
        {
            _writeEntityDictionary = new Dictionary<string, Action<Entity>>
                                         {
                                             {"w:alias", WriteTitle},
                                             {"w:lid", WriteLanguage},
                                             {"w:calendar", WriteCalendar}, 
                                             {"w:dateFormat", WriteDateFormat},
                                             {"w:listItem", WriteListItem}
                                         };
        }

        private void WriteListItem(Entity entity)
        {
            _listContentControlWriterService.WriteListItem(entity);
        }

        private void WriteTitle(Entity entity)
        {
            // The paragraph attribute is the key of the paragraph unit holding the title text. If
            // no unit is found, the title is written as an empty string.
            var paragraphId = entity.GetAttributeValue("paragraph");
            var modifiedTitle = string.Empty;
            var paragraphUnit = _contentControlWriterContext.GetParagraphUnitById(paragraphId);
            if (paragraphUnit != null)
            {
                modifiedTitle = _paragraphTextConversionService.BackwardEntityConversionInAttributes(paragraphUnit);
            }

            // The key is removed so that it is not written into the output markup.
            entity.RemoveAttribute("paragraph");
            // The title ends up in w:val whether or not the attribute existed, with the existing
            // value overwritten.
            if (entity.HasAttribute("w:val"))
            {
                entity.SetAttribute("w:val", modifiedTitle);
            }
            else
            {
                entity.AddAttribute("w:val", modifiedTitle);
            }
        }

        /// <summary>
        /// Language, date format and calendar entities are each handed unchanged to the language
        /// service, which edits them in place before they are written.
        /// </summary>
        private void WriteLanguage(Entity entity)
        {
            _changeLanguageService.ChangeEntityLanguage(entity);
        }

        private void WriteDateFormat(Entity entity)
        {
            _changeLanguageService.ChangeEntityDateFormat(entity);
        }

        private void WriteCalendar(Entity entity)
        {
            _changeLanguageService.ChangeEntityCalendar(entity);
        }
    }
}
