/*
 * Starts a new defined-name record for each definedName element and adds it to the shared
 * data-validation info with only its name attribute set. DefinedNameContentRoute later fills in
 * the sheet, ranges and cells on this last entry.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames
{
	internal class DefinedNameRoute : IRoute<Entity>
	{
		private readonly DataValidationParserInfo _dataValidationParserInfo;

		public DefinedNameRoute(ExcelParserContext context)
		{
			_dataValidationParserInfo = context.DataValidationInfo;
		}

		public bool CanHandle(Entity entity)
		{
			// Unlike DiagramShapeRoute, no end-tag check is made here.
			if (!entity.LocalNameIs("definedName"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var name = entity.GetAttributeValue("name");

			_dataValidationParserInfo.DefinedNames.Add(new DefinedName { Name = name });
		}
	}
}
