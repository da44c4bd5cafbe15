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
}
