using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Infragistics.Win;

using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    /// <summary>
    /// Custom infragistics editor for the custom field values picklist
    /// </summary>
    internal class PickListFieldValuesEditor : EditorWithTextAndDropDownBase
    {
        // Lazy loaded control
        private PickListFieldValuesEditorDropDownControl _lazyControl;

        // Specifies whether the changes made in the control should be applied or not
        private bool _shouldApplyChanges;

        public PickListFieldValuesEditor()
        {
            // Focus stays on the drop-down when it closes instead of returning to the text
            // portion.
            SetFocusToEditControlOnCloseUp = false;

            // Changes are discarded unless the Confirm button sets this flag.
            _shouldApplyChanges = false;
        }

        /// <summary>
        /// Flag specifying whether the editor should select all text upon the next refresh.
        /// </summary>
        /// <remarks>Auto-selection should be canceled before the initial editor refresh by invoking <see cref="EmbeddableEditorBase.CancelAutoSelection"/>.</remarks>
        protected override bool ShouldSelectAllTextOnFocus
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Activates the underlying textbox (from the base class). It is created at this point if it isn't already.
        /// </summary>
        protected override void DisplayTextBox()
        {
            base.DisplayTextBox();
            // The text is a read-only comma-separated summary; values can only be changed through
            // the drop-down.
            TextBox.ReadOnly = true;
        }

        /// <summary>
        /// Notification that the drop down is closed
        /// </summary>
        protected override void OnAfterCloseUp()
        {
            // Call base
            base.OnAfterCloseUp();

            // Exit edit mode
            ExitEditMode(false, _shouldApplyChanges);
        }

        /// <summary>
        /// Notification that the editor has entered edit mode
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Call base
            base.OnAfterEnterEditMode();
            // Each edit session starts with changes discarded until Confirm is pressed.
            _shouldApplyChanges = false;
            // Entering edit mode opens the drop-down at once, so the user never types in the cell.
            base.DropDown();
            // The first item is selected after a hop to the thread pool, so the drop-down has been
            // shown before the selection runs; Invoke marshals the call back onto the control's UI
            // thread.
            ThreadPool.QueueUserWorkItem(InvokeSelectFirstItem);
        }

        private void InvokeSelectFirstItem(object objectState)
        {
            FieldValuesControl.Invoke(new System.Windows.Forms.MethodInvoker(FieldValuesControl.SelectFirstItem));
        }

        /// <summary>
        /// Specify the UI control class you are using with the drop down
        /// </summary>
        protected override System.Windows.Forms.Control ControlToDrop
        {
            get { return FieldValuesControl; }
        }

        /// <summary>
        /// Populates the field values control (which is ControlToDrop) with the list of items
        /// </summary>
        protected override void InitControlToDropValue()
        {
            // Any value that is not a picklist item collection, including null, gives the
            // drop-down an empty list to edit.
            var items = EditorValue as ICollection<PicklistItemDefinitionEdit>;
            if (items != null)
            {
                FieldValuesControl.Items = items;
                return;
            }

            FieldValuesControl.Items = new List<PicklistItemDefinitionEdit>();
        }

        /// <summary>
        /// Retrieves the items as they have been set/changed by the user in the <see cref="FieldValuesControl"/>
        /// </summary>
        protected override object ControlToDropValue
        {
            get { return FieldValuesControl.Items; }
        }

        /// <summary>
        /// Creates the custom element for the embeddable field values control
        /// </summary>
        /// <param name="parentElement"></param>
        /// <param name="owner"></param>
        /// <param name="ownerContext"></param>
        /// <param name="includeEditElements"></param>
        /// <param name="reserveSpaceForEditElements"></param>
        /// <param name="drawOuterBorders"></param>
        /// <param name="isToolTip"></param>
        /// <returns></returns>
        protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(Infragistics.Win.UIElement parentElement, Infragistics.Win.EmbeddableEditorOwnerBase owner, object ownerContext
            , bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            return new EmbeddableFieldValuesControlUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        /// <summary>
        /// Notification that the editor is about to enter edit mode
        /// </summary>
        /// <param name="cancel"></param>
        protected override void OnBeforeEnterEditMode(ref bool cancel)
        {
            base.OnBeforeEnterEditMode(ref cancel);
        }

        /// <summary>
        /// Informs the embeddable control infrastructure that the value of the drop down control should 
        /// be accepted (saved) when the drop down is closed
        /// </summary>
        protected override bool ShouldCommitControlToDropValue
        {
            // Values are committed only after Confirm and only when at least one item remains, so
            // confirming an empty list keeps the previous value.
            get { return _shouldApplyChanges && this.FieldValuesControl.ItemCount > 0; }
        }

        /// <summary>
        /// Returns the stringified/readable value to be displayed in the embeddable control field
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override string ValueToString(object value)
        {
            var items = value as ICollection<PicklistItemDefinitionEdit>;
            if (items != null)
            {
                return PickListItemsToString(items);
            }

            // Non-collection values, including null, display as an empty cell.
            return string.Empty;
        }

        /// <summary>
        /// Triggered when the value of the control is set;
        /// deals with the blanking of the embeddable control field in case of empty values
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        protected override bool SetAutoConvertedEditorValueInternal(object newValue)
        {
            var items = newValue as ICollection<PicklistItemDefinitionEdit>;
            if (items != null)
            {
                // Example: items named "Red", "Green" and "Blue" show as "Red,Green,Blue", with no
                // spaces and no trailing comma.
                SetTextBoxText(PickListItemsToString(items), true);
            }
            else
            {
                SetTextBoxText(string.Empty, true);
            }
            return true;
        }

        /// <summary>
        /// Getter for lazy loaded control
        /// </summary>
        private PickListFieldValuesEditorDropDownControl FieldValuesControl
        {
            get
            {
                // The drop-down control is created on first use, and the Confirm and Cancel
                // handlers are attached once at that point.
                if (_lazyControl == null)
                {
                    _lazyControl = new PickListFieldValuesEditorDropDownControl();
                    _lazyControl.Confirm += _lazyControl_Confirm;
                    _lazyControl.Cancel += _lazyControl_Cancel;
                }

                return _lazyControl;
            }
        }

        // Cancel the changes made in the control when cancel button is pressed
        private void _lazyControl_Cancel(object sender, EventArgs e)
        {
            // Cancel clears the flag before exiting, so a previous Confirm in the same session
            // cannot leak into this exit.
            _shouldApplyChanges = false;
            ExitEditMode(false, _shouldApplyChanges);
        }

        // Applies the changes made in the control and closing the drop down
        private void _lazyControl_Confirm(object sender, EventArgs e)
        {
            _shouldApplyChanges = true;
            ExitEditMode(false, _shouldApplyChanges);
        }

        // Builds a string of the picklist item names (and NOT the LCIDs) from the given collection - usefull for displaying!
        private string PickListItemsToString(ICollection<PicklistItemDefinitionEdit> items)
        {
            StringBuilder stringBuilder = new StringBuilder();
            var names = GetNames(items);

            // A comma goes between names only, so an empty collection yields an empty string and a
            // single item yields just its name.
            for (int i = 0; i < names.Count; i++)
            {
                stringBuilder.Append(names[i]);
                if (i < names.Count - 1)
                {
                    stringBuilder.Append(',');
                }
            }

            return stringBuilder.ToString();
        }

        // Retrieves the names of the picklist items from the given item collection
        private List<string> GetNames(ICollection<PicklistItemDefinitionEdit> items)
        {
            var listNames = new List<string>();
            foreach (var item in items)
            {
                // Only the display name is used; a null name appends nothing but still gets its
                // separating comma.
                listNames.Add(item.NameEdit);
            }

            return listNames;
        }

        /// <summary>
        /// UI element hosting the embeddable field values control
        /// </summary>
        private class EmbeddableFieldValuesControlUIElement : EditorWithTextAndDropDownUIElementBase
        {
            public EmbeddableFieldValuesControlUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
                bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
                : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
            {
            }
        }
    }
}
