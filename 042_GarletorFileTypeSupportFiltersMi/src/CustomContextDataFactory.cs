/*
 * Builds ContextData records, each made of a name, a code, a description and a color, for the
 * kinds of Word content the filter labels. Each public method picks a fixed set of resource
 * strings from ContextInformationResources, DrawingMLResources or CommonStrings and hands them to
 * the private CreateContextData, which is the one place a ContextData is constructed. Methods that
 * take an illustration, diagram or shape value pass a resource template and that value to
 * ContextInformationHelper.FormatDescription, so their description varies per call while name and
 * code stay fixed. The class keeps no state, each call returns a new object, and calls can be made
 * in any order.
 */
using System.Drawing;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;

using Resources = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word
{
	/// <summary>
	/// Stateless helper: every public method here ends in CreateContextData, so changing how
	/// ContextData is built only needs that one method touched.
	/// </summary>
	internal static class CustomContextDataFactory
	{
		public static ContextData CreateSubtitleContextData()
		{
			// Color.Empty is the System.Drawing empty value (IsEmpty is true), so plain entries
			// like this one carry no display color, unlike the Silver ones further down.
			return CreateContextData(
				ContextInformationResources.SubtitleContextInformationName,
				ContextInformationResources.SubtitleContextInformationCode,
				ContextInformationResources.SubtitleContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateHyperlinkContextData()
		{
			return CreateContextData(
				ContextInformationResources.HyperlinkContextInformationName,
				ContextInformationResources.HyperlinkContextInformationCode,
				ContextInformationResources.HyperlinkContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateNumberingContextData()
		{
			return CreateContextData(
				ContextInformationResources.NumberingContextInformationName,
				ContextInformationResources.NumberingContextInformationCode,
				ContextInformationResources.NumberingContextInformationDescription,
				Color.Empty);
		}

		/// <summary>
		/// Uses the ContentControlParagraph keys rather than a ContextInformation-suffixed set, so
		/// the resource names differ from the pattern of the neighbouring methods.
		/// </summary>
		public static ContextData CreateContentControlContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlParagraphName,
				ContextInformationResources.ContentControlParagraphCode,
				ContextInformationResources.ContentControlParagraphDescription,
				Color.Empty);
		}

		public static ContextData CreateTransPlaceholderContentControlContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlTranslatablePlaceholderName,
				ContextInformationResources.ContentControlTranslatablePlaceholderCode,
				ContextInformationResources.ContentControlTranslatablePlaceholderDescription,
				Color.Empty);
		}

		public static ContextData CreateContentControlDefaultTextContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlDefaultTextName,
				ContextInformationResources.ContentControlDefaultTextCode,
				ContextInformationResources.ContentControlDefaultTextDescription,
				Color.Empty);
		}

		public static ContextData CreateContentControlListItemContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlListItemContextInformationName,
				ContextInformationResources.ContentControlListItemContextInformationCode,
				ContextInformationResources.ContentControlListItemContexInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateContentControlListItemValueContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlListItemValueContextInformationName,
				ContextInformationResources.ContentControlListItemValueContextInformationCode,
				ContextInformationResources.ContentControlListItemValueContexInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateContentControlTitleContextData()
		{
			return CreateContextData(
				ContextInformationResources.ContentControlTitleContextInformationName,
				ContextInformationResources.ContentControlTitleContextInformationCode,
				ContextInformationResources.ContentControlTitleContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateTableCaptionContextData()
		{
			return CreateContextData(
				ContextInformationResources.TableCaptionContextInformationName,
				ContextInformationResources.TableCaptionContextInformationCode,
				ContextInformationResources.TableCaptionContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateTableDescriptionContextData()
		{
			return CreateContextData(
				ContextInformationResources.TableDescriptionContextInformationName,
				ContextInformationResources.TableDescriptionContextInformationCode,
				ContextInformationResources.TableDescriptionContextInformationDescription,
				Color.Empty);
		}

		/// <summary>
		/// Unlike the other DrawingMLResources methods below, this one uses the paragraph name and
		/// code and keeps Color.Empty; only the description changes with diagramName.
		/// </summary>
		public static ContextData CreateDiagramContextData(string diagramName)
		{
			string description = ContextInformationHelper.FormatDescription(DrawingMLResources.ParagraphContextInformationDescription, diagramName);
			return CreateContextData(
				DrawingMLResources.ParagraphContextInformationName,
				DrawingMLResources.ParagraphContextInformationCode,
				description,
				Color.Empty);
		}

		/// <summary>
		/// Name, code and color are fixed; the description is the diagram title template formatted
		/// with illustrationName, so two calls with different names differ only in description.
		/// </summary>
		public static ContextData CreateDiagramTitleContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramContextInformationTitle, illustrationName);
			return CreateContextData(
				DrawingMLResources.AlternativeContextInformationTitleName,
				DrawingMLResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Shares AlternativeTextContextInformationCode with the title variant, so a diagram's
		/// title and description records differ by name and description but not by code.
		/// </summary>
		public static ContextData CreateDiagramDescriptionContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramContextInformationDescription, illustrationName);
			return CreateContextData(
				DrawingMLResources.AlternativeContextInformationDescriptionName,
				DrawingMLResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Produces the same name, code and color as CreateDiagramTitleContextData; for the same
		/// illustrationName "X" the two results differ only in the template that FormatDescription
		/// receives, diagram-point versus diagram.
		/// </summary>
		public static ContextData CreateDiagramPointTitleContextData(string illustrationName)
		{
			string desctiption = ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramPointContextInformationTitle, illustrationName);
			return CreateContextData(
				DrawingMLResources.AlternativeContextInformationTitleName,
				DrawingMLResources.AlternativeTextContextInformationCode,
				desctiption,
				Color.Silver);
		}

		/// <summary>
		/// Pairs with CreateDiagramPointTitleContextData the way the diagram description pairs with
		/// the diagram title: same code, description-specific name, point-specific template.
		/// </summary>
		public static ContextData CreateDiagramPointDescriptionContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramPointContextInformationDescription, illustrationName);
			return CreateContextData(
				DrawingMLResources.AlternativeContextInformationDescriptionName,
				DrawingMLResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Chart entries draw from CommonStrings, take no parameter and keep Color.Empty, so every
		/// chart title record is identical in content.
		/// </summary>
		public static ContextData CreateChartTitleContextData()
		{
			return CreateContextData(
				CommonStrings.ChartTitleContextInformationName,
				CommonStrings.ChartTitleContextInformationCode,
				CommonStrings.ChartTitleContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateChartAxisTitleContextData()
		{
			return CreateContextData(
				CommonStrings.ChartAxisTitleContextInformationName,
				CommonStrings.ChartAxisTitleContextInformationCode,
				CommonStrings.ChartAxisTitleContextInformationDescription,
				Color.Empty);
		}

		/// <summary>
		/// The picture, group and default-illustration title methods share one name key and one
		/// code; only the description template differs by kind of illustration, and all three use
		/// Silver.
		/// </summary>
		public static ContextData CreatePictureAlternativeTitleContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeImageTitleContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeTitleContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Same name, code and color as the picture title; the group title template is the only
		/// difference.
		/// </summary>
		public static ContextData CreateGroupAlternativeTitleContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeGroupTitleContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeTitleContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// The default-illustration variant takes the TextBox title template, so any illustration
		/// that is neither picture nor group gets the text-box wording.
		/// </summary>
		public static ContextData CreateDefaultIllustrationAlternativeTitleContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeTextBoxTitleContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeTitleContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Description counterpart of the picture title: it uses the description name key but the
		/// same AlternativeTextContextInformationCode, so title and description records for one
		/// picture share a code.
		/// </summary>
		public static ContextData CreatePictureAlternativeDescriptionContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeImageDescriptionContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeDescriptionContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Group description: same name and code as the other description methods, with the group
		/// template.
		/// </summary>
		public static ContextData CreateGroupAlternativeDescriptionContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeGroupDescriptionContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeDescriptionContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Like the default title, this uses the TextBox description template for the fallback
		/// case.
		/// </summary>
		public static ContextData CreateDefaultIllustrationAlternativeDescriptionContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeTextBoxDescriptionContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeDescriptionContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Uses the alternative-text name key rather than the title or description one, so text-box
		/// text gets a third name under the same code.
		/// </summary>
		public static ContextData CreateAlternativeTextBoxTextContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeTextBoxTextContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeTextContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// The only parameterless method that uses Color.Silver; every other method without an
		/// illustration argument uses Color.Empty.
		/// </summary>
		public static ContextData CreateEquationContextData()
		{
			return CreateContextData(
				ContextInformationResources.EquationContextInformationName,
				ContextInformationResources.EquationContextInformationCode,
				ContextInformationResources.EquationContextInformationDescription,
				Color.Silver);
		}

		/// <summary>
		/// Group counterpart of CreateAlternativeTextBoxTextContextData: same name, code and color,
		/// with the group text template.
		/// </summary>
		public static ContextData CreateAlternativeGroupTextContextData(string illustrationName)
		{
			string description = ContextInformationHelper.FormatDescription(
				ContextInformationResources.AlternativeGroupTextContextInformationDescription,
				illustrationName);
			return CreateContextData(
				ContextInformationResources.AlternativeTextContextInformationName,
				ContextInformationResources.AlternativeTextContextInformationCode,
				description,
				Color.Silver);
		}

		/// <summary>
		/// Here the template is supplied by the caller in description instead of coming from a
		/// resource, and shapeId is the value formatted into it; the argument order to
		/// FormatDescription matches the other calls, template first.
		/// </summary>
		public static ContextData CreateSignatureLineContextData(string shapeId, string description)
		{
			return CreateContextData(
				ContextInformationResources.SignatureLineContextInformationName,
				ContextInformationResources.SignatureLineContextInformationCode,
				ContextInformationHelper.FormatDescription(description, shapeId),
				Color.Silver);
		}

		/// <summary>
		/// The four form-field methods follow the plain pattern: fixed resources, no parameter,
		/// Color.Empty.
		/// </summary>
		public static ContextData CreateFormFieldHelpTextContextData()
		{
			return CreateContextData(
				ContextInformationResources.FormFieldHelpKeyContextInformationName,
				ContextInformationResources.FormFieldHelpKeyContextInformationCode,
				ContextInformationResources.FormFieldHelpKeyContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateFormFieldStatusBarTextContextData()
		{
			return CreateContextData(
				ContextInformationResources.FormFieldStatusBarTextContextInformationName,
				ContextInformationResources.FormFieldStatusBarTextContextInformationCode,
				ContextInformationResources.FormFieldStatusBarTextContextInformationDescription,
				Color.Empty);
		}

		public static ContextData CreateDropDownFormFieldListEntryContextData()
		{
			return CreateContextData(
				ContextInformationResources.DropDownFormFieldItemContextInformationName,
				ContextInformationResources.DropDownFormFieldItemContextInformationCode,
				ContextInformationResources.DropDownFormFieldItemContextInformationDescription,
				Color.Empty);
		}

		/// <summary>
		/// Text form fields get their own name, code and description keys, separate from the
		/// help-text and status-bar entries above.
		/// </summary>
		public static ContextData CreateTextFormFieldContextData()
		{
			return CreateContextData(
				ContextInformationResources.TextFormFieldContextInformationName,
				ContextInformationResources.TextFormFieldContextInformationCode,
				ContextInformationResources.TextFormFieldContextInformationDescription,
				Color.Empty);
		}

		/// <summary>
		/// Single construction point for every record. Name, code and description are all strings,
		/// so a swapped argument in any caller still compiles; keep the order name, code,
		/// description, color when adding a method.
		/// </summary>
		private static ContextData CreateContextData(string name, string code, string description, Color color)
		{
			return new ContextData(name, code, description, color);
		}
	}
}
