/*
 * Provides an Infragistics drop-down editor for a cell whose value is a sequence of strings, shown
 * in the cell as one comma-separated, read-only text. Entering edit mode opens the drop-down at
 * once and loads the current value into a lazily created
 * EmbeddableMultipleStringFieldValueEditorControl. It then uses the thread pool to ask that
 * control to select its first item on the UI thread. Editing ends when the drop-down closes or the
 * control raises Confirm or Cancel, and each path calls ExitEditMode with the shared _shouldCommit
 * flag. The commit is skipped when the edited sequence equals the value captured on entry, or is
 * empty when that value was null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues
{
	class EmbeddableMultipleStringFieldValueEditor
		: Infragistics.Win.EditorWithTextAndDropDownBase
	{
		private readonly FieldDefinition _field;
		private EmbeddableMultipleStringFieldValueEditorControl _lazyControl;
        /// <summary>
        /// Value captured in InitControlToDropValue; it is compared with the edited value to decide
        /// whether anything changed.
        /// </summary>
        private IEnumerable<string> _initialValue;
        /// <summary>
        /// Decides whether leaving edit mode writes the value back. It is reset to true on each
        /// entry and set false by Cancel, or by ShouldCommitControlToDropValue when nothing
        /// changed.
        /// </summary>
        private bool _shouldCommit = true;

		public EmbeddableMultipleStringFieldValueEditor(FieldDefinition field)
		{
			_field = field;

			base.SetFocusToEditControlOnCloseUp = false;
		}

		protected override bool ShouldSelectAllTextOnFocus
		{
			get { return false; }
		}

        protected override void DisplayTextBox()
        {
            base.DisplayTextBox();

            // The text is only a comma-joined summary, so it is made read-only and changes can
            // come only from the drop-down.
            TextBox.ReadOnly = true;
        }

        protected override void OnAfterCloseUp()
        {
            base.OnAfterCloseUp();

            // Closing the list in any way ends editing; whether it commits depends on
            // _shouldCommit as left by Confirm, Cancel or the change check.
            ExitEditMode(false, _shouldCommit);
        }

		protected override void OnAfterEnterEditMode()
		{
            // Reset here because a Cancel or an unchanged earlier edit may have left the flag
            // false.
            _shouldCommit = true;

			base.OnAfterEnterEditMode();
			this.DropDown();

            // The callback runs on a pool thread, and Invoke marshals SelectFirstItem back to the
            // control's UI thread, which is still busy in this handler. The selection therefore
            // happens only after entering edit mode and dropping down have finished.
            ThreadPool.QueueUserWorkItem(new WaitCallback(InvokeSelectFirstItem));
		}

		private void InvokeSelectFirstItem(Object objectState)
		{
			FieldValuesControl.Invoke(new MethodInvoker(FieldValuesControl.SelectFirstItem));
		}

		protected override Control ControlToDrop
		{
			get { return FieldValuesControl; }
		}

		protected override void InitControlToDropValue()
		{
			// Any value that is not a string sequence (null, DBNull or a plain string) becomes
			// null here. The control then receives null, and the change check treats the starting
			// value as empty.
			var newValue = EditorValue as IEnumerable<string>;
            _initialValue = newValue;

            FieldValuesControl.FieldValue = newValue;

			// Sizes the list to the inner width of the element being edited.
			FieldValuesControl.Width = base.ElementBeingEdited.RectInsideBorders.Width;
		}

        public override Object Value
        {
            get
            {
                // Always reads back from the drop-down control, creating it if needed, so Value
                // reflects checks made before any commit; the setter just stores into the base.
                return ControlToDropValue;
            }
            set
            {
                base.Value = value;
            }
        }

		protected override Object ControlToDropValue
		{
			get { return FieldValuesControl.FieldValue; }
		}

        protected override Infragistics.Win.EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, Infragistics.Win.EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            return new EmbeddableFieldValuesControlUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }


		class EmbeddableFieldValuesControlUIElement : EditorWithTextAndDropDownUIElementBase
		{

			public EmbeddableFieldValuesControlUIElement(UIElement parentElement, Infragistics.Win.EmbeddableEditorOwnerBase owner, Infragistics.Win.EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
                : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
            {
            }
        }

        protected override void OnBeforeEnterEditMode(ref bool cancel)
        {
            base.OnBeforeEnterEditMode(ref cancel);
        }

        protected override bool ShouldCommitControlToDropValue
        {
            get {
                // Once the flag is set false it stays false until the next entry. E.g. starting
                // from null and ending with no items gives no commit, and [a,b] to [a,b] gives no
                // commit. But [a,b] to [b,a] commits, because AreEqual is order-sensitive.
                if(_shouldCommit)
                {
                    object editorValue = this.Value;

                    IEnumerable<string> currentValue = editorValue as IEnumerable<string>;

                    if(_initialValue == null)
                    {
                        if(currentValue == null || currentValue.ToList().Count() == 0)
                        {
                            _shouldCommit = false;
                        }
                    }
                    else if(currentValue != null && AreEqual(_initialValue, currentValue))
                    {
                        _shouldCommit = false;
                    } 
                }

                return _shouldCommit;
            }
        }

        /// <summary>
        /// Order-sensitive, element-by-element comparison using ordinal string equality, in which a
        /// null on either side counts as different. Both sequences are turned into lists first, so
        /// each is enumerated only once here.
        /// </summary>
        private bool AreEqual(IEnumerable<string> left, IEnumerable<string> right)
        {
            if(left == null || right == null)
            {
                return false;
            }

            var leftArray = left.ToList();
            var rightArray = right.ToList();

            if(leftArray.Count != rightArray.Count)
            {
                return false;
            }

            for(int i = 0;i<leftArray.Count;i++)
            {
                if(leftArray[i] != rightArray[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Null and DBNull show as empty text and a plain string shows as itself. Anything else
        /// must be a string sequence and is joined with commas and no spaces, e.g. [a, b, c] gives
        /// "a,b,c", while an empty sequence gives an empty string.
        /// </summary>
        protected override string ValueToString(object value)
        {
            if(value == null || value == System.DBNull.Value)
            {
                return String.Empty;
            }

            if(value is string)
            {
                return (string) value;
            }

            IEnumerable<string> enumerable = (IEnumerable<string>)value;
            List<string> list = enumerable.ToList();
            StringBuilder sb = new StringBuilder();

            for(int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);

                if (i < list.Count-1)
                {
                    sb.Append(',');
                }
            }

            return sb.ToString();
        }

        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
        }

        protected override bool SetAutoConvertedEditorValueInternal(object newValue)
        {
            // A plain string is not a string sequence, so it becomes null here and shows as empty
            // text; the method always reports success.
            var enumerable = newValue as IEnumerable<string>;
            SetTextBoxText(ValueToString(enumerable), true);

            return true;
        }

		private EmbeddableMultipleStringFieldValueEditorControl FieldValuesControl
		{
			get
			{
				// Created on first use and subscribed only then, so the Confirm and Cancel
				// handlers are attached exactly once.
				if (_lazyControl == null)
				{
					_lazyControl = new EmbeddableMultipleStringFieldValueEditorControl();
					_lazyControl.Confirm += _lazyControl_Confirm;
					_lazyControl.Cancel += _lazyControl_Cancel;
				}

				return _lazyControl;
			}

		}

		protected override string GetDisplayValue()
		{
			return ValueToString(Value);
		}

        public override string CurrentEditText
        {
            get
            {
                return base.CurrentEditText;
            }
        }

        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Both overloads pass the base text through StringTruncationUtil.EnsureDisplayable, as
            // GetElementText does.
            return StringTruncationUtil.EnsureDisplayable(base.DataValueToText(valueToConvert, owner, ownerContext));
        }
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            return StringTruncationUtil.EnsureDisplayable(base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString));
        }

        protected override string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
        {
            object value;

            // While editing, shows the control's live value, or nothing if the control was never
            // created.
            if (this.IsInEditMode)
            {
                value = _lazyControl == null ? null : _lazyControl.FieldValue;
            }
            else
            {
                // Outside edit mode, reads the raw "value" column of the cell's row, and the cast
                // requires the grid's rows to be DataRowView objects. Elements that are not in a
                // grid cell show empty text.
                UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (cell != null)
                {
                    value = ((DataRowView)cell.Row.ListObject).Row["value"];
                }
                else
                {
                    value = null;
                }
            }

            return StringTruncationUtil.EnsureDisplayable(ValueToString(value));
        }

		void _lazyControl_Cancel(object sender, EventArgs e)
		{
			// Cancel forces no commit, even if items were changed.
			_shouldCommit = false;
            ExitEditMode(false, _shouldCommit);
		}

        void _lazyControl_Confirm(object sender, EventArgs e)
		{
            // Sets the flag true before exiting, although ShouldCommitControlToDropValue can still
            // turn it false if the value is unchanged.
            _shouldCommit = true;
            ExitEditMode(false, _shouldCommit);
		}
	}
}
