using System;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Core.Bcm.BcmConverters;

/// <summary>
/// Writes translation units in the content model: a document with a paragraph unit a unit, or a fragment
/// of one unit (see <see cref="TransUnitBcmMapping"/>).
/// </summary>
public class TransUnitToBcmConverter
{
    private readonly TransUnitConversionSettings _settings;
    private readonly ICultureMetadataManager _cultureMetadataManager;

    public TransUnitToBcmConverter(TransUnitConversionSettings settings, ICultureMetadataManager cultureMetadataManager)
    {
        _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        _cultureMetadataManager = cultureMetadataManager;
    }

    /// <summary>
    /// One file whose paragraph units are the units, in their order; the document's languages are those of
    /// the first unit.
    /// </summary>
    public Task<Document> ConvertToBcmDocumentAsync(TranslationUnit[] translationUnits)
    {
        if (translationUnits == null)
        {
            throw new ArgumentNullException(nameof(translationUnits));
        }

        var file = new File(Guid.NewGuid().ToString());
        bool bilingual = _settings.ConversionType == TransUnitConversionType.Target;
        for (int index = 0; index < translationUnits.Length; index++)
        {
            TranslationUnit tu = translationUnits[index];
            var source = new Paragraph();
            var target = new Paragraph();
            if (bilingual)
            {
                AddIfAny(source, ToBcm(tu.DocumentSegmentPair?.Source, file.Skeleton));
                AddIfAny(target, ToBcm(tu.DocumentSegmentPair?.Target, file.Skeleton));
            }
            else
            {
                source.Add(TransUnitBcmMapping.WriteSegment(tu.SourceSegment, file.Skeleton));
                target.Add(TransUnitBcmMapping.WriteTargetSegment(tu, file.Skeleton));
            }
            var paragraphUnit = new ParagraphUnit((index + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), source, target);
            TransUnitBcmMapping.WriteUnit(tu, paragraphUnit, _settings);
            file.ParagraphUnits.Add(paragraphUnit);
        }

        TranslationUnit first = translationUnits.FirstOrDefault();
        var document = bilingual
            ? new Document(null, first?.DocumentProperties?.SourceLanguage?.IsoAbbreviation, first?.DocumentProperties?.TargetLanguage?.IsoAbbreviation, new[] { file })
            : new Document(null, first?.SourceSegment?.CultureName, first?.TargetSegment?.CultureName, new[] { file });
        return Task.FromResult(document);
    }

    /// <summary>
    /// The units' content model document (<see cref="ConvertToBcmDocumentAsync"/>) as JSON.
    /// </summary>
    public async Task<string> ConvertToJsonAsync(TranslationUnit[] translationUnits)
    {
        var document = await ConvertToBcmDocumentAsync(translationUnits).ConfigureAwait(false);
        return document.SerializeToString();
    }

    /// <summary>
    /// The fragment of a unit; it is given as an array of one.
    /// </summary>
    public Task<Fragment> ConvertToFragmentAsync(TranslationUnit[] translationUnits)
    {
        if (translationUnits == null || translationUnits.Length != 1)
        {
            throw new ArgumentException("A fragment holds one translation unit.", nameof(translationUnits));
        }

        TranslationUnit tu = translationUnits[0];
        var skeleton = new FileSkeleton();
        if (_settings.ConversionType == TransUnitConversionType.Target)
        {
            var pairFragment = new Fragment
            {
                SourceLanguageCode = tu.DocumentProperties?.SourceLanguage?.IsoAbbreviation,
                TargetLanguageCode = tu.DocumentProperties?.TargetLanguage?.IsoAbbreviation,
                Skeleton = skeleton,
                SourceContent = ToBcm(tu.DocumentSegmentPair?.Source, skeleton),
                TargetContent = ToBcm(tu.DocumentSegmentPair?.Target, skeleton),
            };
            // Each segment stands in a paragraph of its own, as in a document, where readers of the fragment find it.
            AddIfAny(new Paragraph(), pairFragment.SourceContent);
            AddIfAny(new Paragraph(), pairFragment.TargetContent);
            TransUnitBcmMapping.WriteUnit(tu, pairFragment, _settings);
            return Task.FromResult(pairFragment);
        }
        var fragment = new Fragment
        {
            SourceLanguageCode = tu.SourceSegment?.CultureName,
            TargetLanguageCode = tu.TargetSegment?.CultureName,
            Skeleton = skeleton,
            SourceContent = TransUnitBcmMapping.WriteSegment(tu.SourceSegment, skeleton),
            TargetContent = TransUnitBcmMapping.WriteTargetSegment(tu, skeleton),
        };
        // Each segment stands in a paragraph of its own, as in a document, where readers of the fragment find it.
        new Paragraph().Add(fragment.SourceContent);
        new Paragraph().Add(fragment.TargetContent);
        TransUnitBcmMapping.WriteUnit(tu, fragment, _settings);
        return Task.FromResult(fragment);
    }

    /// <summary>
    /// A bilingual segment of a unit's segment pair as the content model's, with its tracked changes where the settings
    /// include revisions; null for none.
    /// </summary>
    private Segment ToBcm(FileTypeSupport.Framework.BilingualApi.ISegment segment, FileSkeleton skeleton)
    {
        return segment == null ? null : ToBilingualApi.BcmBilingualMapping.ToBcm(segment, skeleton, _settings.IncludeRevision);
    }

    private static void AddIfAny(Paragraph paragraph, Segment segment)
    {
        if (segment != null)
        {
            paragraph.Add(segment);
        }
    }
}
