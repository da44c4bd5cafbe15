using System.Linq;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html.Annotation
{
	public class ExcelAnnotationTranscoder : IAnnotationTranscoder
	{
		private const char ZeroWidthSpace = '\u200B';
		private const char ZeroWidthNonJoiner = '\u200C';

		private readonly CharacterSequenceTranscoder _coder;
		
		public ExcelAnnotationTranscoder()
		{
			// This is the only set of characters a segment id may use, hex digits plus the letters
			// in marker text such as "GARLETOR" and "-".
			var alphabet = new[]
									 {
										 'a', 'b', 'c', 'd', 'e', 'f',	// hex numbers
										 '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
										 'S', 'D', 'L', '/', '-', 'E',	'I', 'M', 'T', 'R' // special chars
									 }.ToArray();
			// Two invisible characters make up the encoded output, so markers never show in the
			// rendered preview.
			var charsUsedInPreview = new[] { ZeroWidthSpace, ZeroWidthNonJoiner };

			_coder = new CharacterSequenceTranscoder(alphabet, charsUsedInPreview);
		}

		public string Encode(string segmentId)
		{
			return _coder.Encode(segmentId);
		}

		public string Decode(string annotation)
		{
			return _coder.Decode(annotation);
		}
	}
}
