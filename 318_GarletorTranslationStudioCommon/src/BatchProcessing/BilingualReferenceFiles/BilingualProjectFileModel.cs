using System.ComponentModel;
using System.Windows.Media;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	/// <summary>
	/// One row of the bilingual files page's grid: a project file of a target language's folder and the bilingual
	/// reference file it has for that language, read anew each time the row is told its files changed.
	/// </summary>
	public class BilingualProjectFileModel : INotifyPropertyChanged
	{
		private readonly Language _language;

		public BilingualProjectFileModel(Language language, IProjectFile projectFile)
		{
			_language = language;
			ProjectFile = projectFile;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IProjectFile ProjectFile { get; }

		public ImageSource ProjectFileTypeIcon { get; set; }

		/// <summary>
		/// The name of the file's bilingual reference file for the folder's language; null when it has none.
		/// </summary>
		public string BilingualReferenceFileName => (ProjectFile as ITranslatableFile)?.GetBilingualReferenceFile(_language)?.Filename;

		/// <summary>
		/// Tells the grid that every value of the row may have changed (a reference file was added or removed).
		/// </summary>
		public void RaisePropertyChanged()
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
		}
	}
}
