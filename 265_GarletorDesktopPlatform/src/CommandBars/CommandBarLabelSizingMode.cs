namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Used by ICommandBarLabel.SizingMode; its Width only takes effect when the mode is Fixed.
    /// </summary>
    public enum CommandBarLabelSizingMode
    {
		/// <summary>
		/// Automatically sizes the command bar item using its content (Default)
		/// </summary>
		AutoSize,

		/// <summary>
		/// Resizing is disallowed; the command bar item is sized to use no more than the minimum command bar item width. If the text is too large to fit in this width, the text will be truncated
		/// </summary>
		Fixed,

		/// <summary>
		/// The command bar item is automatically resized to fill the command bar. All other command bar items that resize to fill the command bar will equally share the available space
		/// </summary>
		Stretch,

		/// <summary>
		/// The <see cref="AutoSize"/> mode, by the name the status bar uses for it.
		/// </summary>
		Autosize = AutoSize,

		/// <summary>
		/// The <see cref="Stretch"/> mode, by the name the status bar uses for it: the item fills the free space.
		/// </summary>
		Automatic = Stretch,

		/// <summary>
		/// The <see cref="Stretch"/> mode, by the name the command bar label uses for it.
		/// </summary>
		Expanding = Stretch,

		/// <summary>
		/// The command bar item is sized to its content, as AutoSize.
		/// </summary>
		AdjustWidthToContent = AutoSize,

		/// <summary>
		/// Sized to its text, as the translation memory manager's filter tool bar label asks.
		/// </summary>
		StandardText = AutoSize
    }
}
