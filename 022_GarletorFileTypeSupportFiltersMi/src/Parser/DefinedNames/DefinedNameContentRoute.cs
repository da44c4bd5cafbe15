/*
 * Fills in the most recently added defined name from its element's text content. The sheet name is
 * taken from the start of the reference text, and each comma-separated reference is parsed as
 * either a cell range or a single cell. Handle always works on the last entry, so DefinedNameRoute
 * must have added one first.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames
{
	internal class DefinedNameContentRoute : IRoute<Entity>
	{
		private readonly DataValidationParserInfo _dataValidationParserInfo;
		private readonly XlsxTextConversionService _conversionService;

		public DefinedNameContentRoute(ExcelParserContext context, XlsxTextConversionService conversionService)
		{
			_conversionService = conversionService;
			_dataValidationParserInfo = context.DataValidationInfo;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.EntityType != EntityType.Content)
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var lastName = _dataValidationParserInfo.DefinedNames.Last();

			lastName.SheetName = ExtractSheetName(entity.Value);

			// A dollar sign marks an absolute reference, so stripping them lets Sheet!$A$1:$B$2
			// parse as Sheet!A1:B2.
			var cleanString = entity.Value.Replace("$", "");
			var ranges = cleanString.Split(',');

			foreach (var range in ranges)
			{
				var parts = range.Split('!');
				// A piece without '!' has no sheet part, and the whole value stops being parsed,
				// keeping any entries already added.
				if (parts.Length == 1)
				{
					return;
				}

				var namePart = parts[1];
				CellRange cellRange;
				// Only pieces containing a colon are tried as ranges. Anything else, or a failed
				// range parse, falls back to a single-cell reference built from the full piece,
				// sheet included.
				if (namePart.Contains(':') && CellRange.TryParse(namePart, out cellRange))
				{
					lastName.Ranges.Add(cellRange);
				}
				else
				{
					CellReference cellReference;
					if (CellReference.TryFromFullCellReference(range, out cellReference))
					{
						lastName.Cells.Add(cellReference);
					}
					else return;
				}
			}
		}


		/// <summary>
		/// Works on the converted text. If it starts with a quote, every non-quote character is
		/// kept until a quote past index 1, so 'My Sheet'!A1 gives My Sheet. Otherwise characters
		/// are copied up to the first '!', so Data!A1 gives Data.
		/// </summary>
		private string ExtractSheetName(string tagContent)
		{
			var stringBuilder = new StringBuilder();

			var convertedTagContent = _conversionService.ConvertForward(tagContent);

			var hasDoubleQuotesInSheetName = convertedTagContent.StartsWith("'", StringComparison.Ordinal);
			for (var index = 0; index < convertedTagContent.Length; index++)
			{
				var character = convertedTagContent[index];

				if (hasDoubleQuotesInSheetName)
				{
					if (character != '\'')
					{
						stringBuilder.Append(character);
					}
					else
					{
						if (index > 1)
						{
							break;
						}
					}
				}
				else
				{
					if (character == '!')
					{
						break;
					}

					stringBuilder.Append(character);
				}
			}

			return stringBuilder.ToString();
		}
	}
}
