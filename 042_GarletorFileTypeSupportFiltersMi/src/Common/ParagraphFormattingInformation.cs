using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	/// <summary>
	/// Class represents optimization values. It combines style-id and formatting for single paragraph  
	/// </summary>
	class ParagraphFormattingInformation
	{
		/// <summary>
		/// Style id and formatting are kept together so the formatting of a single paragraph can be
		/// reused.
		/// </summary>
		public IFormattingGroup Formatting { get; set; }
		public string StyleId { get; set; }
	}
}
