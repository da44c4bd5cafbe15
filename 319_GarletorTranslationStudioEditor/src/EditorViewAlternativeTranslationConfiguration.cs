/*
 * Supplies the docking-view configuration with Id
 * "EditorView_AlternativeTranslationConfiguration", which picks each view part's initial layout
 * from the part's metadata id. Twelve listed ids receive the caller's default layout; every other
 * id yields null.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor
{
	internal class EditorViewAlternativeTranslationConfiguration : IDockingViewConfiguration
	{
		public string Id => "EditorView_AlternativeTranslationConfiguration";

		public DockingViewPartLayoutInfo GetInitialLayout(IViewPart viewPart, DockingViewPartLayoutInfo defaultLayoutInfo)
		{
			// Ids are compared exactly and case-sensitively, so "Editor.MultiTermViewPart" matches
			// but "EditorView.MultiTermViewPart" would fall to the default branch.
			switch (viewPart.Metadata.Id)
			{
				case "EditorView.TranslationMemoryViewPart":
				case "EditorView.SubsegmentMatchesViewPart":
				case "EditorView.ConcordanceSearchViewPart":
				case "EditorView.NewTranslationMemoryViewPart":
				case "EditorView.MultiTermRecognitionViewPart":
				case "EditorView.CommentsViewPart":
				case "EditorView.MessagesViewPart":
				case "EditorView.TQAsViewPart":
				case "EditorView.InternalPreviewViewPart":
				case "Editor.MultiTermViewPart":
				case "Editor.MultiTermSearchViewPart":
				case "EditorView.TqeViewPart":
					// The caller's layout object is returned as is, neither copied nor changed.
					return defaultLayoutInfo;
				default:
					return null;
			}
		}
	}
}
