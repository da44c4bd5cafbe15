/*
 * Publishes whole paragraph units and, separately, translated JSON tokens as sub-content.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal interface IJsonWriterPublisher
    {
        void PublishParagraphUnit(IParagraphUnit paragraphUnit);

        void PublishSubContent(TranslatedJsonToken translatedJsonToken);
    }
}
