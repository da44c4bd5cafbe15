/*
 * Implements IProcessStarter by handing the restart to the desktop platform's studio object and
 * launching processes through Process.Start with the given file name.
 */
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.Desktop.Platform;
using System.Diagnostics;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class ProcessStarter : IProcessStarter
    {
        public void RestartStudio()
        {
            StudioPlatform.Studio.Restart();

        }
        public void StartProcess(string fileName)
        {
            Process.Start(fileName);
        }
    }
}
