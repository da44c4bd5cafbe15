namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    /// <summary>
    /// Which reference pages are processed, named after the pages they take in; the settings page lists
    /// them in this order.
    /// </summary>
    public enum ReferencePageType
    {
        LVariableIRationalsChars,
        RationalsChars,
        LVariableIRationalsCharsX
    }
}
