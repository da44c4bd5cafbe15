/*
 * Converts translation units to the content model and back. WriteUnit stores the unit's ids,
 * system fields, origin, contexts, alignment data and field values as prefixed metadata.
 * WriteSegment and WriteTargetSegment turn a segment's tags into tag pairs and placeholders and
 * add their definitions to the shared skeleton. ReadUnit and ReadSegment reverse this, reading
 * definitions back from the same skeleton. Dates travel as UTC round-trip strings, contexts as
 * JSON and alignment data as base64. The same settings must be used both ways, because users,
 * alignment data and field values are written and read only under them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Newtonsoft.Json;
using BcmSegment = Garletor.Core.Bcm.BcmModel.Segment;
using CoreSegment = Garletor.LanguagePlatform.Core.Segment;

namespace Garletor.Core.Bcm.BcmConverters;

/// <summary>
/// How a translation unit is written in the content model: its source and target segments are segment
/// one of a paragraph unit (tag pairs and placeholders with their definitions in the skeleton, the
/// confirmation level and origin on the target segment), and the rest of the unit is the paragraph unit's
/// (or fragment's) metadata under the keys below.
/// </summary>
internal static class TransUnitBcmMapping
{
    /// <summary>
    /// Each segment WriteSegment builds carries this number, since a unit gives exactly one source
    /// and one target segment.
    /// </summary>
    internal const string SegmentNumber = "1";

    /// <summary>
    /// Every unit key shares this prefix. ReadUnit finds the field values by FieldKeyPrefix, so
    /// field names are stored after it.
    /// </summary>
    private const string Prefix = "tu:";
    private const string IdKey = Prefix + "id";
    private const string GuidKey = Prefix + "guid";
    private const string CreationDateKey = Prefix + "creationDate";
    private const string CreationUserKey = Prefix + "creationUser";
    private const string ChangeDateKey = Prefix + "changeDate";
    private const string ChangeUserKey = Prefix + "changeUser";
    private const string UseDateKey = Prefix + "useDate";
    private const string UseUserKey = Prefix + "useUser";
    private const string UseCountKey = Prefix + "useCount";
    private const string OriginKey = Prefix + "origin";
    private const string FormatKey = Prefix + "format";
    private const string InsertDateKey = Prefix + "insertDate";
    private const string ContextsKey = Prefix + "contexts";
    private const string IdContextsKey = Prefix + "idContexts";
    private const string StructureContextsKey = Prefix + "structureContexts";
    private const string AlignmentDataKey = Prefix + "alignmentData";
    private const string AlignModelDateKey = Prefix + "alignModelDate";
    private const string FieldKeyPrefix = Prefix + "field:";

    /// <summary>
    /// These two keys sit on individual tag pairs and placeholders rather than on the unit. They
    /// hold a placeholder's original tag kind and a tag's nonzero alignment anchor.
    /// </summary>
    private const string TagTypeKey = "tagType";
    private const string AlignmentAnchorKey = "alignmentAnchor";

    /// <summary>
    /// Whether the users of the system fields travel: always for whole units, else when asked.
    /// </summary>
    internal static bool IncludesUsers(TransUnitConversionSettings settings)
    {
        // Both WriteUnit and ReadUnit use this check, so users are written and read under the same
        // condition.
        return settings.ConversionType == TransUnitConversionType.TransUnit || settings.IncludeUserNameSystemFields;
    }

    #region Translation unit to content model

    internal static void WriteUnit(TranslationUnit tu, MetadataContainer metadata, TransUnitConversionSettings settings)
    {
        if (tu.ResourceId != null)
        {
            // The numeric id is written with the invariant culture because ReadUnit reads it back
            // with int.Parse and the invariant culture.
            metadata.SetMetadata(IdKey, tu.ResourceId.Id.ToString(CultureInfo.InvariantCulture));
            metadata.SetMetadata(GuidKey, tu.ResourceId.Guid.ToString());
        }

        SystemFields systemFields = tu.SystemFields;
        if (systemFields != null)
        {
            // FormatDate stores each date as UTC in round-trip form, and ReadDate parses it back
            // as UTC.
            metadata.SetMetadata(CreationDateKey, FormatDate(systemFields.CreationDate));
            metadata.SetMetadata(ChangeDateKey, FormatDate(systemFields.ChangeDate));
            metadata.SetMetadata(UseDateKey, FormatDate(systemFields.UseDate));
            metadata.SetMetadata(UseCountKey, systemFields.UseCount.ToString(CultureInfo.InvariantCulture));
            if (IncludesUsers(settings))
            {
                // A null user leaves no key, so ReadUnit later reads it back as null.
                SetIfAny(metadata, CreationUserKey, systemFields.CreationUser);
                SetIfAny(metadata, ChangeUserKey, systemFields.ChangeUser);
                SetIfAny(metadata, UseUserKey, systemFields.UseUser);
            }
        }

        // Origin and format are stored as enum names, and ReadUnit parses them back with
        // Enum.TryParse.
        metadata.SetMetadata(OriginKey, tu.Origin.ToString());
        metadata.SetMetadata(FormatKey, tu.Format.ToString());
        if (tu.InsertDate.HasValue)
        {
            metadata.SetMetadata(InsertDateKey, FormatDate(tu.InsertDate.Value));
        }

        if (tu.Contexts != null && tu.Contexts.Count > 0)
        {
            // Each context is written as a two-number JSON array, for example [[12,34],[5,6]].
            // ReadUnit reads this back as long[][] and takes items 0 and 1 of each pair.
            metadata.SetMetadata(ContextsKey, JsonConvert.SerializeObject(tu.Contexts.Select(c => new[] { c.Context1, c.Context2 })));
        }
        if (tu.IdContexts != null && tu.IdContexts.Length > 0)
        {
            metadata.SetMetadata(IdContextsKey, JsonConvert.SerializeObject(tu.IdContexts.Values));
        }
        if (tu.StructureContexts != null && tu.StructureContexts.Length > 0)
        {
            metadata.SetMetadata(StructureContextsKey, JsonConvert.SerializeObject(tu.StructureContexts));
        }

        // Alignment data is written only when the settings ask for it. The align model date goes
        // along only with the data.
        if (settings.IncludeAlignmentData && tu.AlignmentData != null)
        {
            metadata.SetMetadata(AlignmentDataKey, System.Convert.ToBase64String(tu.AlignmentData));
            if (tu.AlignModelDate.HasValue)
            {
                metadata.SetMetadata(AlignModelDateKey, FormatDate(tu.AlignModelDate.Value));
            }
        }

        // Field values go only with whole-unit conversion. Each is stored under FieldKeyPrefix
        // plus the field name as value type, a colon, then the value string. ReadUnit splits at
        // the first colon, so the value itself may hold colons.
        if (settings.ConversionType == TransUnitConversionType.TransUnit && tu.FieldValues != null)
        {
            foreach (FieldValue value in tu.FieldValues)
            {
                metadata.SetMetadata(FieldKeyPrefix + value.Name, value.ValueType + ":" + value.GetValueString());
            }
        }
    }

    /// <summary>
    /// The content of the unit's target segment, with its confirmation level and origin; an empty segment
    /// when the unit has no target.
    /// </summary>
    internal static BcmSegment WriteTargetSegment(TranslationUnit tu, FileSkeleton skeleton)
    {
        // For a unit without a target segment this is an empty segment one, which still receives
        // the level and origin.
        BcmSegment target = WriteSegment(tu.TargetSegment, skeleton);
        target.ConfirmationLevel = tu.ConfirmationLevel;
        target.TranslationOrigin = new TranslationOrigin
        {
            OriginType = tu.Origin.ToString(),
            OriginSystem = tu.OriginSystem,
        };
        return target;
    }

    /// <summary>
    /// The segment's text and tags as segment one: tags that open and close in it become tag pairs around
    /// what they hold; any other tag becomes a placeholder that keeps its kind.
    /// </summary>
    internal static BcmSegment WriteSegment(CoreSegment segment, FileSkeleton skeleton)
    {
        var result = new BcmSegment(SegmentNumber);
        if (segment == null)
        {
            return result;
        }

        var tags = segment.Elements.OfType<Tag>().ToList();
        // Holds anchors that appear on both a start and an end tag. For example, start 1, end 1
        // and start 2 give {1}: anchor 1 becomes a tag pair, while the lone start 2 becomes a
        // placeholder that records its Start kind.
        var pairedAnchors = new HashSet<int>(tags.Where(t => t.Type == TagType.Start).Select(t => t.Anchor)
            .Intersect(tags.Where(t => t.Type == TagType.End).Select(t => t.Anchor)));

        // The stack tracks nested open pairs, and current is the container that text and tags are
        // added to, which is the innermost open pair or the segment.
        var open = new Stack<TagPair>();
        MarkupDataContainer current = result;
        foreach (SegmentElement element in segment.Elements)
        {
            if (element is Text text)
            {
                current.Add(new TextMarkup(text.Value));
                continue;
            }

            if (!(element is Tag tag))
            {
                continue;
            }

            if (tag.Type == TagType.Start && pairedAnchors.Contains(tag.Anchor))
            {
                // Each pair gets a new definition with the skeleton's next id and empty start and
                // end text. The pair keeps the tag's id and uses its anchor as its tag number,
                // which ReadSegment turns back into the anchor.
                var definition = new TagPairDefinition(skeleton.TagPairDefinitions.NextId, string.Empty, string.Empty) { CanHide = tag.CanHide };
                skeleton.TagPairDefinitions.Add(definition);
                var pair = new TagPair(tag.TagID, definition.Id) { TagNumber = tag.Anchor.ToString(CultureInfo.InvariantCulture) };
                SetAlignmentAnchor(pair, tag);
                current.Add(pair);
                open.Push(pair);
                current = pair;
            }
            else if (tag.Type == TagType.End && pairedAnchors.Contains(tag.Anchor) && open.Count > 0
                && open.Peek().TagNumber == tag.Anchor.ToString(CultureInfo.InvariantCulture))
            {
                // An end tag closes a pair only when its anchor matches the innermost open pair.
                // Adding then continues in the next open pair out, or in the segment once none are
                // open. An end tag that doesn't match falls through to the placeholder branch.
                open.Pop();
                current = open.Count > 0 ? open.Peek() : result;
            }
            else
            {
                // Standalone tags, unpaired start or end tags, and tags of any other kind each get
                // their own placeholder definition, which keeps the text equivalent and whether
                // the tag can hide.
                var definition = new PlaceholderTagDefinition(skeleton.PlaceholderTagDefinitions.NextId)
                {
                    TextEquivalent = tag.TextEquivalent,
                    CanHide = tag.CanHide
                };
                skeleton.PlaceholderTagDefinitions.Add(definition);
                var placeholder = new PlaceholderTag(tag.TagID, definition.Id) { TagNumber = tag.Anchor.ToString(CultureInfo.InvariantCulture) };
                // Only kinds other than Standalone are recorded, because ReadMarkup falls back to
                // Standalone when the key is missing.
                if (tag.Type != TagType.Standalone)
                {
                    placeholder.SetMetadata(TagTypeKey, tag.Type.ToString());
                }
                SetAlignmentAnchor(placeholder, tag);
                current.Add(placeholder);
            }
        }
        return result;
    }

    #endregion

    #region Content model to translation unit

    internal static TranslationUnit ReadUnit(MetadataContainer metadata, BcmSegment source, BcmSegment target,
        FileSkeleton skeleton, CultureInfo sourceCulture, CultureInfo targetCulture, TransUnitConversionSettings settings)
    {
        // Both segments are built first. The unit's fields below then overwrite the defaults the
        // new unit starts with.
        var tu = new TranslationUnit(ReadSegment(source, skeleton, sourceCulture, settings), ReadSegment(target, skeleton, targetCulture, settings));

        string id = metadata.GetMetadata(IdKey);
        if (id != null)
        {
            // When the GUID is missing or doesn't parse, the token gets an empty GUID, but the
            // numeric id is still kept.
            Guid.TryParse(metadata.GetMetadata(GuidKey), out Guid guid);
            tu.ResourceId = new PersistentObjectToken(int.Parse(id, CultureInfo.InvariantCulture), guid);
        }

        // A date missing from the metadata keeps the value the new unit already has.
        tu.SystemFields.CreationDate = ReadDate(metadata, CreationDateKey) ?? tu.SystemFields.CreationDate;
        tu.SystemFields.ChangeDate = ReadDate(metadata, ChangeDateKey) ?? tu.SystemFields.ChangeDate;
        tu.SystemFields.UseDate = ReadDate(metadata, UseDateKey) ?? tu.SystemFields.UseDate;
        string useCount = metadata.GetMetadata(UseCountKey);
        if (useCount != null)
        {
            tu.SystemFields.UseCount = int.Parse(useCount, CultureInfo.InvariantCulture);
        }
        // When users are included, each user is set even if its key is missing, and is then null.
        if (IncludesUsers(settings))
        {
            tu.SystemFields.CreationUser = metadata.GetMetadata(CreationUserKey);
            tu.SystemFields.ChangeUser = metadata.GetMetadata(ChangeUserKey);
            tu.SystemFields.UseUser = metadata.GetMetadata(UseUserKey);
        }

        // Origin comes from the metadata, or else from the target segment's origin type. If
        // neither parses as an origin, the unit keeps its default.
        if (Enum.TryParse(metadata.GetMetadata(OriginKey) ?? target?.TranslationOrigin?.OriginType, out TranslationUnitOrigin origin))
        {
            tu.Origin = origin;
        }
        if (Enum.TryParse(metadata.GetMetadata(FormatKey), out TranslationUnitFormat format))
        {
            tu.Format = format;
        }
        // Origin system and confirmation level come from the target segment only. Without a target
        // the origin system is null and the level stays at its default.
        tu.OriginSystem = target?.TranslationOrigin?.OriginSystem;
        if (target != null)
        {
            tu.ConfirmationLevel = target.ConfirmationLevel;
        }
        // InsertDate is always assigned, so it is null when the key is absent.
        tu.InsertDate = ReadDate(metadata, InsertDateKey);

        string contexts = metadata.GetMetadata(ContextsKey);
        if (contexts != null)
        {
            foreach (long[] context in JsonConvert.DeserializeObject<long[][]>(contexts))
            {
                tu.AddContext(new TuContext(context[0], context[1]));
            }
        }
        string idContexts = metadata.GetMetadata(IdContextsKey);
        if (idContexts != null)
        {
            foreach (string idContext in JsonConvert.DeserializeObject<string[]>(idContexts))
            {
                tu.AddIdContext(idContext);
            }
        }
        string structureContexts = metadata.GetMetadata(StructureContextsKey);
        if (structureContexts != null)
        {
            tu.StructureContexts = JsonConvert.DeserializeObject<string[]>(structureContexts);
        }

        string alignmentData = metadata.GetMetadata(AlignmentDataKey);
        // Stored alignment data is skipped unless the settings ask for it, matching how WriteUnit
        // writes it.
        if (settings.IncludeAlignmentData && alignmentData != null)
        {
            tu.AlignmentData = System.Convert.FromBase64String(alignmentData);
            tu.AlignModelDate = ReadDate(metadata, AlignModelDateKey);
        }

        // For example, key tu:field:Note with the value "<type>:a:b" gives field Note of that type
        // with the value string "a:b". Enum.Parse throws if the part before the colon is not a
        // known value type.
        if (settings.ConversionType == TransUnitConversionType.TransUnit)
        {
            foreach (KeyValuePair<string, string> entry in metadata.Metadata.Where(e => e.Key.StartsWith(FieldKeyPrefix, StringComparison.Ordinal)))
            {
                int separator = entry.Value.IndexOf(':');
                var valueType = (FieldValueType)Enum.Parse(typeof(FieldValueType), entry.Value.Substring(0, separator));
                FieldValue value = new Field(entry.Key.Substring(FieldKeyPrefix.Length), valueType).CreateValue();
                value.Parse(entry.Value.Substring(separator + 1));
                tu.FieldValues.Add(value);
            }
        }
        return tu;
    }

    /// <summary>
    /// The segment's text and tags: a tag pair gives its start tag, what it holds and its end tag, a
    /// placeholder the tag of its kind, locked content a locked content tag with its text; other markup
    /// gives what it holds. Tags take their numbers as anchors where they are numbers.
    /// </summary>
    internal static CoreSegment ReadSegment(BcmSegment segment, FileSkeleton skeleton, CultureInfo culture, TransUnitConversionSettings settings)
    {
        if (segment == null)
        {
            return null;
        }
        var result = new CoreSegment(culture);
        // New anchors start one above the highest tag number in the segment, counting items
        // without a number as 0, so they don't clash with kept anchors. Tag numbers 3 and 7 give
        // 8, and no tags give 1.
        int nextAnchor = segment.AllSubItems.Select(item => Anchor(item) ?? 0).DefaultIfEmpty(0).Max() + 1;
        foreach (MarkupData child in segment)
        {
            ReadMarkup(child, result, skeleton, ref nextAnchor);
        }
        if (settings.IncludeTokens)
        {
            // Tokens are built only when the settings ask, after the whole segment has been
            // assembled.
            result.Tokens = new Tokenizer(culture).Tokenize(result);
        }
        return result;
    }

    private static void ReadMarkup(MarkupData item, CoreSegment segment, FileSkeleton skeleton, ref int nextAnchor)
    {
        switch (item)
        {
            case TextMarkup text:
                segment.Add(text.Text ?? string.Empty);
                break;
            case TagPair pair:
            {
                // The start and end tags share one id and one anchor, so the pair can be matched
                // again, for example by WriteSegment's pairing.
                int anchor = Anchor(pair) ?? nextAnchor++;
                // A missing skeleton or definition gives false.
                bool canHide = skeleton?.TagPairDefinitions.GetById(pair.TagPairDefinitionId)?.CanHide ?? false;
                int alignmentAnchor = AlignmentAnchor(pair);
                segment.Add(new Tag(TagType.Start, pair.Id, anchor, alignmentAnchor, null, canHide));
                foreach (MarkupData child in pair)
                {
                    ReadMarkup(child, segment, skeleton, ref nextAnchor);
                }
                segment.Add(new Tag(TagType.End, pair.Id, anchor, alignmentAnchor, null, canHide));
                break;
            }
            case PlaceholderTag placeholder:
            {
                PlaceholderTagDefinition definition = skeleton?.PlaceholderTagDefinitions.GetById(placeholder.PlaceholderTagDefinitionId);
                // The kind recorded by WriteSegment is restored. Without it the tag is Standalone.
                TagType type = Enum.TryParse(placeholder.GetMetadata(TagTypeKey), out TagType kept) ? kept : TagType.Standalone;
                segment.Add(new Tag(type, placeholder.Id, Anchor(placeholder) ?? nextAnchor++, AlignmentAnchor(placeholder),
                    definition?.TextEquivalent, definition?.CanHide ?? false));
                break;
            }
            case LockedContentContainer locked:
                // Locked content always takes a new anchor and no alignment anchor, and its text
                // is the container's string form.
                segment.Add(new Tag(TagType.LockedContent, locked.Id, nextAnchor++, 0, locked.ToString(), false));
                break;
            // This case catches containers not matched above and adds only their children, leaving
            // no tag for the container itself. TagPair is itself a container, so its case must
            // stay before this one.
            case MarkupDataContainer container:
                foreach (MarkupData child in container)
                {
                    ReadMarkup(child, segment, skeleton, ref nextAnchor);
                }
                break;
        }
    }

    #endregion

    /// <summary>
    /// An empty code gives the invariant culture. Otherwise the manager's stable culture is used,
    /// or, without a manager or a result, a culture built from the code.
    /// </summary>
    internal static CultureInfo GetCulture(ICultureMetadataManager cultureMetadataManager, string languageCode)
    {
        if (string.IsNullOrEmpty(languageCode))
        {
            return CultureInfo.InvariantCulture;
        }
        return (CultureInfo)cultureMetadataManager?.GetStableCultureInfo(languageCode) ?? new CultureCode(languageCode);
    }

    private static int? Anchor(MarkupData item)
    {
        // Only tag pairs and placeholders carry numbers. A missing or non-numeric number gives
        // null, and callers then take the next free anchor.
        string number = (item as TagPair)?.TagNumber ?? (item as PlaceholderTag)?.TagNumber;
        return int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out int anchor) ? anchor : null;
    }

    private static void SetAlignmentAnchor(MarkupData item, Tag tag)
    {
        // A zero anchor is not stored, and AlignmentAnchor reads a missing key as 0, so the value
        // still round-trips.
        if (tag.AlignmentAnchor != 0)
        {
            item.SetMetadata(AlignmentAnchorKey, tag.AlignmentAnchor.ToString(CultureInfo.InvariantCulture));
        }
    }

    private static int AlignmentAnchor(MarkupData item)
    {
        return int.TryParse(item.GetMetadata(AlignmentAnchorKey), NumberStyles.Integer, CultureInfo.InvariantCulture, out int anchor) ? anchor : 0;
    }

    private static void SetIfAny(MetadataContainer metadata, string key, string value)
    {
        if (value != null)
        {
            metadata.SetMetadata(key, value);
        }
    }

    private static string FormatDate(DateTime date)
    {
        // The "o" format of the UTC time keeps full precision and parses back exactly.
        return date.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
    }

    private static DateTime? ReadDate(MetadataContainer metadata, string key)
    {
        string value = metadata.GetMetadata(key);
        // AssumeUniversal together with AdjustToUniversal returns a UTC DateTime, so the date
        // matches what FormatDate wrote.
        return value == null ? null : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
    }
}
