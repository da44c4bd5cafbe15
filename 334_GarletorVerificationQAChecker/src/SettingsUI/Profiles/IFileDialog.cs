/*
 * Abstracts file open and save prompts so callers can substitute implementations.
 */
namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
    public interface IFileDialog
    {
        string OpenFile(string title, string filter);

        string SaveFile(string title, string filter);
    }
}
