/*
 * Keeps the state the parser's consumers share while building one paragraph unit. That state is
 * the unit being filled, a current container, and a stack of containers to return to.
 * PrepareParagraphUnit must run first for each unit: it sets the contexts, clears the stack and
 * points at the source. After that, consumers switch sides, push nested containers with the
 * AddAndSwitch methods and pop them with RestorePreviousContainer. SetFileId must come before
 * PrepareParagraphUnit, because the file id is copied into the unit's default context when it is
 * prepared.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Builds the paragraph unit of the current unit: its first context keeps what the writer needs
	/// to find the unit again (its file and unit ids), and content goes into the current container,
	/// a side of the paragraph or a segment, tag pair or locked content in it.
	/// </summary>
	internal class ParagraphUnitBuilderContext : IParagraphUnitBuilderContext
	{
		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly Func<IPropertiesFactory> _propertiesFactory;
		/// <summary>
		/// Holds the containers to return to. Each AddAndSwitch call pushes one, and each
		/// RestorePreviousContainer call pops one.
		/// </summary>
		private readonly Stack<IAbstractMarkupDataContainer> _previousContainers = new Stack<IAbstractMarkupDataContainer>();
		/// <summary>
		/// Where AddToCurrentContainer puts content. It is null until PrepareParagraphUnit or a
		/// switch sets it.
		/// </summary>
		private IAbstractMarkupDataContainer _currentContainer;
		private string _fileId;

		public ParagraphUnitBuilderContext(IGarletorFrameworkService garletorFrameworkService, Func<IPropertiesFactory> propertiesFactory)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_propertiesFactory = propertiesFactory;
		}

		public IParagraphUnit CurrentParagraphUnit { get; private set; }

		public bool IsUnitLocked { get; set; }

		public bool IsInLockedContent { get; set; }

		/// <summary>
		/// Starts true. It is cleared by a segment that forbids resegmenting and reset only by
		/// InitializeCanResegmentProperties.
		/// </summary>
		public bool CanResegment { get; set; } = true;

		public Direction SourceTextDirection { get; set; }

		public Direction TargetTextDirection { get; set; }

		public void SetFileId(string fileId)
		{
			_fileId = fileId;
		}

		/// <summary>
		/// Gives the paragraph unit its contexts, with the default one first, and starts its source.
		/// </summary>
		public void PrepareParagraphUnit(IParagraphUnit paragraphUnit)
		{
			CurrentParagraphUnit = paragraphUnit;
			paragraphUnit.Properties.Contexts = _propertiesFactory().CreateContextProperties();
			// The Xliff2 context is added right after the contexts are created, so it is the first
			// one. The file id below is stored in the unit's default context.
			paragraphUnit.Properties.Contexts.Contexts.Add(_garletorFrameworkService.CreateContextInfo("Xliff2"));
			paragraphUnit.SetDefaultContextMetadata("FileId", _fileId);
			// Clearing the stack keeps containers left over from the previous unit from being
			// restored into this one.
			_previousContainers.Clear();
			IsInLockedContent = false;
			// New content goes to the source side until a consumer switches.
			SwitchToSource();
		}

		public void InitializeCanResegmentProperties()
		{
			CanResegment = true;
		}

		public void AddMetadata(string key, string value)
		{
			// Null values are skipped, so a missing attribute leaves no key in the context.
			if (value != null)
			{
				CurrentParagraphUnit.SetDefaultContextMetadata(key, value);
			}
		}

		public void PrepareComments(ICommentProperties commentProperties)
		{
			// Only the first properties object is kept, and later ones are ignored, so comments
			// from several places gather in one collection.
			if (CurrentParagraphUnit.Properties.Comments == null)
			{
				CurrentParagraphUnit.Properties.Comments = commentProperties;
			}
		}

		public void AddComment(IComment comment)
		{
			// Expects PrepareComments to have run for this unit, since Comments is not created
			// here.
			CurrentParagraphUnit.Properties.Comments.Add(comment);
		}

		public void SwitchToSource()
		{
			_currentContainer = CurrentParagraphUnit.Source;
		}

		public void SwitchToTarget()
		{
			_currentContainer = CurrentParagraphUnit.Target;
		}

		public void AddToCurrentContainer(IAbstractMarkupData markupData)
		{
			_currentContainer.Add(markupData);
		}

		public void AddAndSwitchCurrentContainer(IAbstractMarkupDataContainer container)
		{
			// The container must also be markup data, since it is added to its parent before
			// becoming current.
			_currentContainer.Add((IAbstractMarkupData)container);
			_previousContainers.Push(_currentContainer);
			_currentContainer = container;
		}

		public void AddAndSwitchToLockedContentContainer(ILockedContent lockedContent)
		{
			// The locked content itself goes into the parent, but its inner Content container
			// becomes current.
			_currentContainer.Add(lockedContent);
			_previousContainers.Push(_currentContainer);
			_currentContainer = lockedContent.Content;
		}

		public void RestorePreviousContainer()
		{
			// Restoring with an empty stack does nothing, and the current container stays as it
			// is.
			if (_previousContainers.Count > 0)
			{
				_currentContainer = _previousContainers.Pop();
			}
		}
	}
}
