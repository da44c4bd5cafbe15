using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	/// <summary>
	/// Job that adds the bilingual reference files a map file names. The map is an XML file (the filter the open
	/// dialog offers) whose File elements each pair a source file, named relative to the folder picked, with the
	/// bilingual file for a target language:
	/// <c>&lt;BilingualFileMap&gt;&lt;File SourceFile="manual\intro.docx" BilingualFile="de\intro.docx.sdlxliff" TargetLanguage="de-DE" /&gt;&lt;/BilingualFileMap&gt;</c>.
	/// A bilingual file named relative to the map is looked for beside it. Pairs whose bilingual file doesn't exist
	/// are left out; when none is left, or none of the source files is in the project, the user is told and nothing
	/// is added.
	/// </summary>
	internal class AddBilingualFilesFromMapFileJobRequest : AbstractAddBilingualFilesJobRequest
	{
		private readonly Folder _folder;
		private readonly string _mapFile;
		private readonly IMessageService _messageService;

		public AddBilingualFilesFromMapFileJobRequest(IFileData fileData, Folder folder, string mapFile, IMessageService messageService)
			: base(fileData, StringResources.AddBilingualReferenceFilesJobRequest_Name)
		{
			_folder = folder;
			_mapFile = mapFile;
			_messageService = messageService;
		}

		protected override void ProcessFiles()
		{
			var items = ReadMapFile(_mapFile).Where(item => File.Exists(item.BilingualFile)).ToList();
			if (items.Count == 0)
			{
				_messageService.ShowError(StringResources.PerfectMatch_AddFilesUsingMapFile_NoBilingualFilesFound);
				return;
			}

			var folderPath = _folder?.FullPath ?? string.Empty;
			if (!items.Any(item => FileData.HasTranslatableFile(Path.Combine(folderPath, item.SourceFile), FileData.SourceLanguage)))
			{
				_messageService.ShowError(StringResources.PerfectMatch_AddFilesUsingMapFile_NoProjectFilesFound);
				return;
			}

			FileData.AddBilingualReferenceFilesFromMapFile(items, _folder);
		}

		/// <summary>
		/// The pairs the map file holds, each bilingual file as a full path.
		/// </summary>
		internal static List<BilingualFileMapItem> ReadMapFile(string mapFile)
		{
			var mapFolder = Path.GetDirectoryName(Path.GetFullPath(mapFile)) ?? string.Empty;
			return XDocument.Load(mapFile).Root.Elements("File")
				.Where(element => !string.IsNullOrEmpty((string)element.Attribute("SourceFile")) &&
					!string.IsNullOrEmpty((string)element.Attribute("BilingualFile")) &&
					!string.IsNullOrEmpty((string)element.Attribute("TargetLanguage")))
				.Select(element => new BilingualFileMapItem
				{
					SourceFile = (string)element.Attribute("SourceFile"),
					BilingualFile = Path.Combine(mapFolder, (string)element.Attribute("BilingualFile")),
					TargetLanguage = new Language((string)element.Attribute("TargetLanguage"))
				})
				.ToList();
		}
	}
}
