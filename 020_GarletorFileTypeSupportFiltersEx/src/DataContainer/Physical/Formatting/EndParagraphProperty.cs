/*
 * Holds end-of-paragraph formatting as a BaseFormatting subtype: language, alternate language,
 * size and three typefaces, all as strings. Each public property reads and writes its own private
 * field with no checking or conversion.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting
{
	internal class EndParagraphProperty : BaseFormatting
	{
		/// <summary>
		/// Every field starts as null until assigned, so readers must allow for an unset value.
		/// </summary>
		private string _endParagraphLang;
		private string _endParagraphAltLang;
		/// <summary>
		/// Size is kept as text exactly as assigned and is never parsed into a number here.
		/// </summary>
		private string _endParagraphSize;
		private string _endParagraphLatinTypeFace;
		private string _endParagraphComplexScriptTypeFace;
		private string _endParagraphEastAsianTypeFace;
		public string EndParagraphLang
		{
			get
			{
				return this._endParagraphLang;
			}
			set
			{
				this._endParagraphLang = value;
			}
		}
		/// <summary>
		/// Callers reach _endParagraphAltLang only through this exact casing, EndParagraphALtLang.
		/// </summary>
		public string EndParagraphALtLang
		{
			get
			{
				return this._endParagraphAltLang;
			}
			set
			{
				this._endParagraphAltLang = value;
			}
		}
		public string EndParagraphSize
		{
			get
			{
				return this._endParagraphSize;
			}
			set
			{
				this._endParagraphSize = value;
			}
		}
		/// <summary>
		/// The Latin, complex-script and East Asian typefaces are stored independently, so setting
		/// one leaves the other two unchanged.
		/// </summary>
		public string EndParagraphLatinTypeFace
		{
			get
			{
				return this._endParagraphLatinTypeFace;
			}
			set
			{
				this._endParagraphLatinTypeFace = value;
			}
		}
		public string EndParagraphComplexScriptTypeFace
		{
			get
			{
				return this._endParagraphComplexScriptTypeFace;
			}
			set
			{
				this._endParagraphComplexScriptTypeFace = value;
			}
		}
		public string EndParagraphEastAsianTypeFace
		{
			get
			{
				return this._endParagraphEastAsianTypeFace;
			}
			set
			{
				this._endParagraphEastAsianTypeFace = value;
			}
		}
	}
}
