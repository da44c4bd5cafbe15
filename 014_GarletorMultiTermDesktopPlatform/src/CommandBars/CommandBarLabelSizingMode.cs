namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the sizing mode of a command bar label.
    /// </summary>
    public enum CommandBarLabelSizingMode
    {
        /// <summary>
        /// The size of the label can be modified by the user.
        /// </summary>
        AutoSize,
        /// <summary>
        /// The label cannot be resized.
        /// </summary>
        Fixed,
        /// <summary>
        /// The label stretches to occupy the full width of the docking area.
        /// </summary>
        Stretch,
        // The same modes under the names the Windows Forms command bars use.
        AutoSizing = AutoSize,
        AutoFit = AutoSize,
        Spring = Stretch,
        AutoSpring = Stretch
    }
}
