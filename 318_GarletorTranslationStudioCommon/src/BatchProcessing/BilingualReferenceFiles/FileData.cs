/*
 * Matches bilingual files (.sdlxliff, .ttx, .itd) to project source files and attaches them as
 * bilingual reference files for a target language, recording added paths in AddedFiles and
 * failures in FileErrors. Project must be set before any public member is used. Each candidate is
 * matched by name and folder structure, then sniffed for its languages, which can fill in the
 * target language, then checked against the existing target work file before
 * Project.AddBilingualReferenceFile is called. Nothing here clears the two lists, so results
 * accumulate across calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	public class FileData : IFileData
	{
		private static readonly string SdlxliffFileTypeExtension = ".sdlxliff";
		private static readonly string ItdFileTypeExtension = ".itd";
		private static readonly string TtxFileTypeExtension = ".ttx";

		/// <summary>
		/// These ids look up the ITD and TTX file type definitions in the filter manager, and every
		/// other extension goes to the native sniffer.
		/// </summary>
		private const string ItdFileTypeDefinitionId = "ITD v 1.0.0.0";
		private const string TTXFileTypeDefinitionId = "TTX 2.0 v 2.0.0.0";
		
		/// <summary>
		/// AddedFiles and FileErrors return these same lists rather than copies.
		/// </summary>
		private readonly List<string> _addedFiles;
		private readonly List<FileError> _fileErrors;
		private readonly INativeFileSniffer _nativeFileSniffer;

		public FileData(INativeFileSniffer nativeFileSniffer)
		{
			_nativeFileSniffer = nativeFileSniffer;
			_addedFiles = new List<string>();
			_fileErrors = new List<FileError>();
		}
		
		public IProject Project { get; set; }
		
		public Language SourceLanguage => Project.SourceLanguage;

		public List<string> AddedFiles => _addedFiles;

		public List<FileError> FileErrors => _fileErrors;

		/// <summary>
		/// Each path is handled on its own: an exception from one is recorded as an error for that
		/// path and the loop moves on to the next.
		/// </summary>
		public void AddBilingualReferenceFiles(ICollection<string> files, Language targetLanguage, ICollection<ITranslatableFile> targetFiles)
		{
			foreach (string file in files)
			{
				try
				{
					AddBilingualReferenceFile(file, targetLanguage, targetFiles);
				}
				catch (Exception e)
				{
					OnBilingualFileError(file, e.Message);
				}
			}
		}

		public void AddBilingualReferenceFilesFromMapFile(List<BilingualFileMapItem> bilingualFileMapItems, Folder folder)
		{
            foreach (BilingualFileMapItem bilingualFileMapItem in bilingualFileMapItems)
            {
                // The map's source name is resolved against the folder's FullPath in the source
                // language, and a miss is reported against the bilingual file rather than the
                // source file.
                ITranslatableFile translatableFile = Project.GetTranslatableFile(System.IO.Path.Combine(folder.FullPath, bilingualFileMapItem.SourceFile), Project.SourceLanguage);
                if (translatableFile != null)
                {
                    try
                    {
                        // The existing reference is removed before the new file is checked, so a
                        // file that then fails the check leaves the source with no reference for
                        // that language.
                        if (translatableFile.GetBilingualReferenceFile(bilingualFileMapItem.TargetLanguage) != null)
                            translatableFile.RemoveBilingualReferenceFile(bilingualFileMapItem.TargetLanguage);

                        // This is a local copy because CheckBilingualReferenceFile may replace it
                        // with the language detected in the file.
                        Language filterTargetLanguage = bilingualFileMapItem.TargetLanguage;

                        if (CheckBilingualReferenceFile(
							translatableFile.Project.FileTypeConfiguration.FilterManager,
							bilingualFileMapItem.BilingualFile,
							ref filterTargetLanguage))
                        {
                            Project.AddBilingualReferenceFile(bilingualFileMapItem.BilingualFile, translatableFile, filterTargetLanguage, false);
                            OnBilingualFileAdded(bilingualFileMapItem.BilingualFile);
                        }
                    }
                    catch (Exception e)
                    {
                        OnBilingualFileError(bilingualFileMapItem.BilingualFile, e.Message);
                    }
                }
                else
                {
                    OnBilingualFileError(bilingualFileMapItem.BilingualFile, String.Format(StringResources.PerfectMatch_AddFiles_UnableToMatchFileName, bilingualFileMapItem.SourceFile));
                }
            }
		}

		/// <summary>
		/// A null language means every project target language, and a null list means every
		/// source-language file. An exception on one file skips its remaining languages and moves
		/// on to the next file.
		/// </summary>
		public void RemoveBilingualReferenceFiles(ICollection<ITranslatableFile> files = null, Language targetLanguage = null)
		{
			Language[] langs = targetLanguage == null ? Project.TargetLanguages : new Language[] { targetLanguage };
			if (files == null)
			{
				files = Project.GetTranslatableFiles(Project.SourceLanguage);
			}

			foreach (var file in files)
			{
				try
				{
					foreach (Language lang in langs)
					{
						file.RemoveBilingualReferenceFile(lang);
					}
				}
				catch (Exception e)
				{
					OnBilingualFileError(file.FilenameInProject, e.Message);
				}
			}
		}

		private void AddBilingualReferenceFile(string filePath, Language targetLanguage, ICollection<ITranslatableFile> targetFiles)
		{
			string errorMessage;
			
			// Names must match when the caller gave no files, so the whole project is searched, or
			// gave several. With exactly one chosen file, the bilingual file is tied to it
			// whatever its name.
			var requireNameMatch = false;
			if (targetFiles == null)
			{
				targetFiles = Project.GetTranslatableFiles(Project.SourceLanguage);
				requireNameMatch = true;
			}
			else if (targetFiles.Count > 1)
			{
				requireNameMatch = true;
			}

			// find the matching source file
			List<KeyValuePair<ITranslatableFile, int>> matchingFiles = GetMatchingFiles(filePath, targetFiles, requireNameMatch);
			// If nothing matches, a path folder named after a target language's ISO abbreviation
			// makes the search repeat over that language's files, keeping the same name rule.
			var sourceLanguage = GetLanguageFromPath(filePath);
			if (matchingFiles.Count == 0 && sourceLanguage != null)
			{
				// try match by folder name
				targetFiles = Project.GetTranslatableFiles(sourceLanguage);
				matchingFiles = GetMatchingFiles(filePath, targetFiles, requireNameMatch);
			}
			if (matchingFiles.Count == 0)
			{
				errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_UnableToMatchFileName, filePath);
				OnBilingualFileError(filePath, errorMessage);
				return;
			}

			// check bilingual reference file details
			if (!CheckBilingualReferenceFile(Project.FileTypeConfiguration.FilterManager, filePath, ref targetLanguage))
			{
				// CheckBilingualReferenceFile has already recorded any error, and it may have
				// replaced an invalid targetLanguage with the detected one.
				return;
			}

			// find the best match from the matching files
			ITranslatableFile translatableSourceFile = null;
			// Keeps the highest score among files with no reference yet for this language, and
			// ties keep the earlier file. For scores 1 and 3, the 3 wins unless it already has a
			// reference, in which case the 1 is used.
			var bestMatchCount = -1;
			foreach (KeyValuePair<ITranslatableFile, int> matchingFile in matchingFiles)
			{
				if (matchingFile.Value > bestMatchCount)
				{
					// ignore where the translatable file already has a reference file for the language
					if (matchingFile.Key.GetBilingualReferenceFile(targetLanguage) == null)
					{
						bestMatchCount = matchingFile.Value;
						translatableSourceFile = matchingFile.Key;
					}
				}
			}
			// check bilingual file reference is the same as the work file
			if (translatableSourceFile == null)
			{
				// This is also reached when every candidate already has a reference for the
				// language.
				errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_UnableToMatchFileName, filePath);
				OnBilingualFileError(filePath, errorMessage);
				return;
			}
			// This is the target-language work file at the same project path, and the bilingual
			// file is rejected if its path equals that file's path, ignoring case.
			var translatableTargetFile = Project.GetTranslatableFile(translatableSourceFile.FilenameInProject, targetLanguage);
			if (translatableTargetFile != null && translatableTargetFile.LocalFilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase))
			{
				OnBilingualFileError(filePath, StringResources.BatchProcessingWizard_BilingualFilesWizardPage_BilingualReferenceSameAsWorkFile);
				return;
			}
			// If that work file's path is not among the project's target-language files, the file
			// is skipped without recording an error or an addition.
			if (translatableTargetFile != null && !Project.GetTranslatableFiles(targetLanguage).Any(item => String.Compare(item.LocalFilePath, translatableTargetFile.LocalFilePath, StringComparison.OrdinalIgnoreCase) == 0))
			{
				return;
			}
			Project.AddBilingualReferenceFile(filePath, translatableSourceFile, targetLanguage, false);
			OnBilingualFileAdded(filePath);
		}

		/// <summary>
		/// Pairs each candidate with its MatchingPathSegments score. With one file and no name
		/// rule, that file is returned even with a score of 0; otherwise only files scoring above 0
		/// are returned, in collection order.
		/// </summary>
		private List<KeyValuePair<ITranslatableFile, int>> GetMatchingFiles(string filePath, ICollection<ITranslatableFile> targetFiles, bool requireNameMatch)
		{
			var result = new List<KeyValuePair<ITranslatableFile, int>>();

			// if not name match required and there is only one source file then use that file
			if (!requireNameMatch && targetFiles.Count == 1)
			{
				var targetFile = targetFiles.FirstOrDefault();
				result.Add(new KeyValuePair<ITranslatableFile, int>(targetFile, MatchingPathSegments(targetFile?.FilenameInProject, filePath)));
				return result;
			}

			// otherwise get the best match on folder structure
			foreach (var file in targetFiles)
			{
				var matchingFolderDepth = MatchingPathSegments(file.FilenameInProject, filePath);
				if (matchingFolderDepth > 0)
				{
					result.Add(new KeyValuePair<ITranslatableFile, int>(file, matchingFolderDepth));
				}
			}
			return result;
		}

		/// <summary>
		/// Scores 0 when the names differ, otherwise 1 plus the number of parent folders that
		/// agree, compared case-insensitively from the innermost outwards up to the first
		/// difference. For a\b\foo.docx against C:\x\b\foo.docx.sdlxliff, the names match (1), b
		/// equals b (2), then a differs from x, so the score is 2.
		/// </summary>
		private int MatchingPathSegments(string projectFilePath, string matchCandidateFilePath)
		{
			var result = 0;
			if (!MatchingFileNames(Path.GetFileName(projectFilePath), Path.GetFileName(matchCandidateFilePath)))
			{
				return result;
			}
			result++; // we've got a name match so at least that counts as 1

			var projectFolder = Path.GetDirectoryName(projectFilePath);
			var candidateFolder = Path.GetDirectoryName(matchCandidateFilePath);
			// A project file with no folder, or a candidate with none, counts only the name match.
			if (string.IsNullOrEmpty(projectFolder) || string.IsNullOrEmpty(candidateFolder))
			{
				return result;
			}

			var projectFolderSegments = projectFolder.Split('\\');
			var candidateFolderSegments = candidateFolder.Split('\\');

			for (var index = 0; index < Math.Min(projectFolderSegments.Length, candidateFolderSegments.Length); index++)
			{
				if (string.Compare(projectFolderSegments[projectFolderSegments.Length - (index + 1)], candidateFolderSegments[candidateFolderSegments.Length - (index + 1)], true) != 0)
				{
					return result;
				}
				result++;
			}
			return result;
		}

		/// <summary>
		/// Drops the bilingual extension and, if it starts with the source extension, the segment
		/// before it, then compares the rest with the source name ignoring case. For foo.docx
		/// against foo.docx.sdlxliff, the segments are foo, docx and sdlxliff: sdlxliff passes,
		/// docx is dropped, and foo equals foo. foo.sdlxliff matches too.
		/// </summary>
		private bool MatchingFileNames(string sourceFilename, string matchCandidateFileName)
		{
			// strip extension from source name
			var sourceName = sourceFilename;
			var sourceExtension = "";
			var lastDotInSource = sourceFilename.LastIndexOf('.');
			if (lastDotInSource != -1)
			{
				sourceName = sourceFilename.Substring(0, lastDotInSource);
				sourceExtension = sourceFilename.Substring(lastDotInSource + 1);
			}

			var segments = matchCandidateFileName.Split('.');
			var segmentToCheck = segments.Length - 1;
			// extension must be a bilingual file extension
			if (!IsBilingualExtension("." + segments[segmentToCheck]))
			{
				return false;
			}
			segmentToCheck--;
			if (!string.IsNullOrEmpty(sourceExtension))
			{
				// expecting the source extension
				if (segments[segmentToCheck].StartsWith(sourceExtension, StringComparison.OrdinalIgnoreCase))
				{
					// segment is e.g. docx in foo.docx.sdlxliff
					// so we check one segment further back
					segmentToCheck--;
				}
			}
			// add all segments back together with '.' separator
			var candidateName = "";
			for (var index = 0; index <= segmentToCheck; index++)
			{
				if (!string.IsNullOrEmpty(candidateName))
				{
					candidateName += ".";
				}
				candidateName += segments[index];
			}
			return (string.Compare(candidateName, sourceName, true) == 0);
		}

		private bool IsBilingualExtension(string extension)
		{
			return extension.Equals(SdlxliffFileTypeExtension, StringComparison.OrdinalIgnoreCase) ||
				   extension.Equals(TtxFileTypeExtension, StringComparison.OrdinalIgnoreCase) ||
				   extension.Equals(ItdFileTypeExtension, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns true only when the sniffed file is supported, its source language is valid and
		/// equals the project's, and it has a valid detected target language. That language must
		/// equal targetLanguage when targetLanguage is valid, or else be a project target language,
		/// in which case it is passed back through ref.
		/// </summary>
		private bool CheckBilingualReferenceFile(IFileTypeManager fileTypeManager, string filePath, ref Language targetLanguage)
		{
			string errorMessage;
			try
			{
				var sniffInfo = GetBilingualFileSniffer(fileTypeManager, filePath);
				if (sniffInfo == null)
				{
					// A null result means nothing sniffed the file, as with an .itd or .ttx file
					// whose file type definition is not found.
					errorMessage = String.Format(StringResources.PerfectMatch_LegacyBilingualFile, filePath);
					OnBilingualFileError(filePath, errorMessage);
					return false;
				}
				else if (!sniffInfo.IsSupported)
				{
					errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_InvalidOrUnsupportedSdlxliff, filePath);
					OnBilingualFileError(filePath, errorMessage);
					return false;
				}

				// check that source language is valid and matches
				if (sniffInfo.DetectedSourceLanguage == null || !sniffInfo.DetectedSourceLanguage.First.IsValid ||
					!sniffInfo.DetectedSourceLanguage.First.Equals(Project.SourceLanguage))
				{
					errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_InvalidSourceLanguage, filePath);
					OnBilingualFileError(filePath, errorMessage);
					return false;
				}

				// check target language is valid and matches
				if (sniffInfo.DetectedTargetLanguage != null && sniffInfo.DetectedTargetLanguage.First.IsValid)
				{
					if (targetLanguage.IsValid)
					{
						if (!sniffInfo.DetectedTargetLanguage.First.Equals(targetLanguage))
						{
							errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_NotMatchingTargetLanguage, filePath);
							OnBilingualFileError(filePath, errorMessage);
							return false;
						}
					}
					else
					{
						// check that the target language is even in project target languages and we support it
						var matchingTargetLanguage = Array.Find(Project.TargetLanguages, language => language.Equals(sniffInfo.DetectedTargetLanguage.First));
						// A detected language outside the project's targets fails without
						// recording an error.
						if (matchingTargetLanguage == null)
						{
							return false;
						}
						targetLanguage = sniffInfo.DetectedTargetLanguage.First;
					}
				}
				else 
				{
                    // no errors for undetectable language because the correct language for the target folder is known
                    if (targetLanguage.IsValid)
                    {
                        // Only a valid caller language produces this error; with an invalid one,
                        // the file fails silently.
                        errorMessage = String.Format(StringResources.PerfectMatch_AddFiles_InvalidTargetLanguage, filePath);
                        OnBilingualFileError(filePath, errorMessage);
                    }
					return false;
				}
			}
			catch (Exception e)
			{
				// Any exception, including one from sniffing, is recorded against the path.
				OnBilingualFileError(filePath, e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Chooses the sniffer by extension. The comparison is case-sensitive, so an upper-case
		/// .TTX or .ITD goes to the native sniffer.
		/// </summary>
		private SniffInfo GetBilingualFileSniffer(IFileTypeManager fileTypeManager, string filePath)
		{
			var extension = Path.GetExtension(filePath);
			var itdFileTypeDefinitionId = new FileTypeDefinitionId(ItdFileTypeDefinitionId);
			var ttxFileTypeDefinitionId = new FileTypeDefinitionId(TTXFileTypeDefinitionId);

			if (extension == ItdFileTypeExtension)
			{
				var fileTypeDefinition = fileTypeManager.FindFileTypeDefinition(itdFileTypeDefinitionId);
				return fileTypeDefinition?.SniffFile(filePath, null, null, null, null);
			}
			if (extension == TtxFileTypeExtension)
			{
				var fileTypeDefinition = fileTypeManager.FindFileTypeDefinition(ttxFileTypeDefinitionId);
				return fileTypeDefinition?.SniffFile(filePath, null, null, null, null);
			}
			return _nativeFileSniffer.Sniff(filePath, null, null, null, null);
		}

		/// <summary>
		/// Returns the first project target language, in project order, whose ISO abbreviation
		/// equals any backslash-separated path segment, including the file name, ignoring case.
		/// Returns null if none does.
		/// </summary>
		private Language GetLanguageFromPath(string path)
		{
			// try to match against bilingual files by checking whether folder == 'cultureName'
			var segments = path.Split('\\');
			if (segments.Length == 0)
			{
				return null;
			}
			foreach (var language in Project.TargetLanguages)
			{
				var langCode = language.IsoAbbreviation;
				if (segments.Any(item => string.Compare(item, langCode, StringComparison.InvariantCultureIgnoreCase) == 0))
				{
					return language;
				}
			}
			return null;
		}

        private void OnBilingualFileError(string filePath, string errorMessage)
        {
            _fileErrors.Add(new FileError
			{
                ErrorMessage = errorMessage,
                FilePath = filePath,
                Severity = ErrorLevel.Error
            });
        }

        private void OnBilingualFileAdded(string filePath)
        {
            _addedFiles.Add(filePath);
        }

		/// <summary>
		/// True when the project has a file at that project path in the given language.
		/// </summary>
		public bool HasTranslatableFile(string projectFilePath, Language language)
		{
			return Project.GetTranslatableFile(projectFilePath, language) != null;
		}
	}
}
