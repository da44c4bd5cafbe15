/*
 * Contract for routing a launch request that carries a document path.
 */
namespace Garletor.TranslationStudio.ShellLauncher
{
    public interface ILauncherProxy
    {
        void Run(bool isFirstInstance, string path);
    }
}
