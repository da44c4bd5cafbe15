/*
 * At each end-of-paragraph tag, the current field inner content service inserts the content it has
 * extracted.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using DispatchConfiguration.Field;
	using Extensions;

	internal class ComplexFieldExtractedContentRoute : IRoute<Entity>
	{
		private readonly FieldInnerContentServiceFactory _fieldInnerContentServiceFactory;

		public ComplexFieldExtractedContentRoute(FieldInnerContentServiceFactory fieldInnerContentServiceFactory)
		{
			_fieldInnerContentServiceFactory = fieldInnerContentServiceFactory;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.IsEndOfParagraphTag();
		}

		public void Handle(Entity entity)
		{
			// The predicate chooses the insertion point: the extracted content goes in before the
			// entity that is an end-of-paragraph tag.
			_fieldInnerContentServiceFactory.Current.InsertExtractedContentBefore(x => x.IsEndOfParagraphTag());
		}
	}
}
