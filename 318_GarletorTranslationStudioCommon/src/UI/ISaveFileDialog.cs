namespace Garletor.TranslationStudio.Common.UI
{
  using System;
  using System.Windows.Forms;

  //
  // Summary:
  //     Prompts the user to select a location for saving a file.
  public interface ISaveFileDialog : IDisposable
  {
    /// <summary>
    /// When true, DefaultExt is appended to names typed without an extension.
    /// </summary>
    bool AddExtension { get; set; }

    /// <summary>
    /// For saving this is usually false, as the target file need not exist yet.
    /// </summary>
    bool CheckFileExists { get; set; }

    /// <summary>
    /// Returned without the leading period.
    /// </summary>
    string DefaultExt { get; set; }

    /// <summary>
    /// Label and pattern pairs, for example "Text files|*.txt|All files|*.*"; FilterIndex counts
    /// the pairs from one.
    /// </summary>
    string Filter { get; set; }

    bool OverwritePrompt { get; set; }

    bool SupportMultiDottedExtensions { get; set; }

    string FileName { get; set; }

    string Title { get; set; }

    #region Methods

    //
    // Summary:
    //     Adds a place to the System.Windows.Forms.FileDialog.CustomPlaces. This is purely
    //     for adding custom places.
    //
    // Parameters:
    //   fileDialogCustomPlace:
    //     The folder to be added.
    void AddCustomPlaces(FileDialogCustomPlace fileDialogCustomPlace);

    /// <summary>
    /// Modal with no owner; OK means FileName holds the chosen path.
    /// </summary>
    DialogResult ShowDialog();

    #endregion

    #region Properties

    //
    // Summary:
    //     Makes a copy of the current CustomFilePlaces. The copy should be placed back
    //     using the overloaded CustomFilePlaces set accessor. This allows add/remove/modify/etc.
    //     operations to be performed on a copy of the custom file places.
    FileDialogCustomPlacesCollection CustomPlaces { get; }

    //
    // Summary:
    //     Gets or sets the index in the filter.
    //
    // Returns:
    //     The filter.
    //
    // Exceptions:
    //   System.ArgumentException:
    //     The index is negative or larger than the total count according to the filter.
    int FilterIndex { get; set; }

    #endregion
  }
}
