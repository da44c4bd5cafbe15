using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization.CultureMetadataManager;
using DocumentItemFactory = Garletor.FileTypeSupport.Framework.Bilingual.DocumentItemFactory;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Core.Bcm.BcmConverters;

/// <summary>
/// Reads translation units from the content model: a unit a segment pair of a document's paragraph units
/// (structure paragraphs left out), or the unit of a fragment (see <see cref="TransUnitBcmMapping"/>).
/// </summary>
public class BcmToTransUnitConverter
{
    private readonly TransUnitConversionSettings _settings;
    private readonly ICultureMetadataManager _cultureMetadataManager;
    private readonly bool _validate;
    private DocumentItemFactory _itemFactory;

    /// <param name="validate">Whether a paragraph unit whose source and target segments do not pair up is an
    /// error; otherwise its unpaired segments are left out.</param>
    /// <summary>
    /// A converter of whole units (with their field values) that leaves out unpaired segments.
    /// </summary>
    public BcmToTransUnitConverter(ICultureMetadataManager cultureMetadataManager)
        : this(new TransUnitConversionSettings { ConversionType = TransUnitConversionType.TransUnit }, cultureMetadataManager)
    {
    }

    /// <summary>
    /// A converter that leaves out unpaired segments.
    /// </summary>
    public BcmToTransUnitConverter(TransUnitConversionSettings settings, ICultureMetadataManager cultureMetadataManager)
        : this(settings, cultureMetadataManager, false)
    {
    }

    public BcmToTransUnitConverter(TransUnitConversionSettings settings, ICultureMetadataManager cultureMetadataManager, bool validate)
    {
        _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        _cultureMetadataManager = cultureMetadataManager;
        _validate = validate;
    }

    public Task<TranslationUnit[]> ConvertToTranslationUnitsAsync(Document document)
    {
        if (document == null)
        {
            throw new ArgumentNullException(nameof(document));
        }

        CultureInfo sourceCulture = TransUnitBcmMapping.GetCulture(_cultureMetadataManager, document.SourceLanguageCode);
        CultureInfo targetCulture = TransUnitBcmMapping.GetCulture(_cultureMetadataManager, document.TargetLanguageCode);
        var units = new List<TranslationUnit>();
        foreach (File file in document.Files)
        {
            foreach (ParagraphUnit paragraphUnit in file.ParagraphUnits.Where(p => !p.IsStructure))
            {
                List<SegmentPair> pairs = paragraphUnit.SegmentPairs.ToList();
                if (_validate && pairs.Any(p => p.Source == null || p.Target == null))
                {
                    throw new InvalidOperationException("The segments of paragraph unit " + paragraphUnit.Id + " do not pair up.");
                }
                if (_settings.ConversionType == TransUnitConversionType.Target)
                {
                    // The unit's bilingual segment pair, its deleted content left out (see TransUnitConversionSettings.IncludeRevision).
                    var bilingual = ToBilingualApi.BcmBilingualMapping.ToBilingual(paragraphUnit, file.Skeleton, _itemFactory ??= new DocumentItemFactory(), true);
                    units.AddRange(bilingual.SegmentPairs.Select(pair => new TranslationUnit { DocumentSegmentPair = pair }));
                    continue;
                }
                foreach (SegmentPair pair in pairs.Where(p => p.Source != null))
                {
                    units.Add(TransUnitBcmMapping.ReadUnit(paragraphUnit, pair.Source, pair.Target, file.Skeleton, sourceCulture, targetCulture, _settings));
                }
            }
        }
        return Task.FromResult(units.ToArray());
    }

    public Task<TranslationUnit[]> ConvertToTranslationUnitsAsync(Fragment fragment)
    {
        if (fragment == null)
        {
            throw new ArgumentNullException(nameof(fragment));
        }
        if (fragment.SourceContent == null)
        {
            return Task.FromResult(new TranslationUnit[0]);
        }

        TranslationUnit tu = TransUnitBcmMapping.ReadUnit(fragment, fragment.SourceContent, fragment.TargetContent, fragment.Skeleton,
            TransUnitBcmMapping.GetCulture(_cultureMetadataManager, fragment.SourceLanguageCode),
            TransUnitBcmMapping.GetCulture(_cultureMetadataManager, fragment.TargetLanguageCode), _settings);
        return Task.FromResult(new[] { tu });
    }
}
