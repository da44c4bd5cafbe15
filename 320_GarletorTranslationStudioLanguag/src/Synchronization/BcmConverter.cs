/*
 * Converts BCM documents, which are JSON, to SDLXLIFF files and back. ConvertToSdlxliff
 * deserializes the BCM JSON and can fetch dependency files through the StudioBFF service. It then
 * picks one of three BcmToFileConverter creation paths, depending on whether a source file exists
 * and whether it is native, writes the SDLXLIFF, and records the file size before saving the
 * project. The reverse direction uses FileToBcmConverter either to build a fresh document with
 * dependencies or to update an original BCM document read from disk. Failures inside the async
 * conversions are logged and swallowed; ConvertToBcmDocumentAndDependencies rethrows them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmConverters.Helpers;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using DependencyFileModel = Garletor.ApiClientSdk.StudioBFF.Models.DependencyFile;
using DependencyFileUsage = Garletor.Core.Bcm.BcmModel.DependencyFileUsage;
using SdlxliffFilterComponentBuilder = Garletor.FileTypeSupport.Bilingual.GarletorXliff.GarletorXliffFilterComponentBuilder;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public class BcmConverter : IBcmConverter
	{
		/// <summary>
		/// IsNativeSourceFile compares against this with a case-sensitive EndsWith.
		/// </summary>
		private const string GarletorXliffFileExtension = ".sdlxliff";
		private const string MaximumFileEmbedSetting = "MaximumFileEmbed";
		private readonly IDirectory _directoryWrapper;

		/// <summary>
		/// Holds only the SDLXLIFF filter and is used only by ConvertToBcmDocumentAndDependencies.
		/// ConvertToSdlxliff uses the project's own filter manager instead.
		/// </summary>
		private readonly PocoFilterManager _fileTypeManager;
		private readonly ILogger _logger;

		public BcmConverter(
			IDirectory directoryWrapper,
			ILoggerFactory loggerFactory)
		{
			_fileTypeManager = new PocoFilterManager();
			_fileTypeManager.AddFileTypeDefinition(new SdlxliffFilterComponentBuilder());
			_logger = loggerFactory.CreateLogger<BcmConverter>();
			_directoryWrapper = directoryWrapper;
		}

		/// <summary>
		/// Creates one DependencyFile for each dependency listed in any document's metadata.
		/// Embedded content is looked up by Id in processedFiles, and an Id with no match gets null
		/// content. ToDictionary throws if processedFiles repeats an Id. Usage is parsed ignoring
		/// case and falls back to Source when it cannot be parsed.
		/// </summary>
		private List<DependencyFile> CombineMetadataWithProcessedContent(BcmMetaDataResponse metadataResponse, List<DependencyFileModel> processedFiles)
		{
			Dictionary<string, string> dependencyFilesWithEmbeddedContent = processedFiles?.ToDictionary(df => df.Id, df => df.EmbeddedContent) ?? new Dictionary<string, string>();

			var result = new List<DependencyFile>();
			foreach (var documentMetadataModel in metadataResponse.Items)
			{
				foreach (var depFile in documentMetadataModel.DependencyFiles)
				{
					dependencyFilesWithEmbeddedContent.TryGetValue(depFile.Id, out var embeddedContent);

					result.Add(new DependencyFile(depFile.Id)
					{
						Location = depFile.Location,
						Provider = depFile.Provider,
						EmbeddedContent = embeddedContent,
						FileName = Path.GetFileName(depFile.Name),
						Usage = Enum.TryParse(depFile.Usage, true, out DependencyFileUsage usageEnum) ? usageEnum : DependencyFileUsage.Source
					});
				}
			}

			return result;
		}

		public async Task ConvertToSdlxliff(
			string bcmDocumentData,
			IProjectFile file,
			IStudioBFFService studioBFFService = null,
			IProjectFile sourceFile = null)
		{
			// These argument checks run before Task.Run, so their exceptions reach the caller.
			// Exceptions inside the task are only logged.
			if (bcmDocumentData == null)
			{
				throw new ArgumentNullException(nameof(bcmDocumentData));
			}

			var sdlxliffFilePath = file.LocalFilePath;
			if (string.IsNullOrWhiteSpace(sdlxliffFilePath))
			{
				throw new ArgumentException(nameof(sdlxliffFilePath));
			}

			// The output folder must exist before the converter writes the SDLXLIFF path.
			EnsureFolderExists(sdlxliffFilePath);

			// The awaited task always completes normally, because the catch block logs any
			// exception and returns. The caller cannot tell a failed conversion from a successful
			// one.
			await Task.Run(async () =>
			{
				try
				{
					// JSON nested deeper than 200 levels throws here, and that exception is caught
					// and logged below.
					var bcmDocument = JsonConvert.DeserializeObject<Document>(bcmDocumentData, new JsonSerializerSettings { MaxDepth = 200 });
					var fileTypeManager = file.Project.FileTypeConfiguration.FilterManager;
					// Uses the path of the first revision when sourceFile is a language file, and
					// null otherwise.
					string sourceFilePath = (sourceFile as ILanguageFile)?.Revisions?.FirstOrDefault()?.LocalFilePath;

					// studioBFFService defaults to null; without it no dependency files are fetched.
					var allDependencyFiles = new List<DependencyFile>();
					if (studioBFFService != null)
					{
						var metadataResponse  = await studioBFFService.GetBcmDocumentsMetaDataAsync(file.Project.Guid.ToString(), new string[] { file.Guid.ToString() }, false, true).ConfigureAwait(false);
						List<DependencyFileModel> bffDependencyFiles;

						bffDependencyFiles = await studioBFFService.GetDependencyFilesEncodedAsync(file.Project.Guid.ToString(), file.Guid.ToString()).ConfigureAwait(false);

						allDependencyFiles = CombineMetadataWithProcessedContent(metadataResponse, bffDependencyFiles);
					}
					BcmToFileConverter converter;
					// Without a source file, the converter builds the SDLXLIFF from the BCM
					// document and the dependency files alone.
					if (sourceFile == null)
					{
						converter = await BcmToFileConverter.CreateAsync(
							bcmDocument,
							sdlxliffFilePath,
							allDependencyFiles,
							fileTypeManager,
							null,
							LanguageRegistryApi.Instance.CultureMetadataManager);

						converter.FileTypeManager = fileTypeManager;
					}
					else
					{
						// A non-SDLXLIFF source goes through the overload that accepts dependency
						// files. If the file type has no dependency file Id, the source path is
						// dropped to null.
						if (IsNativeSourceFile(sourceFilePath))
						{
							var dependencyFileId = ConverterDependencyFileHelper.GetDependencyFileId(bcmDocument.Files[0].FileTypeDefinitionId, fileTypeManager);
							if (string.IsNullOrEmpty(dependencyFileId))
							{
								sourceFilePath = null;
							}

							converter = await BcmToFileConverter.CreateAsync(
								bcmDocument,
								sourceFilePath,
								sdlxliffFilePath,
								allDependencyFiles,
								fileTypeManager,
								LanguageRegistryApi.Instance.CultureMetadataManager,
								true);
						}
						else
						{
							// An SDLXLIFF source uses the overload that takes no dependency files.
							converter = await BcmToFileConverter.CreateAsync(
								bcmDocument,
								sourceFilePath,
								sdlxliffFilePath,
								fileTypeManager,
								LanguageRegistryApi.Instance.CultureMetadataManager);
						}

						// if custom config is present, file metadata snapshot source is the project config, therefore the maximum file size
						// will be updated on the bilingual filter values with the value from the project config settings
						if (fileTypeManager.SettingsBundle != null)
						{
							string sdlxliffFileTypeDefinitionID = fileTypeManager.DefaultBilingualFileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id;
							fileTypeManager.SettingsBundle.GetSettingsGroup(sdlxliffFileTypeDefinitionID)
								.GetSetting<string>(MaximumFileEmbedSetting).Value = file.Project.Settings.GetSettingsGroup(sdlxliffFileTypeDefinitionID)
								.GetSetting<string>(MaximumFileEmbedSetting).Value;
						}

						converter.FileTypeManager = fileTypeManager;
					}

					// Limits the conversion to translatable content.
					converter.ContentRestriction = ContentRestriction.TranslatableOnly;
					converter.Convert();
					// The size is read only after Convert has written the file. Saving the project
					// persists the new size.
					file.UpdateFileSize(new FileInfo(sdlxliffFilePath).Length);
					file.Project.Save();
				}
				catch (Exception ex)
				{
					_logger.LogError(ex, ex.Message);
				}
			}).ConfigureAwait(false);
		}

		/// <summary>
		/// Runs the update on the thread pool and blocks on Result. Path validation errors thrown
		/// inside the task therefore surface wrapped in an AggregateException, while conversion
		/// errors yield null.
		/// </summary>
		public Document UpdateBcmFromSdlxliff(
			string sdlxliffFilePath,
			string originalDocumentFilePath,
			CultureCode sourceCultureInfo,
			CultureCode targetCultureInfo)
		{
			var updatedBcmDocumentTask = Task.Run(async () =>
			{
				return await UpdateBcmFromSdlxliffFile(sdlxliffFilePath, originalDocumentFilePath, sourceCultureInfo, targetCultureInfo).ConfigureAwait(false);
			});

			return updatedBcmDocumentTask.Result;
		}

		/// <summary>
		/// Validation and conversion errors are logged and then rethrown. subContentFileSize is
		/// passed through to the converter unchanged.
		/// </summary>
		public (Document bcmDocument, List<DependencyFile> dependencyFiles) ConvertToBcmDocumentAndDependencies(string sdlxliffFilePath, int subContentFileSize = 1024)
		{
			ValidatePath(sdlxliffFilePath);

			try
			{
				var converter = new FileToBcmConverter(sdlxliffFilePath, LanguageRegistryApi.Instance.CultureMetadataManager)
				{
					FileTypeManager = _fileTypeManager,
					GenerateContextsDependencyFile = false,
					GenerateFlatFormat = true
				};

				return LegacyAsyncHelpers.WrapAsyncCode(() => converter.ConvertToBcmDocumentAndDependenciesAsync(subContentFileSize));
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Reads and deserializes the original BCM JSON, then lets the converter update that
		/// document from the SDLXLIFF. Returns null if any step inside the try fails.
		/// </summary>
		private async Task<Document> UpdateBcmFromSdlxliffFile(
			string sdlxliffFilePath,
			string originalDocumentFilePath,
			CultureCode sourceCultureInfo,
			CultureCode targetCultureInfo)
		{
			ValidatePath(sdlxliffFilePath);
			try
			{
				var converter = new FileToBcmConverter(
					sdlxliffFilePath,
					LanguageRegistryApi.Instance.CultureMetadataManager,
					sourceCultureInfo,
					targetCultureInfo) { GenerateFlatFormat = true };

				string cachedFileContent;
				Document bcmDocument;
				using (StreamReader sr = new StreamReader(originalDocumentFilePath))
				{
					cachedFileContent = sr.ReadToEnd();
					bcmDocument = JsonConvert.DeserializeObject<Document>(cachedFileContent, new JsonSerializerSettings { MaxDepth = 200 });
				}

				return await Task.Run(() => converter.ConvertToBcmDocumentAndUpdateAsync(bcmDocument)).ConfigureAwait(false);

			}
			catch (Exception ex)
			{
				_logger.LogError(ex, ex.Message);
			}

			return null;
		}

		/// <summary>
		/// A blank path gives an ArgumentException whose message is the parameter name. A path to a
		/// missing file gives a FileNotFoundException.
		/// </summary>
		private static void ValidatePath(string sdlxliffFilePath)
		{
			if (string.IsNullOrWhiteSpace(sdlxliffFilePath))
			{
				throw new ArgumentException(nameof(sdlxliffFilePath));
			}

			if (!System.IO.File.Exists(sdlxliffFilePath))
			{
				throw new FileNotFoundException("Source SDLXLIFF file not found!", sdlxliffFilePath);
			}
		}

		private DependencyFile CreateDependencyFile(DependencyFileModel bffDependencyFile)
		{
			DependencyFileUsage usage;
			return new DependencyFile(bffDependencyFile.Id)
			{
				EmbeddedContent = bffDependencyFile.EmbeddedContent,
				FileName = Path.GetFileName(bffDependencyFile.Name),
				Location = bffDependencyFile.Location,
				Provider = bffDependencyFile.Provider,
				Usage = Enum.TryParse(bffDependencyFile.Usage, true, out usage) ? usage : DependencyFileUsage.Source
			};
		}

		/// <summary>
		/// Creates the parent directory of filePath only when it is absent.
		/// </summary>
		private void EnsureFolderExists(string filePath)
		{
			string directoryPath = Path.GetDirectoryName(filePath);
			if (!_directoryWrapper.Exists(directoryPath))
			{
				_directoryWrapper.CreateDirectory(directoryPath);
			}
		}

		private bool IsNativeSourceFile(string sourceFilePath)
		{
			return !sourceFilePath.EndsWith(GarletorXliffFileExtension);
		}
	}
}
