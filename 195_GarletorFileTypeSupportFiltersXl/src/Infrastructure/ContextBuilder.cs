/*
 * Builds the context properties attached to paragraph units while a document is read. It keeps one
 * current context that callers fill with context infos and then hand to the markup builder's
 * context builder. Entering a nested level pushes the current context and continues on a clone,
 * and leaving restores the pushed one. Structure infos are chained so that each new one takes the
 * previously created one as its parent. Length restrictions are tracked on a separate stack so
 * that each pop removes the info that was pushed last. CreateContext has to run first, since most
 * methods dereference CurrentContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Annotation;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	/// <summary>
	/// This class creates and sets the context properties on an SDLXLIFF file. 
	/// </summary>
	internal class ContextBuilder
	{
		private readonly IPropertiesFactory _propertiesFactory;
		private readonly ContextInfoBuilder _contextInfoBuilder;
		/// <summary>
		/// Null until CreateContext runs, and set to null again when ReturnToParentContext finds no
		/// saved parent.
		/// </summary>
		protected IContextProperties CurrentContext;
		private readonly Stack<IContextProperties> _parentContextList;
		private readonly MarkupBuilderBase _markupBuilder;
		/// <summary>
		/// Most recently created structure info, passed as the parent of the next one built by
		/// SetStructureInfo.
		/// </summary>
		private IStructureInfo _parentStructureInfo;
		/// <summary>
		/// Holds the length-restriction infos in push order, so PopLengthRestriction knows which
		/// one to remove from CurrentContext.
		/// </summary>
		private readonly HistoricalStack<IContextInfo> _lengthRestrictions;

		public ContextBuilder(IPropertiesFactory propertiesFactory, ContextInfoBuilder contextInfoBuilder, MarkupBuilderBase markupBuilder)
		{
			_propertiesFactory = propertiesFactory;
			_contextInfoBuilder = contextInfoBuilder;
			_markupBuilder = markupBuilder;
			_parentContextList = new Stack<IContextProperties>();
			_lengthRestrictions = new HistoricalStack<IContextInfo>();
		}

		internal virtual void CreateContext()
		{
			CurrentContext = _propertiesFactory.CreateContextProperties();
		}

		/// <summary>
		/// A copy the context will be created to allow child nodes to be added.
		/// The old context is stored in a stack which allows it to be re-added/restored later.
		///</summary>
		internal virtual void AddChildContext()
		{
			_parentContextList.Push(CurrentContext);
			// Later inserts go into the clone, and the pushed object is what ReturnToParentContext
			// puts back.
			CurrentContext = (IContextProperties)CurrentContext.Clone();
		}

		/// <summary>
		/// Restores the previous context
		/// </summary>
		internal virtual void ReturnToParentContext()
		{
			// An empty stack yields null rather than throwing, so a later call that dereferences
			// CurrentContext would fail.
			CurrentContext = _parentContextList.Count == 0 ? null : _parentContextList.Pop();
			// Resets the chain so the next structure info is parented on the restored level, not
			// on the level just left.
			_parentStructureInfo = CurrentContext?.StructureInfo;
		}

		internal virtual void InsertXliffContextAsContextInfo(string contextName, string description)
		{
			var contextInfo = _contextInfoBuilder.BuildForXliffContext(contextName, description);

			// context objects are inserted  0-indexed to reverse the order.
			CurrentContext.Contexts.Insert(0, contextInfo);
		}

		internal virtual void InsertContextInfo(string contextName, string contextType = null)
		{
			var contextInfo = BuildContextInfo(contextName, contextType);

			// context objects are inserted  0-indexed to reverse the order.
			CurrentContext.Contexts.Insert(0, contextInfo);
			// Each call chains a new structure info. For example, inserting "A" then "B" at one
			// level makes A's structure info the parent of B's.
			SetStructureInfo(contextInfo);
		}

		private IContextInfo BuildContextInfo(string contextName, string contextType)
		{
			return _contextInfoBuilder.Build(contextName, contextType);
		}

		private void SetStructureInfo(IContextInfo contextInfo)
		{
			var structureInfo = _propertiesFactory.CreateStructureInfo(contextInfo, true, _parentStructureInfo);

			if (CurrentContext != null)
			{
				CurrentContext.StructureInfo = structureInfo;
			}

			_parentStructureInfo = structureInfo;
		}

		internal virtual void AssignContextToParagraphUnitBuilder()
		{
			_markupBuilder.ContextBuilder.AssignContext(CurrentContext);
		}

		internal virtual void InsertTranslationUnitContextInfo()
		{
			CurrentContext.Contexts.Insert(0, _contextInfoBuilder.Build("Translation unit", null));
		}

		internal virtual void RemoveTransUnitContextInfo()
		{
			// Matches DisplayCode "TU" case-insensitively and takes only the first such info.
			var context = CurrentContext.Contexts.FirstOrDefault(it => "TU".Equals(it.DisplayCode, StringComparison.OrdinalIgnoreCase));
			CurrentContext.Contexts.Remove(context);
		}

		public void RemoveXliffContextsContextInfo()
		{
			// The matches are copied to a list first, so the collection is not changed while it is
			// being enumerated.
			foreach (var ci in CurrentContext.Contexts.Where(IsXliffContextInfoContext()).ToList())
			{
				CurrentContext.Contexts.Remove(ci);
			}
		}

		private Func<IContextInfo, bool> IsXliffContextInfoContext()
		{
			return context => context.DisplayCode == "CXT";
		}

		internal virtual void PushLengthRestriction(string max, string min)
		{
			var contextInfo = _markupBuilder.ContextBuilder.CreateLengthInformationContextInfo(max, min);

			// Appended at the end, unlike the other infos, which are inserted at index 0.
			CurrentContext.Contexts.Add(contextInfo);
			_lengthRestrictions.Push(contextInfo);
		}

		internal virtual void PopLengthRestriction()
		{
			// Takes the most recently pushed restriction, so nested restrictions are removed in
			// reverse order of pushing.
			var contextInfo = _lengthRestrictions.Pop();
			CurrentContext.Contexts.Remove(contextInfo);
		}
	}
}
