namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// An unset field means CheckBox.
    /// </summary>
    public enum CheckBoxType
    {
        CheckBox
    }
}
