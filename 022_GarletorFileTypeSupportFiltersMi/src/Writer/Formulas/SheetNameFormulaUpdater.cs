/*
 * Rewrites sheet names inside formula text from their original to their translated form, using the
 * name map from SheetNamesWriterContext. It handles two kinds of occurrence: a sheet prefix on a
 * reference, such as Sheet1!A1, and the quoted argument of _xlfn.SHEET("..."). TryUpdate tries the
 * reference form first. It falls back to the SHEET form only when no reference changed, so one
 * call never rewrites both kinds.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas
{
	internal class SheetNameFormulaUpdater : IFormulaPartUpdater
	{
		private const char ReferenceSeparator = '!';
		private const string Quote = "'";
		private const string SheetNameFormulaMatchPatternFormat = @"_xlfn.SHEET\(""{0}""\)";
		private readonly SheetNamesWriterContext _sheetNamesWriterContext;

		public SheetNameFormulaUpdater(SheetNamesWriterContext sheetNamesWriterContext)
		{
			_sheetNamesWriterContext = sheetNamesWriterContext;
		}

		public bool TryUpdate(string formula, out string updatedFormula)
		{
			return TryUpdateReferenceWithSheetNameFormula(formula, out updatedFormula)
				|| TryUpdateSheetFormula(formula, out updatedFormula);
		}

		#region Reference prefix update

		public bool TryUpdateReferenceWithSheetNameFormula(string formula, out string updatedFormula)
		{
			// Quotes in the original name are doubled before matching so an escaped name like 'It''s'
			// is found; the replacement doubles them in the translated name too.
			updatedFormula = formula;
			var isUpdated = false;
			// Each substitution runs on the output of the previous one, in the order the context
			// returns the names.
			foreach (var nameSubstitute in _sheetNamesWriterContext.GetOriginalToTranslatedNames())
			{
				var originalName = nameSubstitute.Key;
				var translatedName = nameSubstitute.Value;
				// The unquoted pattern is tried before the quoted one. The break means only the
				// first form that matches is replaced for a given name.
				foreach (var regexPatternGenerator in RegexPatternGenerators())
				{
					// For the original name Sheet1, the unquoted pattern is
					// (?<=[+-]|[(])Sheet1!|^Sheet1! and the quoted one uses 'Sheet1'! in the same
					// places.
					var regexPattern = regexPatternGenerator(Regex.Escape(originalName.Replace(Quote, Quote + Quote)));
					if (Regex.IsMatch(updatedFormula, regexPattern))
					{
						// The translated name is always written quoted, with its inner quotes
						// doubled, whatever form the original had. For example, SUM(Data!A1) with
						// the translation Tom's becomes SUM('Tom''s'!A1).
						var translatedSheetNameForFormula = BuildSheetNameForFormula(translatedName);
						var replacePattern = EscapeReplacePattern(translatedSheetNameForFormula + ReferenceSeparator);
						updatedFormula = Regex.Replace(updatedFormula, regexPattern, replacePattern);
						isUpdated = true;
						break;
					}
				}
			}

			return isUpdated;
		}

		private static IEnumerable<Func<string, string>> RegexPatternGenerators()
		{
			yield return BuildRegexPatternForSheetName;
			yield return sheetName => BuildRegexPatternForSheetName(QuotedSheetName(sheetName));
		}

		private static string BuildRegexPatternForSheetName(string sheetName)
		{
			// A prefix matches only at the start of the formula or directly after +, - or (. A
			// name preceded by any other character, such as a comma or a space, is not matched.
			return "(?<=[+-]|[(])" + sheetName + ReferenceSeparator + "|^" + sheetName + ReferenceSeparator;
		}

		private static string QuotedSheetName(string translatedSheetName)
		{
			return Quote + translatedSheetName + Quote;
		}

		private static string BuildSheetNameForFormula(string sheetName)
		{
			sheetName = sheetName.Replace(Quote, Quote + Quote);
			return QuotedSheetName(sheetName);
		}

		#endregion

		#region Sheet formula update

		public bool TryUpdateSheetFormula(string formula, out string updatedFormula)
		{
			updatedFormula = formula;
			var isUpdated = false;
			foreach (var nameSubstitute in _sheetNamesWriterContext.GetOriginalToTranslatedNames())
			{
				var originalName = nameSubstitute.Key;
				// Unlike the reference form, quotes in the name are not doubled before matching,
				// and the translated name is inserted unchanged.
				var regexEscapedOriginalName = Regex.Escape(originalName);
				var translatedName = nameSubstitute.Value;
				var regexPattern = string.Format(SheetNameFormulaMatchPatternFormat, regexEscapedOriginalName);
				if (Regex.IsMatch(updatedFormula, regexPattern))
				{
					var replacePattern = EscapeReplacePattern("_xlfn.SHEET(\"" + translatedName + "\")");
					updatedFormula = Regex.Replace(
						updatedFormula,
						regexPattern,
						replacePattern);

					isUpdated = true;
				}
			}

			return isUpdated;
		}

		private static string EscapeReplacePattern(string pattern)
		{
			// Regex.Replace treats $ in replacement text as a group reference. Doubling it keeps
			// it literal, so a translated name like Cost$ comes out as Cost$.
			return pattern.Replace("$", "$$");
		}

		#endregion
	}
}
