/*
 * Supplies the docking-view configuration with Id "EditorView_SignOffConfiguration", which maps a
 * view part's metadata id to an initial layout. Seven listed ids pass the caller's default layout
 * through. Every other id returns null, including three that are named explicitly.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor
{
	internal class EditorViewSignOffConfiguration : IDockingViewConfiguration
	{
		public string Id => "EditorView_SignOffConfiguration";

		public DockingViewPartLayoutInfo GetInitialLayout(IViewPart viewPart, DockingViewPartLayoutInfo defaultLayoutInfo)
		{
			switch (viewPart.Metadata.Id)
			{
				// These three ids give the same null as the default branch. Moving one of them
				// into the group below would give it the default layout.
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
