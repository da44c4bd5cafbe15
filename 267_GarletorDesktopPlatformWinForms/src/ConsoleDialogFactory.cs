/*
 * Provides, as a MEF export, the factory that turns a block of text into a console dialog ready to
 * show.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Desktop.Platform.WinForms
{
    [Export(typeof (IConsoleDialogFactory))]
    internal class ConsoleDialogFactory : IConsoleDialogFactory
    {
        public IConsoleDialog CreateConsoleDialog(string content)
        {
            // Each call builds a new dialog titled with the running application's product name and
            // showing the given content.
            return new ConsoleDialog
                                     {
                                         Title = Application.ProductName,
                                         Icon = StudioIconSelector.GetApplicationIcon(),
                                         Message = content
                                     };
        }
    }
}
