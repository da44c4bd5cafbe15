/*
 * Wraps a MessageDialogData record for the message dialog: clicks from the nested
 * ButtonsBorderViewModel are written back into that record, and the window is closed with a true
 * DialogResult. SetWindow must be called before any click, since the click handler uses the stored
 * window.
 */
using System;
using System.Windows;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI.Dialogs
{
    public class MessageDialogViewModel : IMessageDialogViewModel
    {
        private readonly MessageDialogData _data;
        private readonly ButtonsBorderViewModel _buttonsViewModel;
        private Window _window;

        public MessageDialogViewModel(MessageDialogData data)
        {
            _data = data;
            _buttonsViewModel = new ButtonsBorderViewModel(_data.Buttons);
            _buttonsViewModel.ButtonClicked += _buttonsViewModel_ButtonClicked;
            DontAskAgain = _data.DontAskAgain;
            Icon = data.Image;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void _buttonsViewModel_ButtonClicked(object sender, EventArgs e)
        {
            _data.ClickedButton = _buttonsViewModel.SelectedButton;

            // & binds tighter than |, so this is zero only when the click was neither Close nor
            // Cancel; for example Yes stores the checkbox state, while Cancel leaves the record's
            // DontAskAgain unchanged.
            if ((_data.ClickedButton & Buttons.Close | _data.ClickedButton & Buttons.Cancel) == 0)
            {
                _data.DontAskAgain = DontAskAgain;
            }
            _window.DialogResult = true;
        }

        /// <summary>
        /// Falls back to the default question title when the given title is null or empty.
        /// </summary>
        public string Title => !string.IsNullOrEmpty(_data.DialogTitle)
            ? _data.DialogTitle : StringResources.MessageService_QuestionTitle;

        public string Question => _data.Question;
        public bool DontAskAgain { get; set; }

        public string DontAskAgainString => StringResources.PopUpMessage_DontAskAgain;

        public bool ShouldShowDontAskAgainCheck => _data.ShouldShowDontAskAgainCheck;

        public ButtonsBorderViewModel ButtonsBorderViewModel => _buttonsViewModel;

        public MessageBoxIcon Icon { get; set; }

        public Buttons ClickedButton
        {
            get => _data.ClickedButton;
            set => _data.ClickedButton = value;
        }

        public void SetWindow(Window window)
        {
            _window = window;
        }
    }
}
