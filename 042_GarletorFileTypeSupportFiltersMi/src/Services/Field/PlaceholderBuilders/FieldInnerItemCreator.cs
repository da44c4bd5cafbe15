using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    /// <summary>
    /// Turns the content read inside a field into a sub-paragraph of its own. In the markup kept
    /// for the field, the content is replaced by a "customfieldtag" entity that names the
    /// sub-paragraph, which the writer puts back in its place.
    /// </summary>
    internal abstract class FieldInnerItemCreator
    {
        public const string CustomFieldTagName = "customfieldtag";
        public const string ParagraphUnitIdAttribute = "paragraphUnitId";

        private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

        protected FieldInnerItemCreator(ParseStringToEntitiesService parseStringToEntitiesService)
        {
            _parseStringToEntitiesService = parseStringToEntitiesService;
        }

        /// <summary>
        /// The sub-paragraph created last; null before the first one.
        /// </summary>
        public IParagraphUnit CurrentSubParagraphUnit { get; protected set; }

        /// <summary>
        /// A new entity each time, standing for the current sub-paragraph in the field's markup.
        /// </summary>
        public Entity CustomInnerEntityForSubparagraphUnit =>
            _parseStringToEntitiesService.GetFirstEntity(string.Format("<{0} {1}=\"{2}\"/>", CustomFieldTagName, ParagraphUnitIdAttribute,
                CurrentSubParagraphUnit.Properties.ParagraphUnitId.Id));

        public abstract void CreateSubparagraphUnitForInnerTags(List<IAbstractMarkupData> markupData);

        /// <summary>
        /// Whether CreateSubparagraphUnitForInnerTags makes a sub-paragraph for the current field.
        /// </summary>
        public virtual bool WillCreateSubparagraphForFieldContent()
        {
            return true;
        }
    }
}
