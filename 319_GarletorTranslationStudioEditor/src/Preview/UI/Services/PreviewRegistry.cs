/*
 * Keeps, for each document and kind of preview, the preview last shown and its temporary file,
 * keyed by the document's reference and the kind. Registering replaces the earlier entry for that
 * key, closing a document closes its entries, and disposing closes them all. Closing an entry
 * tells an application preview it may close, disposes a disposable preview and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
	internal class PreviewRegistry : IPreviewRegistry, IDisposable
	{
		private readonly Dictionary<Tuple<ITranslatableDocument, GenerateType>, Entry> _previews = new Dictionary<Tuple<ITranslatableDocument, GenerateType>, Entry>();

		public void Register(ITranslatableDocument document, GenerateType generateType, object preview, TempFileManager previewFile)
		{
			var key = Tuple.Create(document, generateType);
			// A different preview object for the same key is closed whole. When the same preview
			// is registered again, only its old file is deleted and the preview stays open. With
			// no earlier entry, earlier is null and nothing is disposed.
			if (_previews.TryGetValue(key, out var earlier) && !ReferenceEquals(earlier.Preview, preview))
			{
				earlier.Close();
			}
			else
			{
				earlier?.File.Dispose();
			}
			_previews[key] = new Entry(preview, previewFile);
		}

		public TempFileManager GetPreviewFile(ITranslatableDocument document, GenerateType generateType)
		{
			return _previews.TryGetValue(Tuple.Create(document, generateType), out var entry) ? entry.File : null;
		}

		public void Close(ITranslatableDocument document)
		{
			// The matching keys are copied with ToList because entries are removed during the
			// loop. The document is matched by reference.
			foreach (var key in _previews.Keys.Where(key => ReferenceEquals(key.Item1, document)).ToList())
			{
				_previews[key].Close();
				_previews.Remove(key);
			}
		}

		public void Dispose()
		{
			foreach (var entry in _previews.Values)
			{
				entry.Close();
			}
			_previews.Clear();
		}

		private class Entry
		{
			public Entry(object preview, TempFileManager file)
			{
				Preview = preview;
				File = file;
			}

			public object Preview { get; }

			public TempFileManager File { get; }

			/// <summary>
			/// Tells an application preview it may close, lets the preview go and deletes its file.
			/// </summary>
			public void Close()
			{
				(Preview as IAbstractPreviewApplication)?.NotifyCanClose();
				(Preview as IDisposable)?.Dispose();
				File?.Dispose();
			}
		}
	}
}
