namespace Garletor.Core.Bcm.BcmConverters.Common;

/// <summary>
/// What a conversion between translation units and the content model is for.
/// </summary>
public enum TransUnitConversionType
{
    /// <summary>
    /// The whole unit: its segments with their tags, system fields, field values, contexts and origin,
    /// as a translation memory stores it.
    /// </summary>
    TransUnit,

    /// <summary>
    /// What a lookup is asked for: the segments, contexts, confirmation level and origin, without the
    /// unit's field values.
    /// </summary>
    ForConversionProvider,

    /// <summary>The whole unit, as the translation memory provider reads it back (same as <see cref="TransUnit"/>).</summary>
    Lingua = TransUnit,

    /// <summary>The whole unit, as it is written (same as <see cref="TransUnit"/>).</summary>
    Real = TransUnit,

    /// <summary>The segments of a bilingual segment pair (same as <see cref="ForConversionProvider"/>).</summary>
    Bilingual = ForConversionProvider,

    /// <summary>
    /// The segments of a unit's bilingual segment pair (its <c>DocumentSegmentPair</c>), as the editor's document holds
    /// them: a lookup's segments with their tags and, where asked, their tracked changes.
    /// </summary>
    Target
    }
