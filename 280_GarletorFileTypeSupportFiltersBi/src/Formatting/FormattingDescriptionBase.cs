namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// The base class for the display format information.
    /// </summary>
    public class FormattingDescriptionBase
    {
        /// <summary>
        /// Gets or sets the display text.
        /// </summary>
        /// <value>The display text.</value>
        public string DisplayText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can hide.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can hide; otherwise, <c>false</c>.
        /// </value>
        public bool CanHide { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormattingDescriptionBase"/> class.
        /// </summary>
        /// <param name="canHide">Specifies if the current element can be hidden.</param>
        public FormattingDescriptionBase(bool canHide = false)
        {
            // Hiding is off unless the caller asks for it, so descriptions stay visible by
            // default.
            CanHide = canHide;
        }
    }
}
