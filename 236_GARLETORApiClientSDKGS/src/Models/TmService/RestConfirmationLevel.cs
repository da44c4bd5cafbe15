namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Values are consecutive integers from 0 to 6, each member one above the previous. Inserting a
    /// member shifts every later value, which changes the numbers sent over the wire.
    /// </summary>
    public enum RestConfirmationLevel
    {
        /// <summary>Specifies unset confirmation level.</summary>
        Unspecified = 0,
        /// <summary>Specifies the draft status.</summary>
        Draft = (Unspecified + 1), // 0x00000001
        /// <summary>Specifies the translated status.</summary>
        Translated = (Draft + 1), // 0x00000002
        /// <summary>Specifies the rejected translation status.</summary>
        RejectedTranslation = (Translated + 1), // 0x00000003
        /// <summary>Specifies the approved translation status.</summary>
        ApprovedTranslation = (RejectedTranslation + 1), // 0x00000004
        /// <summary>Specifies the rejected sign-off status.</summary>
        RejectedSignOff = (ApprovedTranslation + 1), // 0x00000005
        /// <summary>Specifies the approved sign-off status.</summary>
        ApprovedSignOff = (RejectedSignOff + 1), // 0x00000006
    }
}
