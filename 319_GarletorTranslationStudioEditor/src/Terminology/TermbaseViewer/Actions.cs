/*
 * Wraps each termbase viewer command as an object that holds its arguments and a handler delegate
 * from construction, so the command can run later through one Execute call. Execute passes the
 * held values, with the Document kept by the TermViewerAction base, to the delegate either on the
 * calling thread or through BeginInvoke when asked. The four classes differ only in which values
 * they hold and forward.
 */
using System;
using Garletor.MultiTerm.Client.TerminologySearch;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	internal class AddAndEditTermAction : TermViewerAction
	{
		/// <summary>
		/// The handler receives the termbase, document, hit, source text and target text in that
		/// order.
		/// </summary>
		private readonly Action<ITerminologyProvider, ITranslatableDocument, ITermHit, string, string> _action;
		private readonly string _source;
		private readonly string _target;
		private readonly ITerminologyProvider _termbaseInfo;
		private readonly ITermHit _term;

		public AddAndEditTermAction(ITerminologyProvider termbaseInfo, ITranslatableDocument doc, ITermHit term, string source, string target, Action<ITerminologyProvider, ITranslatableDocument, ITermHit, string, string> action)
			: base(doc)
		{
			_termbaseInfo = termbaseInfo;
			_source = source;
			_target = target;
			_action = action;
			_term = term;
		}

		public override void Execute(bool executeAsync = false)
		{
			if (!executeAsync)
			{
				_action.Invoke(_termbaseInfo, Document, _term, _source, _target);
			}
			else
			{
				// With no callback or state object, this returns at once and the caller gets no
				// signal when the handler finishes.
				_action.BeginInvoke(_termbaseInfo, Document, _term, _source, _target, null, null);
			}
		}
	}

	/// <summary>
	/// Like the add-and-edit command but without a term hit, so the handler receives only the
	/// termbase, document, source and target.
	/// </summary>
	internal class AddTermAction : TermViewerAction
	{
		private readonly Action<ITerminologyProvider, ITranslatableDocument, string, string> _action;
		private readonly string _source;
		private readonly string _target;
		private readonly ITerminologyProvider _termbaseInfo;

		public AddTermAction(ITerminologyProvider termbaseInfo, ITranslatableDocument doc, string source, string target, Action<ITerminologyProvider, ITranslatableDocument, string, string> action)
			: base(doc)
		{
			_termbaseInfo = termbaseInfo;
			_source = source;
			_target = target;
			_action = action;
		}
		
		public override void Execute(bool executeAsync = false)
		{
			if (!executeAsync)
			{
				_action.Invoke(_termbaseInfo, Document, _source, _target);
			}
			else
			{
				_action.BeginInvoke(_termbaseInfo, Document, _source, _target, null, null);
			}
		}
	}

	/// <summary>
	/// Forwards an existing hit for editing, and holds no source or target text.
	/// </summary>
	internal class EditTermAction : TermViewerAction
	{
		private readonly Action<ITerminologyProvider, ITranslatableDocument, ITermHit> _action;
		private readonly ITermHit _term;
		private readonly ITerminologyProvider _termbaseInfo;

		public EditTermAction(ITerminologyProvider termbaseInfo, ITranslatableDocument doc, ITermHit term, Action<ITerminologyProvider, ITranslatableDocument, ITermHit> action) : base(doc)
		{
			_term = term;
			_action = action;
			_termbaseInfo = termbaseInfo;
		}
		
		public override void Execute(bool executeAsync = false)
		{
			if (!executeAsync)
			{
				_action.Invoke(_termbaseInfo, Document, _term);
			}
			else
			{
				_action.BeginInvoke(_termbaseInfo, Document, _term, null, null);
			}
		}
	}

	/// <summary>
	/// Needs no termbase, because the handler receives only the document and the hit to locate.
	/// </summary>
	internal class JumpToTermAction : TermViewerAction
	{
		private readonly Action<ITranslatableDocument, ITermHit> _action;
		private readonly ITermHit _term;
		public JumpToTermAction(ITranslatableDocument doc, ITermHit term, Action<ITranslatableDocument, ITermHit> action) : base(doc)
		{
			_term = term;
			_action = action;
		}
		
		public override void Execute(bool executeAsync = false)
		{
			if (!executeAsync)
			{
				_action.Invoke(Document, _term);
			}
			else
			{
				_action.BeginInvoke(Document, _term, null, null);
			}
		}
	}
}
