/*
 * Declares the editor service that holds the open alignment sessions and tracks one active
 * session, raising ActiveAlignmentSessionChanged when that changes. Around this it offers editing
 * operations (inserting and splitting segments; adding, connecting, removing, confirming and
 * rejecting alignments) along with saving and open settings. It also has callbacks for views and
 * view parts and per-session registration of GoTo event handlers. Most editing members take no
 * arguments, so their target comes from state the implementation holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	interface IAlignmentEditorService
	{
		IOpenAlignmentSettings OpenSettings { get; }

		AlignmentService AlignmentService { get;}

		/// <summary>
		/// The Guid keys match the type of IAlignmentSession.Id. The values are IDisposable, like
		/// the handler passed to SubscribeToGoToAlignmentEvent.
		/// </summary>
		Dictionary<Guid, IDisposable> AlignmentGoToEventHandlersDictionary { get; set; }

		void SetDocumentOnSession(IBilingualDocument document, IAlignmentSession alignmentSession);
		void AddSession(IAlignmentSession alignmentSession);
		void InsertSegment(bool beforeCurrentSegment);
		void AddAlignment();
		/// <summary>
		/// Takes separate left and right id sequences, so both sides are supplied in a single call.
		/// </summary>
		void ConnectOneToOne(IEnumerable<DocumentSegmentId> leftIds, IEnumerable<DocumentSegmentId> rightIds);
		void RemoveAlignment();
		void RemoveAllAlignments();
		void ConfirmAlignment();
		void ConfirmAllAlignments();
		void RejectAlignment();
		IAlignmentSession ActiveAlignmentSession { get; set; }
		bool IsInitializing { get; }
		/// <summary>
		/// BeginInitialization and EndInitialization are declared as a pair next to the read-only
		/// IsInitializing flag.
		/// </summary>
		void BeginInitialization();
		void EndInitialization();

		ReadOnlyCollection<IAlignmentSession> AlignmentSessions { get; }

		event EventHandler<SessionChangedEventArgs> ActiveAlignmentSessionChanged;

		void SaveAlignmnetSession();
		void SaveAlignmnetSessionAs();
		void OnAlignmentDocumentOpened();
		bool OnRemovingViewPart(IViewPart viewPart);
		void OnViewPartRemoved(IViewWithParts view, IViewPart viewPart);
		void OnActiveViewPartChanged(IViewWithParts view, IViewPart viewPart);
		void SwitchToAlignmentEditorView();
		void ActivateAlignmentSession(IAlignmentSession session);
		bool CloseAlignmentSession(IAlignmentSession session);
		bool CloseAllAlignmentSessions();
		void SplitCurrentSegment();
		void SubscribeToGoToAlignmentEvent(IAlignmentSession session, IDisposable handler);
		void UnsubscribeFromGoToAlignmentEvent(IAlignmentSession session);
	}
}
