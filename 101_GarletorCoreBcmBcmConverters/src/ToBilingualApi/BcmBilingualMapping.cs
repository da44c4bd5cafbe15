/*
 * Converts paragraph units between the content model and the bilingual API, in both directions.
 * Toward the bilingual API, ToBilingual first builds one segment pair properties object per
 * segment number. AddChildren then walks the model tree recursively, resolving each tag from the
 * skeleton's definitions and attaching each segment to the shared properties of its number.
 * ReplaceTarget reuses the properties the bilingual source segments already carry and updates them
 * in place. Toward the model, ToBcm and its AddChildren overload walk the bilingual tree and
 * register each tag's definition in the skeleton through GetOrAdd, so the skeleton is changed as a
 * side effect. Translation origins map both ways, with creator and modifier names and dates
 * carried under four fixed metadata keys.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using BcmSegment = Garletor.Core.Bcm.BcmModel.Segment;
using BcmTranslationOrigin = Garletor.Core.Bcm.BcmModel.TranslationOrigin;

namespace Garletor.Core.Bcm.BcmConverters.ToBilingualApi;

/// <summary>
/// How the content model's paragraphs are the bilingual content's and back: text is text, a tag pair and a
/// placeholder are the tag of their definition in the file's skeleton (its content, display text and text
/// equivalent), a segment is the segment of its number with its confirmation level, lock and origin, locked content
/// is locked content. Comments, revisions and other annotations give what they hold (deleted content is left out);
/// structure tags stay in the skeleton.
/// </summary>
internal static class BcmBilingualMapping
{
    #region Content model to bilingual content

    /// <summary>
    /// The paragraph unit of the content model's unit, its id kept. The segment pair properties of a segment number are
    /// shared by the source and the target segment, as the bilingual content wants them; the target's confirmation
    /// level and origin win.
    /// </summary>
    internal static IParagraphUnit ToBilingual(ParagraphUnit unit, FileSkeleton skeleton, IDocumentItemFactory factory, bool includeTarget)
    {
        // Structure wins over a manual lock: a unit that is both structure and locked gets
        // Structure only; a locked unit that isn't structure gets Manual, and any other unit gets
        // Unlocked.
        var flags = unit.IsStructure ? LockTypeFlags.Structure : unit.IsLocked ? LockTypeFlags.Manual : LockTypeFlags.Unlocked;
        IParagraphUnit paragraphUnit = factory.CreateParagraphUnit(flags);
        if (!string.IsNullOrEmpty(unit.Id))
        {
            // Without an id, the paragraph unit keeps whatever id the factory gave it.
            paragraphUnit.Properties.ParagraphUnitId = new ParagraphUnitId(unit.Id);
        }

        // Keyed by segment number, with a null number mapped to the empty string, so all
        // unnumbered segments share one properties object.
        var pairProperties = new Dictionary<string, ISegmentPairProperties>();
        IEnumerable<BcmSegment> targets = includeTarget && unit.Target != null ? unit.Target.AllSubItems.OfType<BcmSegment>() : Enumerable.Empty<BcmSegment>();
        // Target segments are enumerated before source segments, and only the first segment met
        // for a number creates its properties. If source segment "3" is unconfirmed and target
        // segment "3" is translated, the pair takes the target's level, lock and origin. Without
        // includeTarget, the source's values are used.
        foreach (BcmSegment segment in targets.Concat(unit.Source?.AllSubItems.OfType<BcmSegment>() ?? Enumerable.Empty<BcmSegment>()))
        {
            string number = segment.SegmentNumber ?? string.Empty;
            if (!pairProperties.ContainsKey(number))
            {
                pairProperties[number] = CreatePairProperties(segment, factory);
            }
        }

        if (unit.Source != null)
        {
            // Source and target are filled from the same dictionary, so the source and target
            // segment of one number share one properties object, which is how the bilingual API
            // links a pair.
            AddChildren(unit.Source, paragraphUnit.Source, skeleton, factory, pairProperties);
        }
        // With no target, or when it isn't asked for, the paragraph unit's target is left as the
        // factory created it.
        if (includeTarget && unit.Target != null)
        {
            AddChildren(unit.Target, paragraphUnit.Target, skeleton, factory, pairProperties);
        }
        return paragraphUnit;
    }

    /// <summary>
    /// Puts the content model unit's target in place of the bilingual paragraph unit's: its segments take the pair
    /// properties of the source segments of their numbers, with the confirmation level, lock and origin the content
    /// model gives them.
    /// </summary>
    internal static void ReplaceTarget(ParagraphUnit unit, FileSkeleton skeleton, IParagraphUnit paragraphUnit, IDocumentItemFactory factory)
    {
        var pairProperties = new Dictionary<string, ISegmentPairProperties>();
        // Source segments without properties are skipped. Their numbers get fresh properties below
        // only if the target has a segment of that number.
        foreach (ISegment segment in paragraphUnit.Source.AllSubItems.OfType<ISegment>().Where(s => s.Properties != null))
        {
            // Keyed like ToBilingual's dictionary, with a null id mapped to the empty string. A
            // later source segment with the same id replaces the earlier entry.
            pairProperties[segment.Properties.Id.Id ?? string.Empty] = segment.Properties;
        }
        foreach (BcmSegment segment in unit.Target?.AllSubItems.OfType<BcmSegment>() ?? Enumerable.Empty<BcmSegment>())
        {
            string number = segment.SegmentNumber ?? string.Empty;
            // A target segment whose number no source segment has gets new properties of its own,
            // which no source segment shares.
            if (!pairProperties.TryGetValue(number, out ISegmentPairProperties properties))
            {
                pairProperties[number] = CreatePairProperties(segment, factory);
                continue;
            }
            // The existing properties are changed in place, so the source segment of the same
            // number sees the new confirmation level and lock as well. The origin is replaced only
            // when the model gives one; otherwise the old origin stays.
            properties.ConfirmationLevel = segment.ConfirmationLevel;
            properties.IsLocked = segment.IsLocked;
            if (segment.TranslationOrigin != null)
            {
                properties.TranslationOrigin = ToBilingual(segment.TranslationOrigin, factory);
            }
        }

        // Cleared before refilling so the old target content is not kept alongside the new.
        paragraphUnit.Target.Clear();
        if (unit.Target != null)
        {
            AddChildren(unit.Target, paragraphUnit.Target, skeleton, factory, pairProperties);
        }
    }

    private static ISegmentPairProperties CreatePairProperties(BcmSegment segment, IDocumentItemFactory factory)
    {
        ISegmentPairProperties properties = factory.CreateSegmentPairProperties();
        properties.Id = new SegmentId(segment.SegmentNumber ?? string.Empty);
        properties.ConfirmationLevel = segment.ConfirmationLevel;
        properties.IsLocked = segment.IsLocked;
        if (segment.TranslationOrigin != null)
        {
            properties.TranslationOrigin = ToBilingual(segment.TranslationOrigin, factory);
        }
        return properties;
    }

    private static ITranslationOrigin ToBilingual(BcmTranslationOrigin origin, IDocumentItemFactory factory)
    {
        ITranslationOrigin result = factory.CreateTranslationOrigin();
        result.OriginType = origin.OriginType;
        result.OriginSystem = origin.OriginSystem;
        // Clamped into the byte range: 120 stays 120, -5 becomes 0 and 300 becomes 255.
        result.MatchPercent = (byte)System.Math.Max(0, System.Math.Min(255, origin.MatchPercent));
        result.OriginalTranslationHash = origin.OriginalTranslationHash;
        result.IsStructureContextMatch = origin.IsStructureContextMatch;
        // Mapped by numeric value, so the two enums only correspond while their members keep the
        // same numbers.
        result.TextContextMatchLevel = (FileTypeSupport.Framework.NativeApi.TextContextMatchLevel)(int)origin.TextContextMatchLevel;
        if (origin.OriginBeforeAdaptation != null)
        {
            // Recursive, so a chain of origins before adaptation is converted to any depth.
            result.OriginBeforeAdaptation = ToBilingual(origin.OriginBeforeAdaptation, factory);
        }
        // Generic metadata is copied first, so the four named keys written after it overwrite any
        // entries of the same name.
        foreach (KeyValuePair<string, string> entry in origin.Metadata)
        {
            result.SetMetaData(entry.Key, entry.Value);
        }
        // Names are written only when non-empty. Dates are written in the round-trip "o" format,
        // which ParseDate reads back with their kind kept.
        SetIfAny(result, CreatedByKey, origin.CreatedBy);
        SetIfAny(result, ModifiedByKey, origin.ModifiedBy);
        if (origin.CreatedOn.HasValue)
        {
            result.SetMetaData(CreatedOnKey, origin.CreatedOn.Value.ToString("o", CultureInfo.InvariantCulture));
        }
        if (origin.ModifiedOn.HasValue)
        {
            result.SetMetaData(ModifiedOnKey, origin.ModifiedOn.Value.ToString("o", CultureInfo.InvariantCulture));
        }
        return result;
    }

    /// <summary>The names under which the bilingual content keeps who made and changed a translation, and when.</summary>
    internal const string CreatedByKey = "created_by";
    internal const string ModifiedByKey = "modified_by";
    internal const string CreatedOnKey = "created_on";
    internal const string ModifiedOnKey = "modified_on";

    private static void SetIfAny(IMetaDataContainer container, string key, string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            container.SetMetaData(key, value);
        }
    }

    /// <summary>
    /// Adds the model items to the bilingual target in document order, recursing into segments, tag
    /// pairs and locked content. Any other container is unwrapped, with its children added directly
    /// to the current target.
    /// </summary>
    private static void AddChildren(MarkupDataContainer source, IAbstractMarkupDataContainer target, FileSkeleton skeleton,
        IDocumentItemFactory factory, Dictionary<string, ISegmentPairProperties> pairProperties)
    {
        foreach (MarkupData item in source)
        {
            switch (item)
            {
                case TextMarkup text:
                    // Empty text runs are dropped rather than added as empty text items.
                    if (!string.IsNullOrEmpty(text.Text))
                    {
                        target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text.Text)));
                    }
                    break;
                case BcmSegment segment:
                {
                    // Every segment reached here has an entry, because both callers register each
                    // segment number of the content they pass in before walking it. A number that
                    // was never registered would make this lookup throw KeyNotFoundException.
                    ISegment bilingualSegment = factory.CreateSegment(pairProperties[segment.SegmentNumber ?? string.Empty]);
                    AddChildren(segment, bilingualSegment, skeleton, factory, pairProperties);
                    target.Add(bilingualSegment);
                    break;
                }
                case TagPair pair:
                {
                    // A missing skeleton or an unknown definition id yields empty tag content and
                    // null display text rather than an error.
                    TagPairDefinition definition = skeleton?.TagPairDefinitions.GetById(pair.TagPairDefinitionId);
                    IStartTagProperties start = factory.PropertiesFactory.CreateStartTagProperties(definition?.StartTagContent ?? string.Empty);
                    start.DisplayText = definition?.StartTagDisplayText;
                    start.CanHide = definition?.CanHide ?? false;
                    // The tag id is the pair's id, else its tag number, else empty. The end tag
                    // reuses the start tag's id and CanHide.
                    start.TagId = new TagId(pair.Id ?? pair.TagNumber ?? string.Empty);
                    IEndTagProperties end = factory.PropertiesFactory.CreateEndTagProperties(definition?.EndTagContent ?? string.Empty);
                    end.DisplayText = definition?.EndTagDisplayText;
                    end.CanHide = start.CanHide;
                    end.TagId = start.TagId;
                    ITagPair tagPair = factory.CreateTagPair(start, end);
                    AddChildren(pair, tagPair, skeleton, factory, pairProperties);
                    target.Add(tagPair);
                    break;
                }
                case PlaceholderTag placeholder:
                {
                    PlaceholderTagDefinition definition = skeleton?.PlaceholderTagDefinitions.GetById(placeholder.PlaceholderTagDefinitionId);
                    IPlaceholderTagProperties properties = factory.PropertiesFactory.CreatePlaceholderTagProperties(definition?.TagContent ?? string.Empty);
                    properties.DisplayText = definition?.DisplayText;
                    properties.TextEquivalent = definition?.TextEquivalent;
                    properties.CanHide = definition?.CanHide ?? false;
                    properties.TagId = new TagId(placeholder.Id ?? placeholder.TagNumber ?? string.Empty);
                    target.Add(factory.CreatePlaceholderTag(properties));
                    break;
                }
                case LockedContentContainer locked:
                {
                    // Locked content is always given the Manual lock type.
                    ILockedContent lockedContent = factory.CreateLockedContent(factory.PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
                    AddChildren(locked, lockedContent.Content, skeleton, factory, pairProperties);
                    target.Add(lockedContent);
                    break;
                }
                // Deleted revisions are dropped together with their content. This case must stay
                // before the general container case. Inserted revisions and other containers fall
                // to that case and lose their wrapper, while their content is kept inline.
                case RevisionContainer revision when revision.RevisionType == BcmModel.RevisionType.Deleted || revision.RevisionType == BcmModel.RevisionType.Delete:
                    break;
                case MarkupDataContainer container:
                    AddChildren(container, target, skeleton, factory, pairProperties);
                    break;
            }
        }
    }

    #endregion

    #region Bilingual content to content model

    /// <summary>
    /// The content model's unit of the bilingual paragraph unit: its id, lock, source and target; the tags' definitions
    /// are those of the skeleton, added where it has none like them.
    /// </summary>
    internal static ParagraphUnit ToBcm(IParagraphUnit paragraphUnit, FileSkeleton skeleton)
    {
        // Both paragraphs are always created, so the unit's source and target are never null,
        // though either may be empty.
        var source = new Paragraph();
        var target = new Paragraph();
        var unit = new ParagraphUnit(paragraphUnit.Properties?.ParagraphUnitId.Id, source, target)
        {
            IsStructure = paragraphUnit.IsStructure,
            IsLocked = paragraphUnit.Properties != null && (paragraphUnit.Properties.LockType & LockTypeFlags.Manual) != 0,
        };
        if (paragraphUnit.Source != null)
        {
            AddChildren(paragraphUnit.Source, source, skeleton);
        }
        if (paragraphUnit.Target != null)
        {
            AddChildren(paragraphUnit.Target, target, skeleton);
        }
        return unit;
    }

    /// <summary>
    /// The bilingual segment as the content model's, with its number, confirmation level, lock and origin; its tracked
    /// changes are revisions where <paramref name="includeRevisions"/>.
    /// </summary>
    internal static BcmSegment ToBcm(ISegment segment, FileSkeleton skeleton, bool includeRevisions)
    {
        // The segment number is the pair properties' id; a segment without properties gets a null
        // number and keeps the model defaults.
        var result = new BcmSegment(segment.Properties?.Id.Id);
        if (segment.Properties != null)
        {
            result.ConfirmationLevel = segment.Properties.ConfirmationLevel;
            result.IsLocked = segment.Properties.IsLocked;
            if (segment.Properties.TranslationOrigin != null)
            {
                result.TranslationOrigin = ToBcm(segment.Properties.TranslationOrigin);
            }
        }
        AddChildren(segment, result, skeleton, includeRevisions);
        return result;
    }

    /// <summary>
    /// The bilingual container's content as the content model's: inserted content kept and deleted content left out,
    /// or, where <paramref name="includeRevisions"/>, each tracked change a revision of its kind.
    /// </summary>
    internal static void AddChildren(IAbstractMarkupDataContainer source, MarkupDataContainer target, FileSkeleton skeleton, bool includeRevisions = false)
    {
        // Tags are registered through GetOrAdd with a definition built with id 0, and the id it
        // returns is used. A tag like an existing definition therefore reuses that definition's
        // id. The skeleton is dereferenced directly here, so it must not be null when the content
        // holds tags.
        foreach (IAbstractMarkupData item in source)
        {
            switch (item)
            {
                case IText text:
                    // Null text becomes an empty run rather than being skipped.
                    target.Add(new TextMarkup(text.Properties?.Text ?? string.Empty));
                    break;
                case ISegment segment:
                    target.Add(ToBcm(segment, skeleton, includeRevisions));
                    break;
                case ITagPair tagPair:
                {
                    TagPairDefinition definition = skeleton.TagPairDefinitions.GetOrAdd(new TagPairDefinition(0,
                        tagPair.StartTagProperties?.TagContent, tagPair.EndTagProperties?.TagContent)
                    {
                        StartTagDisplayText = tagPair.StartTagProperties?.DisplayText,
                        EndTagDisplayText = tagPair.EndTagProperties?.DisplayText,
                        CanHide = tagPair.StartTagProperties?.CanHide ?? false,
                    });
                    // The tag's bilingual id serves as both its id and its tag number.
                    var pair = new TagPair(tagPair.StartTagProperties?.TagId.Id, definition.Id) { TagNumber = tagPair.StartTagProperties?.TagId.Id };
                    AddChildren(tagPair, pair, skeleton, includeRevisions);
                    target.Add(pair);
                    break;
                }
                case IPlaceholderTag placeholder:
                {
                    PlaceholderTagDefinition definition = skeleton.PlaceholderTagDefinitions.GetOrAdd(new PlaceholderTagDefinition(0)
                    {
                        TagContent = placeholder.Properties?.TagContent,
                        DisplayText = placeholder.Properties?.DisplayText,
                        TextEquivalent = placeholder.Properties?.TextEquivalent,
                        CanHide = placeholder.Properties?.CanHide ?? false,
                    });
                    target.Add(new PlaceholderTag(placeholder.Properties?.TagId.Id, definition.Id) { TagNumber = placeholder.Properties?.TagId.Id });
                    break;
                }
                case ILockedContent locked:
                {
                    var container = new LockedContentContainer();
                    if (locked.Content != null)
                    {
                        AddChildren(locked.Content, container, skeleton, includeRevisions);
                    }
                    target.Add(container);
                    break;
                }
                // With includeRevisions, every revision marker that has properties becomes a
                // RevisionContainer of the mapped type, deleted ones included. This case must
                // precede the deletion case below, or those revisions would be dropped.
                case IRevisionMarker revision when includeRevisions && revision.Properties != null:
                {
                    var container = new RevisionContainer(ToBcm(revision.Properties.RevisionType));
                    AddChildren(revision, container, skeleton, includeRevisions);
                    target.Add(container);
                    break;
                }
                // Without includeRevisions, any of the three delete spellings drops the marker and
                // its content. Inserted markers, other kinds and markers without properties fall
                // through to the next case, and their content is kept inline.
                case IRevisionMarker revision when revision.Properties != null
                    && (revision.Properties.RevisionType == FileTypeSupport.Framework.BilingualApi.RevisionType.Delete
                        || revision.Properties.RevisionType == FileTypeSupport.Framework.BilingualApi.RevisionType.Deleted
                        || revision.Properties.RevisionType == FileTypeSupport.Framework.BilingualApi.RevisionType.Del):
                    break;
                // Other containers are unwrapped: their children go directly into the current
                // target.
                case IAbstractMarkupDataContainer container:
                    AddChildren(container, target, skeleton, includeRevisions);
                    break;
            }
        }
    }

    /// <summary>
    /// The three spellings of each kind map to one model kind; any other value becomes None.
    /// </summary>
    private static BcmModel.RevisionType ToBcm(FileTypeSupport.Framework.BilingualApi.RevisionType type)
    {
        switch (type)
        {
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Insert:
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Inserted:
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Ins:
                return BcmModel.RevisionType.Inserted;
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Delete:
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Deleted:
            case FileTypeSupport.Framework.BilingualApi.RevisionType.Del:
                return BcmModel.RevisionType.Deleted;
            default:
                return BcmModel.RevisionType.None;
        }
    }

    private static BcmTranslationOrigin ToBcm(ITranslationOrigin origin)
    {
        var result = new BcmTranslationOrigin
        {
            OriginType = origin.OriginType,
            OriginSystem = origin.OriginSystem,
            MatchPercent = origin.MatchPercent,
            OriginalTranslationHash = origin.OriginalTranslationHash,
            IsStructureContextMatch = origin.IsStructureContextMatch,
            TextContextMatchLevel = (BcmModel.TextContextMatchLevel)(int)origin.TextContextMatchLevel,
            OriginBeforeAdaptation = origin.OriginBeforeAdaptation == null ? null : ToBcm(origin.OriginBeforeAdaptation),
        };
        // The reverse of the bilingual origin's key handling: the four named keys fill the
        // origin's own properties, and every other key goes to its metadata.
        foreach (KeyValuePair<string, string> entry in origin.MetaData)
        {
            switch (entry.Key)
            {
                case CreatedByKey:
                    result.CreatedBy = entry.Value;
                    break;
                case ModifiedByKey:
                    result.ModifiedBy = entry.Value;
                    break;
                case CreatedOnKey:
                    result.CreatedOn = ParseDate(entry.Value);
                    break;
                case ModifiedOnKey:
                    result.ModifiedOn = ParseDate(entry.Value);
                    break;
                default:
                    result.SetMetadata(entry.Key, entry.Value);
                    break;
            }
        }
        return result;
    }

    private static System.DateTime? ParseDate(string value)
    {
        // A date that is missing or can't be parsed gives null rather than an error. RoundtripKind
        // keeps the UTC or local kind that the "o" format wrote.
        return System.DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out System.DateTime date) ? date : null;
    }

    #endregion
}
