/*
 * Holds one data validation rule read from a worksheet's dataValidation element and hands it to
 * sheet visitors through the grid. The entity constructor runs the prompt and error texts through
 * the text conversion service. It keeps the type, the operator and the raw sqref list, and derives
 * both the cell geometry and a single reference cell from sqref. While the rule is current, other
 * routes fill TextContent or LengthRestriction from its formula content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation
{
	internal class DataValidation : IGridElement, ISheetElement
	{
		/// <summary>
		/// The visitor chooses its data validation handling by overload, so the grid never needs
		/// the concrete type.
		/// </summary>
		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitDataValidation(this);
		}

		/// <summary>
		/// Only ToWriteContent, Type and Operator get non-null defaults here.
		/// </summary>
		public DataValidation()
		{
			ToWriteContent = new StringBuilder();
			Type = string.Empty;
			Operator = string.Empty;
		}

		/// <summary>
		/// ToWriteContent is not set by this constructor, so it stays null, unlike with the
		/// parameterless one.
		/// </summary>
		public DataValidation(Entity entity, XlsxTextConversionService conversionService)
		{
			var promptTitleAttribute = entity.GetAttributeValue(DataValidationConstants.PromptTitleAttribute);
			PromptTitle = conversionService.ConvertForward(promptTitleAttribute);

			var promptBodyAttribute = entity.GetAttributeValue(DataValidationConstants.PromptAttribute);
			// The encoded line break "_x000a_" becomes the character reference "&#xA;" before
			// conversion; the null-conditional keeps a missing prompt from throwing at this step.
			PromptBody = conversionService.ConvertForward(promptBodyAttribute?.Replace("_x000a_","&#xA;"));

			var errorTitleAttribute = entity.GetAttributeValue(DataValidationConstants.ErrorTitleAttribute);
			ErrorTitle = conversionService.ConvertForward(errorTitleAttribute);

			var errorAttribute = entity.GetAttributeValue(DataValidationConstants.ErrorAttribute);
			ErrorBody = conversionService.ConvertForward(errorAttribute);

			Type = entity.GetAttributeValue(DataValidationConstants.TypeAttribute);

			ReferenceAttributeValue = entity.GetAttributeValue(DataValidationConstants.ReferenceSequenceAttribute);

			// Both calls read sqref, and a null value makes Split or Contains throw, so the
			// element must carry sqref.
			ExtractTopLeftCellReference(entity);
			SetCellRanges(ReferenceAttributeValue);

			var @operator = entity.GetAttributeValue(DataValidationConstants.Operator);
			Operator = @operator;
		}

		/// <summary>
		/// Ex: "C2:E11 B2:B14" --> CellRanges
		/// Ex: "A1 B2 B9 C5" --> Cells
		/// </summary>
		private void SetCellRanges(string referenceAttributeValue)
		{
			// Exactly one of CellReferences or CellRanges is filled and the other stays null. With
			// no colon, the parts are single cells: "A1 B2" gives two CellReferences.
			var hasSemicolon = referenceAttributeValue.Contains(':');
			if (!hasSemicolon)
			{
				var cells = referenceAttributeValue.Split(' ');
				CellReferences = new List<CellReference>();
				foreach (var cell in cells)
				{
					var cellReference = CellReference.FromFullReference(cell);
					CellReferences.Add(cellReference);
				}
			}
			else if (referenceAttributeValue.Contains(' '))
			{
				// Each space-separated part is parsed, and parts that TryParse rejects are dropped
				// silently, so "C2:E11 B2:B14" yields two ranges.
				var cellRangesStrings = referenceAttributeValue.Split(' ');
				CellRanges = new List<CellRange>();
				foreach (var cellRangeString in cellRangesStrings)
				{
					if (CellRange.TryParse(cellRangeString, out var cellRange))
					{
						CellRanges.Add(cellRange);
					}
				}
			}
			else if (CellRange.TryParse(ReferenceAttributeValue, out var cellRange))
			{
				// A single range with no spaces, such as "C2:E11"; if it fails to parse,
				// CellRanges stays null.
				CellRanges = new List<CellRange> { cellRange };
			}
		}

		private void ExtractTopLeftCellReference(Entity entity)
		{
			var referenceAttributeValue = entity.GetAttributeValue(DataValidationConstants.ReferenceSequenceAttribute);
			var parts = referenceAttributeValue.Split(' ');

			HandleMultipleReferences(parts);
		}

		/// <summary>
		/// Each part contributes the text after its last colon, which is a range's second cell or a
		/// lone cell; for "C2:E11 B2:B14" the candidates are E11 and B14. The candidate that
		/// Compare ranks above the current pick replaces it, so on ties the earliest part is kept.
		/// </summary>
		private void HandleMultipleReferences(string[] parts)
		{
			var topLeftCellReference = CellReference.FromFullReference(parts[0].Split(':').Last());
			for (int partIndex = 1; partIndex < parts.Length; partIndex++)
			{
				var currentCellReference = CellReference.FromFullReference(parts[partIndex].Split(':').Last());
				if (currentCellReference.Compare(topLeftCellReference) > 0)
				{
					topLeftCellReference = currentCellReference;
				}
			}

			TopLeftCellReference = topLeftCellReference;
		}

		public bool IsInsideFormulaOne { get; set; }
		public string PromptTitle { get; set; }
		public string PromptBody { get; set; }
		public string ErrorTitle { get; set; }
		public string ErrorBody { get; set; }
		public string ReferenceAttributeValue { get; set; }
		public string SheetRelativePath { get; set; }
		public string Type { get; set; }
		public string Operator { get; set; }
		public CellReference TopLeftCellReference { get; set; }
		public List<CellRange> CellRanges { get; set; }
		public List<CellReference> CellReferences { get; set; }
		public string TextContent { get; set; }
		public string LengthRestriction { get; set; }
		public StringBuilder ToWriteContent { get; set; }
	}
}
