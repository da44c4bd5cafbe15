namespace Garletor.Verification.QAChecker.SettingsUI.GenericFileDialog
{
    /// <summary>
    /// Interface for file dialog.
    /// </summary>
   public interface IFileDialog
    {
       /// <summary>
       /// Returns the chosen path for the given title and filter.
       /// </summary>
       string OpenFile(string title, string filter);

       /// <summary>
       /// Returns the path chosen for saving, using the same title and filter rules as OpenFile.
       /// </summary>
       string SaveFile(string title, string filter);
    }
}
