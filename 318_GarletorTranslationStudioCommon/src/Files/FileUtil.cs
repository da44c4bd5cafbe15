using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// Builds the filters of the dialogs that open files for a project: first one filter for every file the
	/// file types support, then one filter for each file type definition, in the file type manager's order
	/// (so definition i is filter i + 2 of a Windows Forms dialog).
	/// </summary>
	public static class FileUtil
	{
		/// <summary>
		/// The characters a file name can't hold, as the user reads them (those that print, separated by spaces).
		/// </summary>
		public static string GetInvalidFileNameCharsString()
		{
			return string.Join(" ", Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)));
		}

		/// <summary>
		/// The characters a folder's path can't hold, as the user reads them (those that print, separated by spaces).
		/// </summary>
		public static string GetInvalidFilePathCharsString()
		{
			return string.Join(" ", Path.GetInvalidPathChars().Where(c => !char.IsControl(c)));
		}

		/// <summary>
		/// The filters as display names and their ";"-separated wildcards.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, string>> BuildOpenDialogFilter(IFileTypeManager filterManager)
		{
			var definitions = filterManager.FileTypeDefinitions
				.Select(definition => definition.FileTypeInformation)
				.Select(information => new KeyValuePair<string, string>(information.FileTypeName?.Content, information.FileDialogWildcardExpression ?? string.Empty))
				.ToList();

			var allWildcards = definitions
				.SelectMany(definition => definition.Value.Split(';'))
				.Select(wildcard => wildcard.Trim())
				.Where(wildcard => wildcard.Length != 0)
				.Distinct()
				.ToArray();

			var filters = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>(StringResources.FileUtil_AllSupportedFiles, string.Join(";", allWildcards))
			};
			filters.AddRange(definitions);
			return filters;
		}

		/// <summary>
		/// The same filters in the "name|wildcards|name|wildcards" form of a Windows Forms file dialog.
		/// </summary>
		public static string BuildOpenDialogFileFilter(IFileTypeManager filterManager)
		{
			return string.Join("|", BuildOpenDialogFilter(filterManager).Select(filter => filter.Key + "|" + filter.Value));
		}

		/// <summary>
		/// The project file of the project in place made for a file opened from disk: beside the file, named after it and
		/// its languages (so the file opened for another language pair gets a project of its own). The project keeps
		/// the file where it is and its target language files in a folder of each language beside it. The file type
		/// manager is the one the file is opened with; the name does not depend on the file type.
		/// </summary>
		public static string MakeDefaultInPlaceProjectFilePath(string filePath, IFileTypeManager filterManager, Language sourceLanguage, Language targetLanguage)
		{
			string languages = LanguageBase.IsNullOrInvalid(targetLanguage)
				? sourceLanguage.IsoAbbreviation
				: sourceLanguage.IsoAbbreviation + "_" + targetLanguage.IsoAbbreviation;
			return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(filePath)),
				Path.GetFileName(filePath) + "." + languages + FileTypes.ProjectFileExtension);
		}

		/// <summary>
		/// The file the editor opens for a file opened from disk in a project in place: its copy in the target
		/// language's folder beside it, or, without a target language, the file itself.
		/// </summary>
		public static string MakeDefaultBingualFilePath(string filePath, IFileTypeManager filterManager, Language sourceLanguage, Language targetLanguage)
		{
			string fullPath = Path.GetFullPath(filePath);
			if (LanguageBase.IsNullOrInvalid(targetLanguage))
			{
				return fullPath;
			}
			return Path.Combine(Path.GetDirectoryName(fullPath), targetLanguage.IsoAbbreviation, Path.GetFileName(fullPath));
		}

		/// <summary>
		/// The source language files of the given files, whose native originals are downloaded from the project's
		/// server beside them: each once, and none that is only local (added here and not on the server yet).
		/// </summary>
		public static IProjectFile[] GetSourceFilesForDownload(IProjectFile[] files)
		{
			return files.OfType<ITranslatableFile>()
				.Select(file => file.IsSource ? file : file.SourceLanguageFile)
				.Where(file => file != null && file.LocalFileState != LocalFileState.New && file.LocalFileState != LocalFileState.AddedLocally)
				.GroupBy(file => file.Guid)
				.Select(group => (IProjectFile)group.First())
				.ToArray();
		}
	}
}
