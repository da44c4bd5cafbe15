using System;
using System.Windows.Forms;

using System.ComponentModel; // Win32Exception
using Microsoft.Win32; // Registry

using Garletor.Core.Settings;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    class MessageService : Garletor.MultiTerm.Desktop.Platform.Services.AbstractService,
                        Garletor.MultiTerm.Desktop.Platform.Services.IMessageService
    {
        #region Constants
        /// <summary>
        /// Name of the logger that receives every error logged by ShowErrorImplementation.
        /// </summary>
        public const String UNHANDLEDEXCEPTIONLOGGER = "Garletor.MultiTerm.Desktop.Platform.UnhandledException";
        #endregion

        #region Private members

        private ISettingsGroup _settings;
        #endregion

        #region Service implementation
        protected override void OnStart()
        {
            base.OnStart();

            // _settings exists only after OnStart, so the optional-question and stored-answer
            // methods need a started service.
            _settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("MessageService");
        }
        #endregion

        #region IMessageService Members
        public void ShowInformation(String text)
        {
            ShowInformation(GetDefaultOwner(), text);
        }

        public void ShowInformation(String text, String caption)
        {
            ShowInformation(text, caption, MessageBoxIcon.Information);
        }

        public void ShowInformation(String text, String caption, MessageBoxIcon icon)
        {
            HideSplashScreen();
            // Unlike ShowInformation(text), this overload passes no owner, so the box is unowned.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }

        public void ShowInformation(IWin32Window owner, String text)
        {
            ShowInformation(owner, text, StringResources.MessageService_InformationTitle);            
        }

        /// <summary>
        /// Shows an information message, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <param name="caption">The dialog's title text.</param>
        public void ShowInformation(IWin32Window owner, String text, String caption)
        {
            HideSplashScreen();
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Shows a close-able yes/no information box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowYesNoInformation(IWin32Window owner, String text)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, text, StringResources.MessageService_InformationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Shows a close-able ok/cancel error message box, parented by <paramref name="owner"/>
        /// </summary>
        /// <param name="owner">the owner window, or null.</param>
        /// <param name="text">the message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowOkCancelError(IWin32Window owner, String text)
        {
            HideSplashScreen();
            // In Windows Forms, MessageBoxIcon.Hand is the same value as Error.
            return MessageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
        }


        /// <summary>
        /// Shows a close-able yes/no error message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowYesNoError(IWin32Window owner, String text)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a close-able yes/no/cancel error message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowYesNoCancelError(IWin32Window owner, String text)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a close-able yes/no warning message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowYesNoWarning(IWin32Window owner, String text)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, text, StringResources.MessageService_WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows a close-able yes/no/cancel warning message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="text">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult ShowYesNoCancelWarning(IWin32Window owner, String text)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, text, StringResources.MessageService_WarningTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
        }

        public void ShowError(String text)
        {
            ShowError(GetDefaultOwner(), text);
        }

        public void ShowError(IWin32Window owner, String text)
        {
            HideSplashScreen();
            MessageBox.Show(owner, text, StringResources.MessageService_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The splash screen stays visible only when the owner is the splash form itself. A null
        /// owner always hides it, and AskYesNoQuestion is the only caller that passes an owner.
        /// </summary>
        protected static void HideSplashScreen(IWin32Window owner)
        {
            if (StudioPlatform.SplashScreen != null)
            {
                if (owner == null || !Object.ReferenceEquals(owner, StudioPlatform.SplashScreen.Form))
                {
                    StudioPlatform.SplashScreen.Hide();
                }
            }
        }

        public static void HideSplashScreen()
        {
            HideSplashScreen(null);
        }

        public void ShowError(Exception ex)
        {
            ShowError(GetDefaultOwner(), ex, null);
        }

        public void ShowError(IWin32Window owner, Exception ex)
        {
            ShowError(owner, ex, null);
        }

        public void ShowError(Exception ex, String message)
        {
            ShowError(GetDefaultOwner(), ex, message);
        }

        /// <summary>
        /// Shows a message box that displays the exception's message, along with the
        /// specified message text.
        /// </summary>
        /// <param name="owner">The window that should own the message box.</param>
        /// <param name="ex">The exception that has occurred.</param>
        /// <param name="message">A message to be displayed before the exception message.</param>
        public void ShowError(IWin32Window owner, Exception ex, String message)
        {
            ShowErrorImplementation(owner, ex, message, true, true);
        }

        /// <summary>
        /// The implementation of the ShowError overloads
        /// </summary>
        /// <param name="ex">The exception to display</param>
        /// <param name="message">The message to display</param>
        /// <param name="logException">Indicates whether the exception should be logged.</param>
        private void ShowErrorImplementation(IWin32Window owner, Exception ex, String message, bool useExceptionDisplayInfo, bool logException)
        {
            // Message precedence: the caller text plus the filter text, then the filter text, then
            // the caller text, then ex.Message, then a generic text. Example: "Save failed" and
            // "Disk full" give "Save failed\nDisk full".
            String fullMessage = null;
            ExceptionDisplayInfo exceptionDisplayInfo = null;
            if (useExceptionDisplayInfo && ex != null)
            {
                // The display filters may return null, in which case the caller text or the
                // exception message is used.
                exceptionDisplayInfo = StudioPlatform.Studio.ExceptionDisplayFilters.GetExceptionDisplayInfo(ex);
            }
            // When the caller text equals the filter text, it is shown once rather than twice.
            if (exceptionDisplayInfo != null &&
                !string.IsNullOrEmpty(message) &&
                !string.IsNullOrEmpty(exceptionDisplayInfo.DisplayMessage) &&
                !message.Equals(exceptionDisplayInfo.DisplayMessage))
            {
                fullMessage = message + "\n" + exceptionDisplayInfo.DisplayMessage;
            }
            else if (exceptionDisplayInfo != null &&
                !string.IsNullOrEmpty(exceptionDisplayInfo.DisplayMessage))
            {
                fullMessage = exceptionDisplayInfo.DisplayMessage;
            }
            else if (!String.IsNullOrEmpty(message))
            {
                fullMessage = message;
            }
            else if (ex != null && !String.IsNullOrEmpty(ex.Message))
            {
                fullMessage = ex.Message;
            }
            else
            {
                fullMessage = StringResources.ShowError_UnknownException;
            }

            if (logException)
            {
                try
                {
                    // The error is logged as Fatal whatever box is shown later, including warning
                    // or information boxes.
                    GlobalServices.LoggingService.GetLogger(UNHANDLEDEXCEPTIONLOGGER).Fatal(fullMessage, ex);

                    // Win32 errors also log the error codes, the per-user handle quota and
                    // resource usage for all processes. Other exceptions log resources for this
                    // process only.
                    if (ex != null && ex is Win32Exception)
                    {
                        Win32Exception win32 = (Win32Exception)ex;

                        GlobalServices.LoggingService.GetLogger(UNHANDLEDEXCEPTIONLOGGER).Info(
                            string.Format("{0}={1}#{2}={3}", "WIN32_ERRORCODE", win32.ErrorCode, "WIN32_NATIVEERRORCODE", win32.NativeErrorCode)
                            );

                        GlobalServices.LoggingService.GetLogger(UNHANDLEDEXCEPTIONLOGGER).Info(string.Format("{0}={1}", "USERPROCESSHANDLEQUOTA", GetUserProcessHandleQuota()));

                        GlobalServices.LoggingService.GetLogger(UNHANDLEDEXCEPTIONLOGGER).ResourcesForAllProcesses(fullMessage);
                    }
                    else
                        GlobalServices.LoggingService.GetLogger(UNHANDLEDEXCEPTIONLOGGER).Resources(fullMessage);
                }
                catch (Exception exception)
                {
                    // A logging failure is reported with display filters and logging both off, so
                    // this call cannot recurse again. The original error is still shown
                    // afterwards.
                    ShowErrorImplementation(owner, exception, StringResources.ShowError_FailedToLogException, false, false);
                }
            }

            // If no exception or the display info does not want to show details about the exception then show plain message
            if ((ex == null) || ((exceptionDisplayInfo != null) && (!exceptionDisplayInfo.ShowExceptionDetails)))
            {
                if (exceptionDisplayInfo != null)
                {
                    switch (exceptionDisplayInfo.DisplayMessageType)
                    {
                        case DisplayMessageType.Error:
                            ShowError(owner, fullMessage);
                            break;
                        case DisplayMessageType.Warning:
                            ShowWarning(owner, fullMessage);
                            break;
                        case DisplayMessageType.Information:
                            ShowInformation(owner, fullMessage);
                            break;
                    }
                }
                else
                {
                    ShowError(owner, fullMessage);
                }

                return;
            }

            HideSplashScreen();

            // Reached only with an exception whose details may be shown, either because no filter
            // matched or because the filter allows details.
            using (IExceptionDialog dlg = InternalUIFactory.Instance.CreateExceptionDialog())
            {
                dlg.Message = fullMessage;
                dlg.Exception = ex;
                dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Returns 0 when the key or value is missing or cannot be read, because every failure is
        /// swallowed.
        /// </summary>
        private int GetUserProcessHandleQuota()
        {
            try
            {
                // http://support.microsoft.com/default.aspx?scid=kb;en-us;326591
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Windows"))
                {
                    if (key != null)
                        return (int)key.GetValue("USERProcessHandleQuota");
                }
            }
            catch
            {
            }

            return 0;
        }


        /// <summary>
        /// Shows a yes/no message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="question">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult AskYesNoQuestion(IWin32Window owner, String question)
        {
            HideSplashScreen(owner);
            return MessageBox.Show(owner, question, StringResources.MessageService_QuestionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows a yes/no/cancel message box, parented by <paramref name="owner"/>.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="question">The message text.</param>
        /// <returns>DialogResult.</returns>
        public DialogResult AskYesNoCancelQuestion(IWin32Window owner, String question)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, question, StringResources.MessageService_QuestionTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public DialogResult ShowOkCancelWarning(IWin32Window owner, String question)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, question, StringResources.MessageService_WarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public DialogResult ShowWarning(String warning)
        {
            HideSplashScreen();
            return MessageBox.Show(warning, StringResources.MessageService_WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult ShowWarning(IWin32Window owner, String warning)
        {
            HideSplashScreen();
            return MessageBox.Show(owner, warning, StringResources.MessageService_WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult ShowOptionalWarning(IWin32Window owner, String warning, String answerSettingKey)
        {
            DialogResult answer;
            // A stored answer is returned without showing any dialog.
            if (_settings.GetSetting(answerSettingKey, out answer))
            {
                return answer;
            }
            else
            {
                HideSplashScreen();
                using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
                {
                    dlg.Text = StringResources.MessageService_WarningTitle;
                    dlg.Question = warning;
                    dlg.DontAskAgainString = StringResources.MessageHelper_DontShowWarningAgain;
                    dlg.Buttons = Buttons.OK;
                    DialogResult result = dlg.ShowDialog(owner);
                    // The result is stored only when the user ticks the box. Later calls with the
                    // same key then skip the dialog.
                    if (dlg.DontAskAgain)
                    {
                        _settings.GetSetting<DialogResult>(answerSettingKey).Value = result;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// This overload stores nothing; the caller gets dontAskAgain and decides whether to
        /// remember the answer.
        /// </summary>
        public DialogResult ShowOptionalWarning(IWin32Window owner, String warning, out bool dontAskAgain)
        {
            HideSplashScreen();
            using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
            {
                dlg.Text = StringResources.MessageService_WarningTitle;
                dlg.Question = warning;
                dlg.DontAskAgainString = StringResources.MessageHelper_DontShowWarningAgain;
                dlg.Buttons = Buttons.OK;
                DialogResult result = dlg.ShowDialog(owner);
                dontAskAgain = dlg.DontAskAgain;
                return result;
            }
        }

        /// <summary>
        /// Shows a optional question message box, parented by <paramref name="owner"/>,
        /// where the user has the option of answering not to ask it again.  
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="question">The question message text.</param>
        /// <param name="buttons">The buttons to show in the message box.</param>
        /// <param name="dontAskAgain">Receives whether the user chose not to be asked again.</param>
        /// <returns>The user's answer.</returns>
        public DialogResult AskOptionalQuestion(IWin32Window owner, String question, Buttons buttons, out bool dontAskAgain)
        {
            HideSplashScreen();
            using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
            {
                dlg.Question = question;
                dlg.Buttons = buttons;
                DialogResult result = dlg.ShowDialog(owner);
                dontAskAgain = dlg.DontAskAgain;
                return result;
            }
        }

        public DialogResult AskOptionalQuestion(IWin32Window owner, String question, String answerSettingKey, Buttons buttons)
        {
            DialogResult answer;
            if (_settings.GetSetting(answerSettingKey, out answer))
            {
                return answer;
            }
            else
            {
                HideSplashScreen();
                using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
                {
                    dlg.Question = question;
                    dlg.Buttons = buttons;
                    DialogResult result = dlg.ShowDialog(owner);
                    // Cancel is never stored, so a cancelled question is asked again next time,
                    // even when the box was ticked.
                    if (result != DialogResult.Cancel && dlg.DontAskAgain)
                    {
                        _settings.GetSetting<DialogResult>(answerSettingKey).Value = result;
                    }

                    return result;
                }
            }
        }
        
        /// <summary>
        /// True while no answer is stored under the key.
        /// </summary>
        public bool ShouldAskOptionalQuestion(String answerSettingKey)
        {
            DialogResult answer;
            return !_settings.GetSetting(answerSettingKey, out answer);
        }

        /// <summary>
        /// Shows a question messages box, parented by <paramref name="owner"/>,
        /// where the user does not have the option of suppressing the question 
        /// after viewing it.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="question">The message text.</param>
        /// <param name="buttons">The buttons to show in the message box.  Specify <see cref="Buttons.OKCancel"/> to allow the user to cancel the question being asked.</param>
        /// <returns>The button which was clicked by the user.</returns>
        public Buttons AskQuestion(IWin32Window owner, String question, Buttons buttons)
        {
            HideSplashScreen();
            using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
            {
                dlg.Question = question;
                dlg.ShowDontAskAgain = false;
                dlg.Buttons = buttons;
                dlg.ShowDialog(owner);
                // Returns the button the user pressed rather than the ShowDialog result.
                return dlg.SelectedButton;
            }
        }

        /// <summary>
        /// Shows a question messages box, parented by <paramref name="owner"/>,
        /// where the user does not have the option of suppressing the question 
        /// after viewing it.
        /// </summary>
        /// <param name="owner">The owner window, or null.</param>
        /// <param name="question">The message text.</param>
        /// <param name="buttons">The buttons to show in the message box.  Specify <see cref="Buttons.OKCancel"/> to allow the user to cancel the question being asked.</param>
        /// <param name="dialogTitle">Sets the title of the message box.</param>
        /// <returns>The button which was clicked by the user.</returns>
        public Buttons AskQuestion(IWin32Window owner, String question, Buttons buttons, String dialogTitle)
        {
            HideSplashScreen();
            using (IQuestionDialog dlg = InternalUIFactory.Instance.CreateQuestionDialog())
            {
                dlg.Question = question;
                dlg.ShowDontAskAgain = false;
                dlg.Buttons = buttons;
                dlg.DialogText = dialogTitle;
                dlg.ShowDialog(owner);
                return dlg.SelectedButton;
            }
        }

        /// <summary>
        /// Gets the last stored answer to the specified question, or <c>DialogResult.Cancel</c> if the question has not
        /// been asked, or if it was asked but the user did not have an option of deciding not to ask it again afterwards.
        /// </summary>
        /// <param name="answerSettingKey">The key that is used in the specified settings group to store the user's answer.</param>
        /// <returns>The question answer - or <c>DialogaResult.Cancel</c> if no answer is stored.</returns>
        public DialogResult GetOptionalQuestionAnswer(String answerSettingKey)
        {
            // Cancel doubles as "no stored answer". AskOptionalQuestion and
            // SetOptionalQuestionAnswer never store Cancel.
            return (DialogResult)_settings.GetSetting(answerSettingKey, DialogResult.Cancel);
        }

        /// <summary>
        /// Sets the answer for the specified question in the Studio settings store.
        /// </summary>
        /// <param name="answerSettingKey">The setting key where the answer should be stored</param>
        /// <param name="res">The answer to store</param>
        public void SetOptionalQuestionAnswer(String answerSettingKey, DialogResult res)
        {
            // Passing Cancel clears the stored answer, so ShouldAskOptionalQuestion returns true
            // again.
            if (res != DialogResult.Cancel)
            {
                _settings.GetSetting<DialogResult>(answerSettingKey).Value = res;
            }
            else
            {
                _settings.GetSetting<DialogResult>(answerSettingKey).Reset();
            }
        }

        private IWin32Window GetDefaultOwner()
        {
            // Without a context window, the box is shown with no owner.
            if (Context.Window == null)
            {
                return null;
            }
            return Context.Window.NativeWindow;
        }

        #endregion
    }
}
