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
    ForConversionProvider
}
