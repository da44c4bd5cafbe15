using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.Terminology;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// A document's termbase provider: the enabled termbases of the document's project, opened (once, when first asked
	/// for) through the terminology provider manager, each with its index of the document's source and target language
	/// (<see cref="ProjectTermbaseSearch"/>); the first of them is the active termbase. It recognises the terms of the
	/// active segment's source each time the segment changes (or recognition is asked for), as a job of its own that a
	/// newer one cancels, and keeps the hits.
	/// </summary>
	internal class EditorTermbaseProvider : ITermbaseProvider
	{
		private readonly ITranslatableDocument _document;
		private readonly ILogger _logger;
		private readonly object _lockObject = new object();
		private readonly TermBaseJobQueue _recognitionQueue = new TermBaseJobQueue();
		private readonly ITranslatableDocumentEditingView _view;
		private List<TermbaseContext> _termbases;
		private IList<TermRecognitionHitInfo> _termRecognitionHits = new List<TermRecognitionHitInfo>();
		private string _recognizedText;
		private object _recognizedSegment;

		public EditorTermbaseProvider(ITranslatableDocument document, ILogger logger)
		{
			_document = document;
			_logger = logger;
			_view = document.ActiveView;
			if (_view != null)
			{
				_view.ActiveSegmentChanged += OnActiveSegmentChanged;
			}
		}

		public event EventHandler TermbasesChanged;

		public event EventHandler TermRecognitionRequested;

		/// <summary>
		/// Raised on the recognition job's thread (or on the editor's thread when the hits are emptied).
		/// </summary>
		public event EventHandler TermRecognitionHitsChanged;

		public IList<TermRecognitionHitInfo> TermRecognitionHits => _termRecognitionHits;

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
				MatchCase = options?.MatchCaseTerms ?? false,
				ShowSynonyms = options?.ShowSynonyms ?? true,
				RepetitionThreshold = _document.Descriptor?.Settings?.GetSettingsGroup<TermRecognitionSettings>().RepetitionThreshold.Value ?? 0,
				TargetRequired = options != null && !options.ShowWithNoAvailableTranslation
			};
		}

		public void RunTermRecognition(bool force)
		{
			RecognizeActiveSegment(force);
			TermRecognitionRequested?.Invoke(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			_recognitionQueue.Cancel();
			if (_view != null)
			{
				_view.ActiveSegmentChanged -= OnActiveSegmentChanged;
			}
			TermbasesChanged = null;
			TermRecognitionRequested = null;
			TermRecognitionHitsChanged = null;
		}

		private void OnActiveSegmentChanged(object sender, EventArgs e)
		{
			RecognizeActiveSegment(false);
		}

		/// <summary>
		/// Recognises the terms in the text of the active source segment (its text nodes, read here on the editor's
		/// thread); without one, or without a project's termbases, the hits are emptied. Unless forced, the segment
		/// recognised last time is left as it is while its text is the same.
		/// </summary>
		private void RecognizeActiveSegment(bool force)
		{
			var segment = _view != null && _view.HasActiveSegment ? (_view as SideBySideDocumentEditingView)?.ActiveSourceSegment : null;
			var nodes = segment == null ? new List<ITextNode>() : TranslatableDocument.TextNodesOf(segment).ToList();
			var text = string.Concat(nodes.Select(node => node.Text.Properties.Text));
			if (!force && segment == _recognizedSegment && text == _recognizedText)
			{
				return;
			}
			_recognizedSegment = segment;
			_recognizedText = text;
			if (string.IsNullOrWhiteSpace(text) || _document.Descriptor?.Project?.TermbaseConfiguration == null)
			{
				_recognitionQueue.Cancel();
				SetTermRecognitionHits(new List<TermRecognitionHitInfo>());
				return;
			}
			_recognitionQueue.Add(new RecognitionJob(this, nodes, text));
		}

		private void SetTermRecognitionHits(IList<TermRecognitionHitInfo> hits)
		{
			_termRecognitionHits = hits;
			TermRecognitionHitsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Where the target's selection goes after a suggested term is inserted (the editor's active range covers the
		/// term): a term put in place of a selection stays selected, else the caret goes after it; null when the range
		/// is no longer valid.
		/// </summary>
		public static ContentRange GetSelectionRangeAfterInsertTerm(ContentRange editorRange, bool selectionEmpty)
		{
			if (editorRange == null || !editorRange.IsValid)
			{
				return null;
			}
			return selectionEmpty ? new ContentRange(editorRange.Last) : new ContentRange(editorRange.First, editorRange.Last);
		}

		/// <summary>
		/// The range in the text nodes that a hit's first place in their text covers.
		/// </summary>
		private static ContentRange RangeOf(IList<ITextNode> nodes, MarkupPosition position)
		{
			Position from = null;
			var offset = 0;
			foreach (var node in nodes)
			{
				var length = node.Text.Properties.Text.Length;
				if (from == null && position.Start < offset + length)
				{
					from = new Position(node, position.Start - offset);
				}
				if (from != null && position.Start + position.Length <= offset + length)
				{
					return new ContentRange(from, new Position(node, position.Start + position.Length - offset));
				}
				offset += length;
			}
			return null;
		}

		/// <summary>
		/// One recognition; its hits are kept unless a newer recognition cancelled it.
		/// </summary>
		private sealed class RecognitionJob : ITermBaseJob
		{
			private readonly EditorTermbaseProvider _provider;
			private readonly IList<ITextNode> _nodes;
			private readonly string _text;

			public RecognitionJob(EditorTermbaseProvider provider, IList<ITextNode> nodes, string text)
			{
				_provider = provider;
				_nodes = nodes;
				_text = text;
			}

			public bool Cancelled { get; set; }

			public void Execute()
			{
				try
				{
					var options = _provider._document.Descriptor?.Project?.TermbaseConfiguration?.RecognitionOptions;
					var hits = ((TermLookup)_provider.GetTermLookup()).RecognizeTerms(_text, 0, true, options != null && options.AllowOverlappingTerms)
						.Select(hit => new TermRecognitionHitInfo(hit, RangeOf(_nodes, hit.Positions[0])))
						.ToList();
					if (!Cancelled)
					{
						_provider.SetTermRecognitionHits(hits);
					}
				}
				catch (Exception exception)
				{
					_provider._logger?.LogError(exception, "Term recognition failed.");
				}
			}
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
