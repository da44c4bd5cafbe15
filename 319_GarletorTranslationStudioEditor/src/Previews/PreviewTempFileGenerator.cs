using System;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// Writes a document's file as its file type generates it into a temporary file, from the document's content as
	/// the editor holds it: its target, or for a source preview its source (put in place of the target).
	/// </summary>
	public class PreviewTempFileGenerator
	{
		/// <summary>
		/// The temporary file of the document's first file (named as its original file); the caller disposes it,
		/// which deletes it.
		/// </summary>
		public TempFileManager Generate(TranslatableDocument document, bool source)
		{
			var fileProperties = document.FileProperties.FirstOrDefault();
			var originalPath = fileProperties?.FileConversionProperties.OriginalFilePath ?? fileProperties?.FileConversionProperties.InputFilePath;
			if (originalPath == null)
			{
				throw new InvalidOperationException(StringResources.PreviewManager_ExternalPreviewError);
			}
			var filterManager = document.Descriptor.FilterManager;
			var previewFile = new TempFileManager(Path.GetFileName(originalPath));
			try
			{
				using (var bilingualFile = new TempFileManager(Path.GetFileName(originalPath) + ".sdlxliff"))
				{
					var toBilingual = filterManager.GetConverterToDefaultBilingual(document.NativeBilingualDocument.ContentOutput, bilingualFile.FilePath);
					if (document.FileProperties.Length > 1)
					{
						toBilingual.AddBilingualProcessor(new FirstFileFilter());
					}
					toBilingual.Parse();

					var toNative = filterManager.GetConverterToNative(bilingualFile.FilePath, Path.GetDirectoryName(previewFile.FilePath), null);
					if (source)
					{
						toNative.AddBilingualProcessor(new SourceAsTarget());
					}
					toNative.Parse();
				}
				if (!File.Exists(previewFile.FilePath))
				{
					throw new FileNotFoundException(StringResources.PreviewManager_ExternalPreviewError, previewFile.FilePath);
				}
				return previewFile;
			}
			catch
			{
				previewFile.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Puts each paragraph's source in place of its target.
		/// </summary>
		private class SourceAsTarget : AbstractBilingualContentProcessor
		{
			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				if (!paragraphUnit.IsStructure)
				{
					paragraphUnit.Target.Clear();
					paragraphUnit.Source.MoveAllItemsTo(paragraphUnit.Target);
				}
				base.ProcessParagraphUnit(paragraphUnit);
			}
		}

		/// <summary>
		/// Passes on the first file of a merged document only.
		/// </summary>
		private class FirstFileFilter : AbstractBilingualContentProcessor
		{
			private int _file = -1;

			public override void SetFileProperties(IFileProperties fileInfo)
			{
				_file++;
				if (_file == 0)
				{
					base.SetFileProperties(fileInfo);
				}
			}

			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				if (_file == 0)
				{
					base.ProcessParagraphUnit(paragraphUnit);
				}
			}

			public override void FileComplete()
			{
				if (_file == 0)
				{
					base.FileComplete();
				}
			}
		}
	}
}
