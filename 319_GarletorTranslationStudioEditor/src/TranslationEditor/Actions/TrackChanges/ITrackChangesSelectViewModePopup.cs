/*
 * Track-changes view-mode popup that is created in a ribbon group and can select a dynamic action.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges;

public interface ITrackChangesSelectViewModePopup
{
		void Create(IRibbonGroup group, IStudioWindow studioWindow);

		void SelectAction(IDynamicAction action);
}
