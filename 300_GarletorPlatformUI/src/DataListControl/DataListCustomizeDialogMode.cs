namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// New has value 0 and so is the default of an unset field.
    /// </summary>
    public enum DataListCustomizeDialogMode
    {
        New,
        Edit
    }
}
