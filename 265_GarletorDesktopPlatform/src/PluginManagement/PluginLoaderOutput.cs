/*
 * Shows plugin-loading errors, dialogs and questions to the user on behalf of the loader. The
 * exception method and the invalid-reference method run their work on the splash form's thread
 * through Form.Invoke, which blocks until that work has run. The text-only error and the yes/no
 * question call the message service directly.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public class PluginLoaderOutput : IPluginLoaderOutput
    {
        private readonly ISplashScreen _splashScreen;
        private readonly IInvalidAssemblyReferenceDialogFactory _invalidAssemblyReferenceDialogFactory;
        private readonly Services.IMessageService _messageService;
        private readonly Services.IExceptionHandlingService _exceptionHandlingService;

        public PluginLoaderOutput(ISplashScreen splashScreen,
                                  IInvalidAssemblyReferenceDialogFactory invalidAssemblyReferenceDialogFactory,
                                  Services.IMessageService messageService,
                                  Services.IExceptionHandlingService exceptionHandlingService)
        {
            _splashScreen = splashScreen;
            _invalidAssemblyReferenceDialogFactory = invalidAssemblyReferenceDialogFactory;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public void SplashScreenShowError(string text, Exception ex)
        {
            _splashScreen.Form.Invoke(new Action(() =>
            {
                _exceptionHandlingService.HandleException(ex, text);
            }));
        }

        public void SplashScreenShowInvalidGarletorAssemblyDialog(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidReferences)
        {
            _splashScreen.Form.Invoke(new Action(() =>
            {
                // The dialog is owned by the splash form, and the using block disposes it once
                // ShowDialog returns.
                using (var invalidRefRational = _invalidAssemblyReferenceDialogFactory.CreateDialog(thirdPartyPlugin, invalidReferences))
                {
                    invalidRefRational.ShowDialog(_splashScreen.Form);
                }
            }));
        }

        public void SplashScreenShowError(string text, string caption = null)
        {
            // A null or empty caption uses the single-argument ShowError, so callers such as the
            // package registry can pass null.
            if (string.IsNullOrEmpty(caption))
            {
                _messageService.ShowError(text);
            }
            else
            {
                _messageService.ShowError(text, caption);
            }
        }

        public Buttons SplashScreenAskYesNoQuestion(string question, string caption)
        {
            // Returns the message service's Buttons value unchanged; callers compare it with
            // Buttons.Yes.
            return _messageService.AskYesNoQuestion(question, caption);
        }
    }
}
