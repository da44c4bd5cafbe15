using System.Linq;
using System.Net.Mail;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Helpers
{
	/// <summary>
	/// Helpers for file names received in encoded form.
	/// </summary>
	public static class FileHelper
	{
		/// <summary>
		/// Each space-separated word is decoded through the attachment name parser. The words are
		/// then joined with no separator, so spaces are dropped, e.g. "a b" becomes "ab". Null
		/// input throws on Split.
		/// </summary>
		public static string DecodeQuotedPrintableCharacters(string input)
		{
			//this method splits the input in words, creates attachment based on word and will internally decode all characters in the word
			var words = input.Split(' ')
				.Select(s => Attachment.CreateAttachmentFromString("", s).Name);

			//join all words back into a single string and return the decoded attachment name
			return string.Join(string.Empty, words);
		}
	}
}
