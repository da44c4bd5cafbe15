/*
 * Keeps the termbases for each open translatable document up to date. Documents are registered
 * when they become active and unregistered when they close. Each project's loaded termbases are
 * cached under its Guid. On a cache miss, ProjectTermbasesLoader is asked to load them, and its
 * TermbasesInitialized callback later stores the result and passes it to every registered document
 * of that project. Changes to TermVerifierSettings and ProjectTermbaseConfigChangedEvent both
 * clear the cache and reload the active document's project. The settings subscription for a
 * project exists only while at least one of its documents is registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Verification.TermVerifier;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	// core class that sorts termbases for documents, and keeps track of settings changes etc etc. A true hub of terminology helpiness
	internal class TermAccessProvider : IDisposable, ITermAccessProvider
	{
		private readonly IEditorService _editorService;
		private readonly ProjectTermbasesLoader _projectTermbasesLoader;
		private readonly IList<ITranslatableDocument> _registeredDocuments = new List<ITranslatableDocument>();
		/// <summary>
		/// Has a key only after the loader has finished for that project; a missing key makes
		/// GetTermbases start a load.
		/// </summary>
		private readonly IDictionary<Guid, Termbases> _projectTermbases = new Dictionary<Guid, Termbases>();
		/// <summary>
		/// Project Guids whose TermVerifierSettings.SettingsChanged currently has a tracker
		/// attached.
		/// </summary>
		private readonly IList<Guid> _listeningToProjectGuids = new List<Guid>();
		/// <summary>
		/// Keeps each project's tracker, so the same delegate can be detached when the last
		/// document of that project closes.
		/// </summary>
		private readonly Dictionary<Guid, SettingChangeTracker> _trackers = new Dictionary<Guid, SettingChangeTracker>();
		private readonly System.IDisposable _termbaseConfigChangedSubscription;
		private readonly object _lockObject = new object();

		internal TermAccessProvider(IEditorService editorService, IMessageService messageService, Garletor.Desktop.Platform.Services.IEventAggregator eventAggregator, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
		{
			_editorService = editorService ?? throw new ArgumentNullException(nameof(editorService));
			_editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
			_editorService.DocumentClosed += editorService_DocumentClosed;
			_projectTermbasesLoader = new ProjectTermbasesLoader(messageService, Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<ProjectTermbasesLoader>(loggerFactory));
			_projectTermbasesLoader.TermbasesInitialized += ProjectTermbasesLoader_TermbasesInitialized;
			_termbaseConfigChangedSubscription = eventAggregator.GetEvent<ProjectTermbaseConfigChangedEvent>().Subscribe(OnProjectTermbaseConfigurationChanged);
		}

		/// <summary>
		/// Runs when the loader finishes. Caches the result, then pushes it to the loaded document
		/// if it is still registered and to every other registered document whose project is the
		/// same object.
		/// </summary>
		private void ProjectTermbasesLoader_TermbasesInitialized(ITranslatableDocument doc, Termbases termbases)
		{
			lock (_lockObject)
			{
				_projectTermbases[GetProject(doc).Guid] = termbases;

				// A document closed while loading gets nothing, but the cache is still filled for
				// its project.
				if (_registeredDocuments.SingleOrDefault(d => d == doc) != null)
				{
					doc.TermbaseProvider?.SetTermbases(termbases);
				}

				var relatedDocuments = _registeredDocuments.Where(d => d != doc && GetProject(d) == GetProject(doc)).ToList();
				foreach (var relatedDocument in relatedDocuments)
				{
					relatedDocument.TermbaseProvider?.SetTermbases(termbases);
				}
			}
		}

		#region Event handlers
		private void _editorService_ActiveDocumentChanged(IDocument document)
		{
			lock (_lockObject)
			{
				RegisterDocument(document as ITranslatableDocument);
			}
			var doc = document as ITranslatableDocument;
            // RegisterDocument returns early for a document that is already registered, so this
            // call is what starts a new load when switching back to a document whose project cache
            // was cleared; its return value is ignored.
            if (doc != null) GetTermbases(doc);
		}

		private void editorService_DocumentClosed(IDocument document)
		{
			lock (_lockObject)
			{
				UnregisterDocument(document as ITranslatableDocument);
			}
		}
		#endregion

		#region Termbase Handling
		private void RegisterDocument(ITranslatableDocument document)
		{
			if (document == null || _registeredDocuments.Contains(document)) return;

			var termbaseProvider = document.TermbaseProvider as EditorTermbaseProvider;

			// While the loader is already working on this document, no lookup is made; the
			// TermbasesInitialized callback will deliver the result.
			if (!_projectTermbasesLoader.IsInitializing(document))
			{
				// Returns null on a cache miss after starting a load, so the provider is only set
				// when the termbases are already cached.
				var termbases = GetTermbases(document);
				if (termbases != null)
				{
					termbaseProvider.SetTermbases(termbases);
				}
			}


			_registeredDocuments.Add(document);

			var project = GetProject(document);
			// The first registered document of a project attaches the settings tracker; later
			// documents of the same project reuse it.
			if (project != null && !IsListeningToTermbaseConfigurationChanged(project))
			{
				StartListeningToTermbaseConfigurationChanged(project);
			}
		}

		private void UnregisterDocument(ITranslatableDocument document)
		{
			if (document == null || !_registeredDocuments.Contains(document)) return;

			var termbaseProvider = document.TermbaseProvider as EditorTermbaseProvider;
			termbaseProvider.SetTermbases(null);

			_registeredDocuments.Remove(document);

			var project = GetProject(document);
			// When the last document of a project closes, the tracker is detached and the cached
			// termbases are dropped, so reopening the project loads them again.
			if (project != null && IsListeningToTermbaseConfigurationChanged(project) && !HasRegisteredDocumentWithProject(project))
			{
				StopListeningToTermbaseConfigurationChanged(project);
				if (_projectTermbases.TryGetValue(project.Guid, out var projectTermbases))
					_projectTermbases.Remove(project.Guid);
			}
		}

		/// <summary>
		/// Only the active document is reloaded: any running load is cancelled, the cache entry is
		/// removed, and a new load starts. Other documents of the project get the new termbases
		/// through ProjectTermbasesLoader_TermbasesInitialized.
		/// </summary>
		private void UpdateDocumentTermbases(IProject project)
		{
			var activeDoc = _editorService.ActiveDocument;
			foreach (var document in _registeredDocuments)
			{
				var docProject = GetProject(document);
				if (docProject != null && project.Guid.Equals(docProject.Guid))
				{
					if (document == activeDoc)
					{
						if (_projectTermbasesLoader.IsInitializing(document))
						{
							_projectTermbasesLoader.CancelInitializing(document);
						}
						_projectTermbases.Remove(docProject.Guid);

						if (_projectTermbasesLoader.InitializeTermbases(document))
						{
							// The loading state is shown only when the loader reports that it
							// started.
							document.TermbaseProvider.SetTermbasesLoading();
						}
					}
				}
			}
		}

		private Termbases GetTermbases(ITranslatableDocument document)
		{
			// If any piece needed to pick termbases is missing, null is returned and no load
			// starts.
			if (document == null
				|| document.Descriptor == null
				|| document.Descriptor.Project == null
				|| document.Descriptor.Project.TermbaseConfiguration == null
				|| document.Descriptor.SourceLanguage == null
				|| document.Descriptor.TargetLanguage == null)
			{
				return null;
			}


			var project = GetProject(document);

			// A cache miss returns null even when a load was started; the result arrives later
			// through the loader's callback.
			if (!_projectTermbases.TryGetValue(project.Guid, out var termbases))
			{
				if (_projectTermbasesLoader.InitializeTermbases(document))
				{
					document.TermbaseProvider?.SetTermbasesLoading();
				}
				return null;
			}

			return termbases;
		}

		private bool HasRegisteredDocumentWithProject(IProject project)
		{
			foreach (var document in _registeredDocuments)
			{
				var docProject = GetProject(document);
				if (docProject != null && project.Guid.Equals(docProject.Guid)) return true;
			}
			return false;
		}

		private bool IsListeningToTermbaseConfigurationChanged(IProject project)
		{
			return _listeningToProjectGuids.Contains(project.Guid);
		}

		private void StartListeningToTermbaseConfigurationChanged(IProject project)
		{
			var tracker = new SettingChangeTracker(this, project);
			_trackers[project.Guid] = tracker;
			project.Settings.GetSettingsGroup<TermVerifierSettings>().SettingsChanged += tracker.SettingsChanged;
			_listeningToProjectGuids.Add(project.Guid);
		}

		private void StopListeningToTermbaseConfigurationChanged(IProject project)
		{
			// Uses the indexer, so it expects a tracker to exist; both callers check
			// IsListeningToTermbaseConfigurationChanged first.
			var tracker = _trackers[project.Guid];
			_trackers.Remove(project.Guid);
			project.Settings.GetSettingsGroup<TermVerifierSettings>().SettingsChanged -= tracker.SettingsChanged;
			_listeningToProjectGuids.Remove(project.Guid);
		}
		/// <summary>
		/// Events without a sending project are ignored.
		/// </summary>
		private void OnProjectTermbaseConfigurationChanged(ProjectTermbaseConfigChangedEvent e)
		{
			if (e?.Sender == null) return;
			UpdateDocumentTermbases(e.Sender);
		}

		private IProject GetProject(ITranslatableDocument document)
		{
			if (document != null && document.Descriptor != null)
			{
				return document.Descriptor.Project;
			}
			return null;
		}

		private void UnregisterAllDocuments()
		{
			// Works on a copy, because UnregisterDocument removes entries from
			// _registeredDocuments during the loop.
			var cache = new ITranslatableDocument[_registeredDocuments.Count];
			_registeredDocuments.CopyTo(cache, 0);
			foreach (var document in cache) UnregisterDocument(document);
		}
		#endregion

		#region IDisposable Support

		public void Dispose()
		{
			var editorService = _editorService;
			// Unregistering first clears each document's termbases and detaches the project
			// settings trackers, before the editor events and loader are released.
			UnregisterAllDocuments();
			if (editorService != null)
			{
				editorService.ActiveDocumentChanged -= _editorService_ActiveDocumentChanged;
				editorService.DocumentClosed -= editorService_DocumentClosed;
			}
			_termbaseConfigChangedSubscription?.Dispose();
			_projectTermbases.Clear();
			_projectTermbasesLoader.Dispose();
		}

		#endregion

		/// <summary>
		/// Links one project to a SettingsChanged handler that reloads that project's termbases.
		/// </summary>
		private class SettingChangeTracker
		{
			private readonly TermAccessProvider _termAccessProvider;

			public SettingChangeTracker(TermAccessProvider termAccessProvider, IProject project)
			{
				_termAccessProvider = termAccessProvider;
				Project = project;
			}

			public IProject Project { get; set; }

			public void SettingsChanged(object sender, SettingsChangedEventArgs e)
			{
				_termAccessProvider.UpdateDocumentTermbases(Project);
			}
		}
	}
}
