/*
 * Declares the callbacks a preview writer implements, one per markup event: start and end of
 * input, start and end of paragraph units and segments, plus text, placeholder, start, end and
 * structure tags, most of them receiving a properties object.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Bilingual.WsXliff
{
    public interface IInternalPreviewWriter
    {
        #region IAbstractMarkupEventHandler interface methods
        void ParagraphUnitStart(IParagraphUnitProperties properties);
        void ParagraphUnitEnd();
        void SegmentStart(ISegmentPairProperties properties);
        void SegmentEnd();
        void Text(ITextProperties textInfo);
        void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo); 
        void InlineStartTag(IStartTagProperties tagInfo);
        void InlineEndTag(IEndTagProperties tagInfo);
		void StructureTag(IStructureTagProperties tagInfo);
		void StartOfInput();
		void EndOfInput();
        #endregion
    }
}
