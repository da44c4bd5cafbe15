using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Actions
{
    /// <summary>
    /// Abstract class that synchronizes of the intellisense related IME behavior with the multiple action instances.
    /// Notes:
    /// Each menu item corresponds to a single instance of this action class.
    /// An event is fired from the DynamicActionMenu <see cref="Garletor.Desktop.Platform.CommandBars.ICommandBarDynamicActionMenu"/>
    /// to all subscribers, when the action is executed.
    /// This singleton pattern allows for all instances to respond and reload the IME behavior preferences. 
    /// </summary>
    internal class AbstractIntellisenseBehaviorAction : AbstractActiveSegmentAction
    {
        private SideBySideDocumentEditingView _activeEditingView;
        private InputLanguage _inputLanguage;
        private Form _parentForm;

        private readonly IEditorPreferences _editorPreferences;
        private readonly ITranslatableDocumentEditor _translatableDocumentEditor;

        public AbstractIntellisenseBehaviorAction(
            IEditorPreferences editorPreferences,
            IEditorService editorService,
            ITranslatableDocumentEditor translatableDocumentEditor,
            string id,
            string text) : base(id, text, editorService)
        {
            _editorPreferences = editorPreferences;
            _translatableDocumentEditor = translatableDocumentEditor;
        }

        protected override void OnInit()
        {
            base.OnInit();
            UpdateAction();
        }

        protected override void OnActiveViewChanged()
        {
            // Unsubscribing from the previous form first keeps a view switch from leaving a second
            // InputLanguageChanged handler on the old form.
            if (_activeEditingView != null && _parentForm != null)
            {
                _parentForm.InputLanguageChanged -= ParentForm_InputLanguageChanged;
            }

            _parentForm = null;

            _activeEditingView = ActiveEditingView as SideBySideDocumentEditingView;

            if (_activeEditingView != null)
            {
                // The owning form is found by walking up the parent chain, because the input
                // language change is raised on the form, not on the editor control.
                _parentForm = GetEditorParentForm();

                if (_parentForm != null)
                {
                    _parentForm.InputLanguageChanged += ParentForm_InputLanguageChanged;
                }
            }

            //Initialize the to current input locale.
            _inputLanguage = InputLanguage.CurrentInputLanguage;

            UpdateAction();
        }


        private void ParentForm_InputLanguageChanged(object sender, InputLanguageChangedEventArgs e)
        {
            // The language is stored before the check below, since HasDirectInputSupport reads
            // this field.
            _inputLanguage = e.InputLanguage;

            //When switching a language to one that has direct input support, set the default setting to intelisense window by default.This will first display the intellisense window.
            if (HasDirectInputSupport())
            {
                _editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior = IntellisenseBehavior.IntellisenseWindow;
            }

            UpdateAction();
        }

        private void UpdateAction()
        {
            // Until a view has been activated no input language is known, so the call from OnInit
            // does nothing.
            if (_inputLanguage == null) return;
            UpdateUserSelection();
        }

        private void UpdateUserSelection()
        {
            // Only a ko-KR input language enables the action; for any other language the
            // preference is forced back to ConfirmedInput, so the window behavior never outlives
            // the Korean input method.
            Enabled = HasDirectInputSupport();

            if (!Enabled)
            {
                _editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior = IntellisenseBehavior.ConfirmedInput;
            }


            //following code is for the alternating action in the contextual menu. Needs access to the DynamicActionMenu.
            var translatableDocumentEditor = _translatableDocumentEditor as TranslatableDocumentEditor;
            if (translatableDocumentEditor == null)
            {
                return;
            }

            // The two behavior actions share one dynamic menu; setting its CurrentAction lets both
            // menu items show the same choice.
            var dynamicActionMenu = translatableDocumentEditor.ImeBehaviorBarMenu.ParentCommandBar as Garletor.Desktop.Platform.CommandBars.ICommandBarDynamicActionMenu;
            if (dynamicActionMenu == null)
            {
                return;
            }

            var userSelection = _editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior;
            // Index 1 is the IntellisenseWindow action and index 0 the ConfirmedInput action, so
            // the menu must list the actions in that order.
            var selectedAction = userSelection == IntellisenseBehavior.IntellisenseWindow ? 1 : 0;

            //Take on the correct action from the 2 menu items based on the preferences setting.
            //Following code ensures that the correct default action is always shown in the editor context menu when intellisense window shows up.
            dynamicActionMenu.CurrentAction = dynamicActionMenu.Actions[selectedAction];
        }

        private bool HasDirectInputSupport()
        {
            // This is an exact culture name match, so other Korean cultures or an input language
            // with no culture get no direct input support.
            return _inputLanguage.Culture.Name == "ko-KR";
        }

        private Form GetEditorParentForm()
        {
            if (_activeEditingView == null || _activeEditingView.SideBySideEditor == null)
            {
                return null;
            }

            Control parent = _activeEditingView.SideBySideEditor;
            // The walk starts at the editor's parent and returns the first Form found, or null if
            // the control is not yet parented.
            while ((parent = parent.Parent) != null)
            {
                if (parent is Form)
                {
                    return parent as Form;
                }
            }

            return null;
        }

        public override void Execute()
        {
            //Ensures that the correct default action is shown in the editor context menu when intellisense window shows up.
            UpdateUserSelection();
        }
        
    }
}
