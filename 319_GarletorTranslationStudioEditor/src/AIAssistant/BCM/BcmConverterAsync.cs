/*
 * Wraps the BCM converters in three async calls that move content between the BCM document model
 * and translation units. ConvertToBilingualAsync turns a BCM document into an array of target
 * segments and leaves revisions out. The two reverse methods build BCM from translation units and
 * keep revisions. Each call creates its own converter, set for target content and using the global
 * culture metadata manager, so no converter state is shared between calls.
 */
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Core.Globalization.LanguageRegistry;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
    public class BcmConverterAsync : IBcmConverterAsync
    {
        public async Task<ISegment[]> ConvertToBilingualAsync(Document document)
        {
            var converter = new BcmToTransUnitConverter(
                new TransUnitConversionSettings
                {
                    ConversionType = TransUnitConversionType.Target,
                    IncludeRevision = false,
                },
                LanguageRegistryApi.Instance.CultureMetadataManager,
                true);

            var tus = await converter.ConvertToTranslationUnitsAsync(document);

            // Only the target side of each unit is returned, giving one segment per translation
            // unit produced by the converter.
            return tus.Select(tu => tu.DocumentSegmentPair.Target).ToArray();
        }

        public async Task<Fragment> ConvertToFragmentAsync(Garletor.LanguagePlatform.TranslationMemory.TranslationUnit tu)
        {
            var converter = new TransUnitToBcmConverter(
                new TransUnitConversionSettings
                {
                    ConversionType = TransUnitConversionType.Target,
                    IncludeRevision = true
                },
                LanguageRegistryApi.Instance.CultureMetadataManager);

            //if tu is something invalid for converter
            if (tu.DocumentSegmentPair == null)
            {
                // Returns null instead of converting when the unit has no segment pair, so callers
                // must handle a null fragment.
                return null;
            }

            return await converter.ConvertToFragmentAsync(new[] { tu });
        }

        public async Task<Document> ConvertToDocumentAsync(Garletor.LanguagePlatform.TranslationMemory.TranslationUnit[] tus)
        {
            //tus 0 element is something invalid for converter
            if (tus == null || tus.Length == 0 || tus[0].DocumentSegmentPair == null)
            {
                // A null or empty array, or a first unit without a segment pair, yields null; the
                // later units are passed to the converter as they are.
                return null;
            }

            var converter = new TransUnitToBcmConverter(
                new TransUnitConversionSettings
                {
                ConversionType = TransUnitConversionType.Target,
                IncludeRevision = true
                },
                LanguageRegistryApi.Instance.CultureMetadataManager);

            return await converter.ConvertToBcmDocumentAsync(tus);
        }
    }
}
