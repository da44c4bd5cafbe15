/*
 * Declares operations to restart the studio and to start a process by file name.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IProcessStarter
    {
        void RestartStudio();
        void StartProcess(string fileName);
    }
}
