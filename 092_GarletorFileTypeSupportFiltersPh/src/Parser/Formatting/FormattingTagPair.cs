/*
 * Links a framework tag pair to a text portion style and paragraph. The style and paragraph can be
 * replaced later, but the tag pair cannot.
 */
using Aspose.PSD.FileFormats.Psd.Layers.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting
{
	internal class FormattingTagPair
	{
		public ITagPair TagPair { get; }

		public TextPortionStyle TextPortionStyle { get; set; }

		public ITextParagraph TextPortionParagraph { get; set; }

		public FormattingTagPair(ITagPair tagPair, TextPortionStyle textPortionStyle, ITextParagraph textPortionParagraph)
		{
			TagPair = tagPair;
			TextPortionStyle = textPortionStyle;
			TextPortionParagraph = textPortionParagraph;
		}
	}
}
