/*
 * Shows plugin-loading errors through the message service, with the splash screen form as the
 * owner, and makes sure the call runs on that form's UI thread. Both overloads follow the same
 * pattern and differ only in whether an exception is passed on.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public class PluginLoaderOutput : IPluginLoaderOutput
    {
        private readonly ISplashScreen _splashScreen;
        private readonly IMessageService _messageService;

        public PluginLoaderOutput(ISplashScreen splashScreen, IMessageService messageService)
        {
            _splashScreen = splashScreen;
            _messageService = messageService;
        }

        public void SplashScreenShowError(string text, Exception ex)
        {
            if (_splashScreen.Form.InvokeRequired)
            {
                // BeginInvoke queues the same call on the form's thread and returns at once, so
                // the caller does not wait for the dialog; the re-entered call then finds
                // InvokeRequired false and shows it.
                _splashScreen.Form.BeginInvoke(new MethodInvoker(() => SplashScreenShowError(text, ex)));
                return;
            }

            _messageService.ShowError(_splashScreen.Form, ex, text);
        }

        public void SplashScreenShowError(string text)
        {
            if (_splashScreen.Form.InvokeRequired)
            {
                _splashScreen.Form.BeginInvoke(new MethodInvoker(() => SplashScreenShowError(text)));
                return;
            }

            _messageService.ShowError(_splashScreen.Form, text);
        }
    }
}
