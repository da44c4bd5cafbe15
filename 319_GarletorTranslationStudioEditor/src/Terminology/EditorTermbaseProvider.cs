using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Api.Editor;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// A document's termbase provider: the enabled termbases of the document's project, opened (once, when first asked
	/// for) through the terminology provider manager, each with its index of the document's source and target language
	/// (<see cref="ProjectTermbaseSearch"/>); the first of them is the active termbase.
	/// </summary>
	internal class EditorTermbaseProvider : ITermbaseProvider
	{
		private readonly ITranslatableDocument _document;
		private readonly ILogger _logger;
		private readonly object _lockObject = new object();
		private List<TermbaseContext> _termbases;

		public EditorTermbaseProvider(ITranslatableDocument document, ILogger logger)
		{
			_document = document;
			_logger = logger;
		}

		public event EventHandler TermbasesChanged;

		public event EventHandler TermRecognitionRequested;

		public bool IsConnected => ActiveTermbase != null;

		public ITerminologyProvider ActiveTermbase => Termbases.FirstOrDefault()?.Termbase;

		public string SourceIndex => Termbases.FirstOrDefault()?.SourceIndex?.Name;

		public string TargetIndex => Termbases.FirstOrDefault()?.TargetIndex?.Name;

		public TermHit SelectedTerm { get; set; }

		public ITerminologySearch GetTermLookup()
		{
			var options = _document.Descriptor?.Project?.TermbaseConfiguration?.RecognitionOptions;
			return new TermLookup
			{
				TermbaseContextList = Termbases.ToList(),
				SearchOrder = options?.SearchOrder == Garletor.ProjectApi.TermbaseApi.TermbaseSearchOrder.Parallel ? SearchOrder.Parallel : SearchOrder.Hierarchical,
				Source = SourceIndex,
				Target = TargetIndex,
				MinMatch = options?.MinimumMatchValue ?? 0,
				SearchDepth = options != null && options.SearchDepth > 0 ? options.SearchDepth : 200,
				EnableTwoLetterTermRecognition = options?.EnableTwoLetterTermRecognition ?? false,
				TargetRequired = options != null && !options.ShowWithNoAvailableTranslation
			};
		}

		public void RunTermRecognition(bool force)
		{
			TermRecognitionRequested?.Invoke(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			TermbasesChanged = null;
			TermRecognitionRequested = null;
		}

		/// <summary>
		/// The open termbases with their indexes (none without a project or its termbase configuration); once they are
		/// opened, <see cref="TermbasesChanged"/> is raised.
		/// </summary>
		private IList<TermbaseContext> Termbases
		{
			get
			{
				List<TermbaseContext> termbases;
				lock (_lockObject)
				{
					if (_termbases != null)
					{
						return _termbases;
					}
					var descriptor = _document.Descriptor;
					var configuration = descriptor?.Project?.TermbaseConfiguration;
					_termbases = configuration == null
						? new List<TermbaseContext>()
						: ProjectTermbaseSearch.OpenTermbases(configuration, descriptor.SourceLanguage, descriptor.TargetLanguage, _logger)
							.Where(termbase => termbase.Source != null && termbase.Termbase.SearchEnabled)
							.Select(termbase => new TermbaseContext { Termbase = termbase.Termbase, SourceIndex = termbase.Source, TargetIndex = termbase.Target })
							.ToList();
					termbases = _termbases;
				}
				TermbasesChanged?.Invoke(this, EventArgs.Empty);
				return termbases;
			}
		}
	}
}
