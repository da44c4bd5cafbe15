using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	/// <summary>
	/// Представляет объект форматирования текстового поля.
	/// </summary>
	public class TextVariableFormat
	{
		#region Data

		/// <summary>
		/// Value for TypeDescription property.
		/// </summary>
		internal const string CustomTextTypeDescription = "Custom Text";

		private string name;
		private string typeDescription;

		private string format;
		private string textBefore;
		private string textAfter;

		private bool hasVariable;

		// Словарь описаний типов
		private static readonly IDictionary<string, string> typeDescriptions = new Dictionary<string, string>()
		{
		    { "cntp", "Chapter Number" },
			{ "TVcd", "Creation Date" },
			{ "TVct", CustomTextTypeDescription },
			{ "TVfn", "File Name" },
			{ "TVtp", "Last Page Number" },
			{ "TVmd", "Modification Date" },
			{ "TVod", "Output Date" },
			{ "TVcS", "Running Header" },
			{ "TVpS", "Running Header" }
		};

		#endregion

		#region Properties

		/// <summary>
		/// Gets description of the text variable type.
		/// </summary>
		public string TypeDescription 
		{
			get { return this.typeDescription; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes new instance of TextVariableFormat class.
		/// </summary>
		/// <param name="tagContent">Tag content of the variable format object.</param>
		/// <param name="variableName">Name of the variable which is formated by this object.</param>
		/// <param name="variableType">Type of the variable which is formated by this object.</param>
		public TextVariableFormat(string tagContent, string variableName, string variableType)
		{
			// Names go through SepToUnderscore so the placeholder display text and context note
			// use the same form as other tags; the type description lookup may yield no entry for
			// an unlisted type code.
			name = variableName.SepToUnderscore();
			typeDescription = Helper.TryGetValue(typeDescriptions, variableType);

			// A tag that is already CDATA is a custom text variable: its whole content is kept in
			// textBefore, and textAfter and format stay unset.
			if (tagContent.StartsWith("<![CDATA[", StringComparison.Ordinal))
			{
				textBefore = tagContent;
				return;
			}

			//get settings
			textBefore = tagContent.AttributeValue("TVtb", true);
			textAfter = tagContent.AttributeValue("TVta", true);
			format = tagContent.AttributeValue("Mdft", true);
		}

		/// <summary>
		/// Initializes new instance of TextVariableFormat class.
		/// </summary>
		/// <param name="typeDescription">Description of the variable type.</param>
		public TextVariableFormat(string typeDescription)
		{
			this.typeDescription = typeDescription;
		}

		#endregion

		#region Methods

		#region Output methods

		/// <summary>
		/// Gets context info object for the text variable format.
		/// </summary>
		/// <param name="parser">IINXParser instance to create IContextInfo instance.</param>
		/// <returns></returns>
		public IContextInfo GetContextInfo(IInxParser parser)
		{
			IContextInfo csI = parser.PropertiesFactory.CreateContextInfo("text-variable-format");

			csI.Description = string.Format(CultureInfo.InvariantCulture,
				"The format of the '{0}' variable.", name.ReplaceSpecialSymbolsToText());
			csI.DisplayCode = "TVF";
			csI.DisplayName = "Text Variable Format";

			return csI;
		}

		/// <summary>
		/// Output the variable format. 
		/// Output current tag content will be output before and after the variable;
		/// placeholder for the variable will be output in between.
		/// </summary>
		/// <param name="parser">The Inx parser used to output the data.</param>
		public void Output(IInxParser parser)
		{
			// The CDATA check must come first, because custom text has no textAfter and no
			// placeholder; only its wrapped text is emitted.
			if (textBefore.StartsWith("<![CDATA[", StringComparison.Ordinal))
			{
				foreach (SimpleObject so in textBefore.GetCDataValue().ConvertVariableToText().ProcessInlineAids())
				{
					so.Output(parser);
				}
				return;
			}

			//write text before
			foreach (SimpleObject so in textBefore.ReplaceSpecialSymbolsToText().ConvertVariableToText()
				.ProcessInlineAids())
			{
				so.Output(parser);
			}

			//output placeholder
			string placeholder = GetPlaceholderTagContent();
			IPlaceholderTagProperties cpt = parser.PropertiesFactory.CreatePlaceholderTagProperties(placeholder);
			// Custom-text formats have no name from the second constructor, so the type
			// description is shown instead.
			cpt.DisplayText = name ?? typeDescription;
			cpt.SegmentationHint = SegmentationHint.IncludeWithText;

			// Output happens in order: text before, then the placeholder, then text after.
			// AddWriterPart depends on this order to split returned text around the placeholder.
			parser.Output.InlinePlaceholderTag(cpt, true, false);

			//write text after
			foreach (SimpleObject so in textAfter.ReplaceSpecialSymbolsToText().ConvertVariableToText()
				.ProcessInlineAids())
			{
				so.Output(parser);
			}
		}

		/// <summary>
		/// Builds the placeholder content, for example &lt;tv type="File Name" format="..."&gt;
		/// when a format is present, or &lt;tv type="Creation Date"&gt; without one.
		/// </summary>
		private string GetPlaceholderTagContent()
		{
			string contentBeginning = string.Format(
				CultureInfo.InvariantCulture, "{0} type=\"{1}\"", "<tv", typeDescription);
			if (!string.IsNullOrEmpty(format))
			{
				contentBeginning += string.Format(CultureInfo.InvariantCulture,
												  " format=\"{0}\"", format.SepToUnderscore());
			}

			return contentBeginning + ">";
		}

		#endregion

		#region Writer methods

		/// <summary>
		/// Add part of tag structure to the variable format object.
		/// </summary>
		/// <param name="part">Tag structure part to build the object.</param>
		public void AddWriterPart(WriterPart part)
		{
			// On the closing tag, a non-custom variable whose placeholder never arrived cannot be
			// rebuilt, so writing stops with an exception that names the expected placeholder.
			if (part.TagContent == "</text-variable>"
				&& typeDescription != CustomTextTypeDescription
				&& !hasVariable)
			{
				//miss placeholder
				string placeholder = GetPlaceholderTagContent();
				throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture,
					StringResources.MissingPlaceholder, placeholder));
			}

			// The placeholder switches the collection target: text seen before it goes to
			// textBefore, and text after it goes to textAfter.
			if (part.TagType == TagType.InLineTag
				&& part.TagContent.StartsWith("<tv", StringComparison.Ordinal))
			{
				//it is a variable!
				hasVariable = true;
				return;
			}

			if (part.TagID == FilterTagsEnum.CharStart
				&& part.TagContent.AttributeValue("name", false) == "End Nested Style Here")
			{
				part = new WriterPart(TagType.Text, '\u0003'.ToString());
			}

			//this is text, add
			if (part.TagType == TagType.Text)
			{
				string textContent = part.TagContent.ConvertTextToVariable();
				if (!this.hasVariable)
				{
					// Appending relies on textBefore starting empty for a writer object; parts
					// come in document order, so concatenation rebuilds the text.
					this.textBefore += textContent;
					return;
				}

				this.textAfter += textContent;
			}
		}

		/// <summary>
		/// Actually write the text variable to the writer.
		/// </summary>
		/// <param name="writer">Inx writer instance to output the text variable to.</param>
		public void WriteCustomTextVariable(IInxWriter writer)
		{
			writer.Write("<![CDATA[" + this.textBefore + "]]>");
		}

		/// <summary>
		/// Actually write the text variable to the writer.
		/// </summary>
		/// <param name="writer">Inx writer instance to output the text variable to.</param>
		/// <param name="sourceContent">
		/// Source text variable tag content - place to take attributes from.
		/// </param>
		public void WriteUpdatedVariable(IInxWriter writer, string sourceContent)
		{
			// Values are written with a "c_" prefix and null treated as empty, so a side with no
			// returned text is written as an empty value rather than failing.
			string result = sourceContent.ChangeAttributeValue("TVtb", "c_"
				+ ((textBefore ?? "").UnderscoreToSep().TextToXmlTags()));
			result = result.ChangeAttributeValue("TVta", "c_"
				+ ((textAfter ?? "").UnderscoreToSep()).TextToXmlTags());
			writer.Write(result);
		}

		#endregion

		#endregion
	}
}
