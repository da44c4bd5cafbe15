/*
 * Supplies the docking-view configuration with Id "EditorView_ReviewConfiguration", which picks
 * each view part's initial layout from the part's metadata id. Seven listed ids get the caller's
 * default layout. Three ids are named only to return null, as any unlisted id also does.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor
{
	internal class EditorViewReviewConfiguration : IDockingViewConfiguration
	{
		public string Id => "EditorView_ReviewConfiguration";

		public DockingViewPartLayoutInfo GetInitialLayout(IViewPart viewPart, DockingViewPartLayoutInfo defaultLayoutInfo)
		{
			switch (viewPart.Metadata.Id)
			{
				// These cases return the same null as the default branch, so deleting them alone
				// leaves results unchanged.
				case "EditorView.ConcordanceSearchViewPart":
				case "EditorView.InternalPreviewViewPart":
				case "Editor.MultiTermViewPart":
					return null;
				case "EditorView.SubsegmentMatchesViewPart":
				case "EditorView.TranslationMemoryViewPart":
				case "EditorView.CommentsViewPart":
				case "EditorView.MessagesViewPart":
				case "EditorView.TQAsViewPart":
				case "EditorView.NewTranslationMemoryViewPart":
				case "EditorView.TqeViewPart":
					return defaultLayoutInfo;
				default:
					return null;
			}
		}
	}
}
