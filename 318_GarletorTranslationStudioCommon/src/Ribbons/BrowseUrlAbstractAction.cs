/*
 * Base for actions that open a web address. Execute hands the subclass's Url to the shell, which
 * opens it with the system's default handler.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.Ribbons
{
    internal abstract class BrowseUrlAbstractAction : AbstractAction
    {
        public override void Execute()
        {
            var processStartInfo = new ProcessStartInfo(Url)
            {
                UseShellExecute = true
            };

            Process.Start(processStartInfo);
        }

        protected abstract string Url { get; }
    }
}
