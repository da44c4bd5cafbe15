namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Pattern type.
    /// </summary>
    public enum RestPatternType
    {
        /// <summary>
        /// Sequence that matches itself when the sequence is not part of a larger sequence that includes the CTA/x escapes
        /// </summary>
        Literal = 0, // 0x00000000

        /// <summary>
        /// Pattern drawn from .NET regular expressions.
        /// </summary>
        RegularExpression = 1, // 0x00000001
    }
}
