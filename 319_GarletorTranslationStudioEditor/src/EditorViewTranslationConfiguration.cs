/*
 * Supplies the docking-view configuration with Id "EditorView_TranslationConfiguration", which
 * picks each view part's initial layout from its metadata id. Twelve listed ids receive the
 * caller's default layout unchanged; any other id yields null.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor
{
	internal class EditorViewTranslationConfiguration : IDockingViewConfiguration
	{
		public string Id => "EditorView_TranslationConfiguration";

		public DockingViewPartLayoutInfo GetInitialLayout(IViewPart viewPart, DockingViewPartLayoutInfo defaultLayoutInfo)
		{
			// Matching is exact on the string, so a new part id gets null until it is added to
			// this list of cases.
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
					return defaultLayoutInfo;
				default:
					return null;
			}
		}
	}
}
