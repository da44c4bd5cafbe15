/*
 * WPF message dialog window; SetData hands the window to the model before making it the
 * DataContext, so the model can close the window when a button is pressed.
 */
using Microsoft.Extensions.Logging;
using Garletor.Platform.Interfaces.UI;


namespace Garletor.Platform.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for MessageDialog.xaml
    /// </summary>
    public partial class MessageDialog : DisplayWindow, IWindow<IMessageDialogViewModel>
    {
        public MessageDialog(ILoggerFactory loggerFactory) 
            : base(loggerFactory)
        {
            InitializeComponent();
        }

        public void SetData(IMessageDialogViewModel model)
        {
            model.SetWindow(this);
            DataContext = model;
        }
    }
}
