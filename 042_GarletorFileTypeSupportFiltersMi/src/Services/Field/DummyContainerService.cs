/*
 * Wraps parsed content in a temporary placeholder tag pair and later unwraps it.
 * SetDummyTagPairAsCurrentContainer opens the placeholder and marks it with metadata.
 * ExitDummyTagPairContainerAndMoveAllContentsToParent must come later: it flattens single-child
 * content formatting pairs, closes containers down to the marked placeholder, and moves the
 * placeholder's items into the container beneath it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class DummyContainerService
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public DummyContainerService(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService)
		{
			_docxParserContext = docxParserContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public virtual void SetDummyTagPairAsCurrentContainer()
		{
			var dummyTagPair = CreateDummyTagPair();
			// This metadata key is the only marker that ExitContainersUntilDummyTagPair checks
			// when it looks for the placeholder.
			dummyTagPair.TagProperties.SetMetaData("DummyTagPairType", true.ToString());
			_docxParserContext.EnterCurrentContainer(dummyTagPair);
		}

		private Garletor.FileTypeSupport.Framework.BilingualApi.ITagPair CreateDummyTagPair()
		{
			var dummyStart = _garletorFrameworkService.CreateStartTagProperties("<dummy>");
			var dummyEnd = _garletorFrameworkService.CreateEndTagProperties("</dummy>");
			return _garletorFrameworkService.CreateTagPair(dummyStart, dummyEnd);
		}

		/// <summary>
		/// Order matters here. Formatting wrappers are collapsed first, and then every container
		/// above the placeholder is closed. Only after that is the placeholder current, so it can
		/// be emptied.
		/// </summary>
		public virtual void ExitDummyTagPairContainerAndMoveAllContentsToParent()
		{
			RemoveAllParentContentFormattings();

			ExitContainersUntilDummyTagPair();

			//Move all elements from dummy tag pair to parent
			var parent = _docxParserContext.CurrentContainer;
			// This is null when no container is left open, for example when the walk stopped on a
			// count of zero.
			if (parent == null)
				return;

			_docxParserContext.ExitCurrentContainer();

			// After the exit, CurrentContainer is the container that was under the placeholder, so
			// it receives all of the placeholder's items.
			parent.MoveAllItemsTo(_docxParserContext.CurrentContainer);
		}

		/// <summary>
		/// Closes one container per recursive call. It stops when the last container is a TagPair
		/// carrying the placeholder metadata, or when none remain.
		/// </summary>
		public void ExitContainersUntilDummyTagPair()
		{
			_docxParserContext.RemoveAnyEmptyOpenedContentFormattingTagPairs();

			var container = _docxParserContext.GetLastContainer() as Garletor.FileTypeSupport.Framework.Bilingual.TagPair;
			var isDummyTagPair = container != null && container.TagProperties.MetaDataContainsKey("DummyTagPairType");
			// If the placeholder is never found, this unwinds every open container.
			if (isDummyTagPair || _docxParserContext.ContainersCount == 0)
				return;
			_docxParserContext.ExitCurrentContainer();
			ExitContainersUntilDummyTagPair();
		}

		/// <summary>
		/// Runs only while the current container is a content formatting pair holding exactly one
		/// element. Each pass lifts that element into the parent and exits the container.
		/// </summary>
		private void RemoveAllParentContentFormattings()
		{
			while (CurrentContainerIsContentFormatting())
			{
				var currentContainer = _docxParserContext.CurrentContainer as Garletor.FileTypeSupport.Framework.BilingualApi.ITagPair;
				MoveContentFormattingElementsToParentContainer(currentContainer);
				_docxParserContext.ExitCurrentContainer();
			}
		}

		private bool CurrentContainerIsContentFormatting()
		{
			var currentContainer = _docxParserContext.CurrentContainer as Garletor.FileTypeSupport.Framework.BilingualApi.ITagPair;
			return currentContainer != null &&
					currentContainer.TagProperties.MetaDataContainsKey("ContentFormattingTagPairTypeKey") &&
					_docxParserContext.CurrentContainerElementsCount == 1;
		}

		/// <summary>
		/// The parent is captured before the pair is detached, so the move target does not depend
		/// on Parent after removal.
		/// </summary>
		private void MoveContentFormattingElementsToParentContainer(Garletor.FileTypeSupport.Framework.BilingualApi.ITagPair currentContainer)
		{
			//move container content to parent
			var parent = currentContainer.Parent;

			currentContainer.RemoveFromParent();

			currentContainer.MoveAllItemsTo(parent);
		}
	}
}
