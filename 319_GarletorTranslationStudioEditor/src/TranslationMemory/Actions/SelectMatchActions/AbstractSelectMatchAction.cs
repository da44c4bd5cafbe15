/*
 * Base class for the select-match actions that ties their enabled state to whether the active
 * segment is locked. OnInit makes sure a lock condition exists, creating one from the editor
 * service unless a caller assigned one earlier. It then subscribes to the condition's ValueChanged
 * event, so every change calls the subclass's UpdateEnabledState.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationMemory.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    internal abstract class AbstractSelectMatchAction : AbstractAction
    {
        private readonly IEditorService _editorService;

        /// <summary>
        /// This Action updates the Enabled Property
        /// when the ActiveSegmentNotLockedCondition is triggered
        /// </summary>
        protected abstract void UpdateEnabledState();

        protected AbstractSelectMatchAction(IEditorService editorService)
        {
            _editorService = editorService;                       
        }
        /// <summary>
        /// Settable so that a different condition can be supplied before OnInit. If it is replaced
        /// after OnInit has subscribed, the handler stays attached to the old instance.
        /// </summary>
        public ICondition ActiveSegmentNotLockedCondition { get; set; }

        protected override void OnInit()
        {
            base.OnInit();

            if (ActiveSegmentNotLockedCondition == null)
            {
               ActiveSegmentNotLockedCondition = new ActiveSegmentNotLockedCondition(_editorService);
            }

            ActiveSegmentNotLockedCondition.ValueChanged += ActiveSegmentNotLockedCondition_ValueChanged;
        }

        void ActiveSegmentNotLockedCondition_ValueChanged(ICondition condition)
        {
            UpdateEnabledState();
        }

        /// <summary>
        /// Reading this before OnInit, with no condition assigned, dereferences null.
        /// </summary>
        protected bool ActiveSegmentNotLocked => ActiveSegmentNotLockedCondition.Value;
    }
}
