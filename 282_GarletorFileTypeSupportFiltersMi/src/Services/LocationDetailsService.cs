/*
 * Builds StartsAt and EndsAt location metadata from the positions of the entities currently held
 * in the shared parser context. The two context-info methods put the positions into a new
 * system-purpose context info, and the third writes them as default context metadata on a given
 * paragraph unit. The start comes from the first entity and the end from the last, each moved one
 * tag inward when two tags of the same kind sit together. For content controls, the start can
 * instead be the stored start-tag position. Only the plain context-info path checks the pair
 * before storing it.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class LocationDetailsService
    {
        #region Private members

        private readonly Func<IDocumentItemFactory> _documentItemFactory;
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly DocxParserContext _docxParserContext;

        #endregion

        #region Constructors

        public LocationDetailsService(Func<IDocumentItemFactory> documentItemFactory,
            ContentControlParserContext contentControlParserContext, DocxParserContext docxParserContext)
        {
            _documentItemFactory = documentItemFactory;
            _contentControlParserContext = contentControlParserContext;
            _docxParserContext = docxParserContext;
        }

        #endregion

        #region Methods

        #region Context Information

        public virtual IContextInfo CreateContextInfoWithLocationDetails()
        {
            var contextInfo = CreateContextInfo();

            var startAt = FirstEntityPosition();
            var endAt = LastEntityPosition();
            // The positions are parsed back to integers so the entities can be looked up. Metadata
            // is set only when the start is a start tag and the end is an end tag with the same
            // name; otherwise the context info is returned without it.
            if (AreEntityPositionsValid(int.Parse(startAt), int.Parse(endAt)))
            {
                contextInfo.SetMetaData("StartsAt", startAt);
                contextInfo.SetMetaData("EndsAt", endAt);
            }
            
            return contextInfo;
        }

        public virtual IContextInfo CreateContextInfoWithContentControlLocationDetails()
        {
            var contextInfo = CreateContextInfo();

            var startAt = FirstContentControlEntityPosition();
            var endAt = LastEntityPosition();
            // Unlike the plain variant, these values are stored without checking that the start
            // and end entities pair up.
            contextInfo.SetMetaData("StartsAt", startAt);
            contextInfo.SetMetaData("EndsAt", endAt);

            return contextInfo;
        }

        public virtual void AddStructureLocationDetailsMetaData(IParagraphUnit structureParagraphUnit)
        {
            var startAt = FirstEntityPosition();
            var endAt = LastEntityPosition();
            structureParagraphUnit.SetDefaultContextMetadata("StartsAt", startAt);
            structureParagraphUnit.SetDefaultContextMetadata("EndsAt", endAt);
        }

        private string FirstContentControlEntityPosition()
        {
            // While no main paragraph units have been counted for the content control, the
            // recorded start-tag position of the content control is used; after that, the start
            // falls back to the first entity.
            return IsFirstContentControlParagraph()
                ? Convert.ToString(_contentControlParserContext.SdtStartTagPosition)
                : FirstEntityPosition();
        }

        private IContextInfo CreateContextInfo()
        {
            var contextInfo =
                _documentItemFactory.Invoke()
                    .PropertiesFactory.CreateContextInfo("LocationDetails");
            contextInfo.Purpose = ContextPurpose.System;
            return contextInfo;
        }

        private string FirstEntityPosition()
        {
            // First and Last throw when the entity list is empty, so every caller needs at least
            // one entity in the context.
            var firstEntity = _docxParserContext.Entities.First();
            var nextEntity = NextEntity(firstEntity);
            // If the first entity is an end tag and the next tag entity is also an end tag, the
            // start moves to that next one; for example, end tags at 10 and 25 give StartsAt "25".
            firstEntity = DeterminateParagraphPositionLimit(EntityType.EndTag, firstEntity, nextEntity);
            return Convert.ToString(firstEntity.Position);
        }

        private bool IsFirstContentControlParagraph()
        {
            return _contentControlParserContext.NumberOfContentControlMainParagraphUnitsEqual(0);
        }

        private string LastEntityPosition()
        {
            var lastEntity = _docxParserContext.Entities.Last();
            var previousEntity = PreviousEntity(lastEntity);
            // This mirrors the start rule: a start tag preceded by another start tag yields the
            // earlier one, so start tags at 80 and 95 give EndsAt "80".
            lastEntity = DeterminateParagraphPositionLimit(EntityType.StartTag, lastEntity, previousEntity);

            return Convert.ToString(lastEntity.Position);
        }

        private Entity DeterminateParagraphPositionLimit(EntityType expectedType, Entity currentEntity,
            Entity checkEntity)
        {
            // The position moves only when both entities have the expected type; a null neighbour
            // or any type mismatch keeps the current entity.
            if (checkEntity != null && currentEntity.EntityType == expectedType &&
                currentEntity.EntityType == checkEntity.EntityType)
            {
                return checkEntity;
            }

            return currentEntity;
        }

        private Entity PreviousEntity(Entity current)
        {
            var currentEntityIndex = _docxParserContext.Entities.IndexOf(current);
            // Only start, end and empty tags count as neighbours, and entities of any other type
            // are skipped.
            return _docxParserContext.Entities.LastOrDefault(x =>
                    (_docxParserContext.Entities.IndexOf(x) < currentEntityIndex) &&
                    (x.EntityType == EntityType.StartTag || x.EntityType == EntityType.EndTag ||
                     x.EntityType == EntityType.EmptyTag));
        }

        private Entity NextEntity(Entity current)
        {
            var currentEntityIndex = _docxParserContext.Entities.IndexOf(current);
            // Uses the same filter as PreviousEntity but takes the nearest qualifying entity after
            // the current one.
            return _docxParserContext.Entities.FirstOrDefault(x =>
                    (currentEntityIndex < _docxParserContext.Entities.IndexOf(x)) &&
                    (x.EntityType == EntityType.StartTag || x.EntityType == EntityType.EndTag ||
                     x.EntityType == EntityType.EmptyTag));
        }

        private bool AreEntityPositionsValid(int startAt, int endAt)
        {
            // Each position resolves to the first entity found at it, and a position with no
            // entity makes the pair invalid.
            var startAtEntity = _docxParserContext.Entities.FirstOrDefault(x => x.Position.Equals(startAt));
            var endAtEntity = _docxParserContext.Entities.FirstOrDefault(x => x.Position.Equals(endAt));
            return endAtEntity != null && startAtEntity != null &&
                   startAtEntity.Name.Equals(endAtEntity.Name) &&
                   (startAtEntity.EntityType.Equals(EntityType.StartTag) &&
                    endAtEntity.EntityType.Equals(EntityType.EndTag));
        }
        #endregion

        #endregion
    }
}
