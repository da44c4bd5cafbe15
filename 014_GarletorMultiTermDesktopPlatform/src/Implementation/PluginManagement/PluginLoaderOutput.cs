/*
 * Shows plugin-loading errors in a dialog owned by the splash screen's form, and does so from the
 * thread that owns that form. Each overload checks InvokeRequired; when called from another thread
 * it queues a call to itself with BeginInvoke and returns at once, so an off-thread caller does
 * not wait for the dialog.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement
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
                _splashScreen.Form.BeginInvoke((MethodInvoker) delegate
                {
                    SplashScreenShowError(text, ex);
                });
                return;
            }
            
            // Reached only on the form's own thread, either directly or through the queued call.
            _messageService.ShowError(_splashScreen.Form, ex, text);
        }

        public void SplashScreenShowError(string text)
        {
            if (_splashScreen.Form.InvokeRequired)
            {
                _splashScreen.Form.BeginInvoke((MethodInvoker)delegate
                {
                    SplashScreenShowError(text);
                });
                return;
            }

            _messageService.ShowError(_splashScreen.Form, text);
        }
    }
}
