using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Conditions;
using Garletor.TranslationStudio.AlignmentEditor.GoTo.Interface;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// Moves the active alignment editor to the next (or previous) alignment after the active one that meets the go-to
	/// criteria, and selects it; when there is none the user is told so.
	/// </summary>
	internal class Navigator : IAlignmentNavigator
	{
		private readonly IGoToAlignmentCondition _condition;
		private readonly IMessageService _messageService;

		public Navigator(IGoToAlignmentCondition condition, IMessageService messageService)
		{
			_condition = condition;
			_messageService = messageService;
		}

		public void GoToNext(GoToAlignmentEvent navData, IAlignmentEditorService editorService)
		{
			AlignmentEditorViewPart viewPart = editorService.ActiveAlignmentSession?.ViewPart as AlignmentEditorViewPart;
			if (viewPart == null || viewPart.AlignmentModel == null || navData?.GoToModel == null)
			{
				return;
			}
			List<AlignmentData> alignments = viewPart.AlignmentModel.Alignments;
			int start = viewPart.ActiveAlignment == null ? -1 : alignments.IndexOf(viewPart.ActiveAlignment);
			IEnumerable<AlignmentData> candidates = navData.NavigationDirection == NavigationDirection.Next
				? alignments.Skip(start + 1)
				: alignments.Take(start < 0 ? alignments.Count : start).Reverse();
			AlignmentData found = candidates.FirstOrDefault(alignment => _condition.Check(navData.GoToModel, alignment));
			if (found == null)
			{
				_messageService?.ShowInformation(StringResources.NoAlignmentGoToResult);
				return;
			}
			viewPart.Control.SelectAlignment(found);
		}
	}
}
