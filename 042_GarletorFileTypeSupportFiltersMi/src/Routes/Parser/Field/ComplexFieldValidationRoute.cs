/*
 * Checks every entity for the end of a header, footer or main document root. If the current
 * complex field still holds content at that point, it throws a file-format exception naming that
 * field.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
	using System.Collections.Generic;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Framework;
	using Resources;
	using Context.Field;

	internal class ComplexFieldValidationRoute : IRoute<Entity>
	{
		/// <summary>
		/// Closing any one of these elements counts as the end of the document part being parsed.
		/// </summary>
		private static readonly IList<string> DocumentRootElementNames = new List<string>
		{
			"w:hdr", "w:ftr", "w:document"
		};

		private readonly ComplexFieldParserContext _complexFieldParserContext;

		public ComplexFieldValidationRoute(ComplexFieldParserContext complexFieldParserContext)
		{
			_complexFieldParserContext = complexFieldParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			if (ReachedEndOfDocument(entity) && IsAnyComplexFieldOpen())
			{
				ThrowExceptionForInvalidFileFormat();
			}
		}

		private bool IsAnyComplexFieldOpen()
		{
			// A field counts as open whenever EntireContent holds at least one item. A field whose
			// content list has been emptied counts as closed.
			return _complexFieldParserContext.CurrentField.EntireContent.Count > 0;
		}

		private bool ReachedEndOfDocument(Entity entity)
		{
			// Only end tags match, so the start tag of w:document passes without a check.
			return entity.EntityType == EntityType.EndTag && DocumentRootElementNames.Contains(entity.Name);
		}

		private void ThrowExceptionForInvalidFileFormat()
		{
			string fieldName = _complexFieldParserContext.CurrentField.InstructionTextFeatures.FieldName;
			// The field name comes from the instruction text features of the field left open.
			string message = string.Format(StringResources.FieldNotClosedMessage, fieldName);
			throw new FileTypeSupportException(message);
		}
	}
}
