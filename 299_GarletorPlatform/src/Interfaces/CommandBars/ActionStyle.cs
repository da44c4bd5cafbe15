namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// How an action's button is drawn and how it behaves when clicked.
    /// </summary>
    public enum ActionStyle
    {
        PushButton,
        ToggleButton,
        ToggleButtonWithIcon,
        Check,
        Button,
        IconAndText,
        CheckBox,
        Menu,
        Default,
        TextOnly,
        Toggle,
        DropDownButton,
        ImageAndText,
        Normal,
        Radio,
        IconTextInMenu,
        BigTextBelowImageAndDropDown,
        CheckButton
    }
}
