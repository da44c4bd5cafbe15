/*
 * Wraps a translation origin as a TQE data source. Values are its metadata looked up by key, and
 * the previous source wraps OriginBeforeAdaptation, which gives TqeReader a chain to walk. A null
 * origin gives null data and no previous source.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Common.TQE
{
    public class TranslationOriginTqeDataSource : ITqeDataSource
    {
        private readonly ITranslationOrigin _translationOrigin;

        public TranslationOriginTqeDataSource(ITranslationOrigin translationOrigin)
        {
            _translationOrigin = translationOrigin;
        }

        public string GetData(string id)
        {
            return _translationOrigin?.GetMetaData(id);
        }

        public ITqeDataSource GetPrevious()
        {
            return _translationOrigin?.OriginBeforeAdaptation != null
                ? new TranslationOriginTqeDataSource(_translationOrigin.OriginBeforeAdaptation)
                : null;
        }
    }
}
