using System;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    ///     A question dialog with multiple buttons and an optional "don't ask again" option.
    /// </summary>
    internal interface IQuestionDialog : IWinFormsDialog, IDisposable
    {
        /// <summary>
        ///     Gets or sets whether "don't ask again" is checked.
        /// </summary>
        bool DontAskAgain { get; set; }

        /// <summary>
        ///     Gets or sets whether "don't ask again" string
        /// </summary>
        string DontAskAgainString { get; set; }

        /// <summary>
        ///     Gets or sets the string displayed by the dialog. Hint would be "You have changed your workspace data".
        /// </summary>
        string Text { get; set; }

        /// <summary>
        ///     Gets or sets the question that needs to be answered. Hint would be "Do you want to restore all defaults?".
        /// </summary>
        string Question { get; set; }

        /// <summary>
        ///     Gets or sets dialog text. Hint would be "This will restore UI components to default" (that will appear slightly
        ///     subdued to the Question above, similar to the explanations on Studio Options).
        /// </summary>
        string DialogText { get; set; }

        /// <summary>
        ///     Gets or sets whether the "don't ask again" option is shown.
        /// </summary>
        bool ShowDontAskAgain { get; set; }

        /// <summary>
        ///     Gets or sets the available buttons in the dialog.
        /// </summary>
        Buttons Buttons { get; set; }

        /// <summary>
        ///     Gets the button that has been selected.
        /// </summary>
        Buttons SelectedButton { get; }
    }
}
