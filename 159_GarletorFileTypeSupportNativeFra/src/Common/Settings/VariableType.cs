namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    /// <summary>
    /// How a variable is shown: as its name string or as an object; the settings page lists them in
    /// this order.
    /// </summary>
    public enum VariableType
    {
        NameString,
        ObjectName
    }
}
