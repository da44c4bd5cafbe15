namespace Garletor.Core.Bcm.BcmConverters.Common;

/// <summary>
/// How translation units and the content model are converted into each other.
/// </summary>
public class TransUnitConversionSettings
{
    public TransUnitConversionType ConversionType { get; set; }

    /// <summary>
    /// Whether the segments of the converted units are tokenized.
    /// </summary>
    public bool IncludeTokens { get; set; }

    /// <summary>
    /// Whether the units' fine-grained alignment data is carried over.
    /// </summary>
    public bool IncludeAlignmentData { get; set; }

    /// <summary>
    /// Whether the users of the units' system fields (who created, changed and last used them) are
    /// carried over; their dates always are.
    /// </summary>
    public bool IncludeUserNameSystemFields { get; set; }

    /// <summary>
    /// Whether the tracked changes of the units' bilingual segments are written into the content model as revisions;
    /// else inserted content is kept and deleted content left out (as it always is when the model is read back into
    /// bilingual segments).
    /// </summary>
    public bool IncludeRevision { get; set; }
}
