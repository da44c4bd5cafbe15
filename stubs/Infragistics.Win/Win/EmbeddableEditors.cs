// Stand-in for Infragistics' embeddable editors (Infragistics.Win): the editors a grid cell or an editor
// control edits its value with, their owners and elements. An editor holds its value, enters and leaves
// edit mode, and drops down its control when asked, calling the virtual steps derived editors override;
// nothing is drawn and no popup window is shown.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ConversionDirection { EditorToOwner, OwnerToEditor }

	/// <summary>The object an editor edits values for (a grid, an editor control).</summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual object GetValue(object ownerContext) => null;
	}

	public abstract class EmbeddableEditorBase
	{
		private object _value;

		public virtual object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>The value being edited.</summary>
		public object EditorValue => Value;

		public bool IsInEditMode { get; private set; }

		public UIElement ElementBeingEdited { get; private set; }

		public virtual string CurrentEditText => DataValueToText(Value, null, null);

		public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext) =>
			DataValueToText(valueToConvert, owner, ownerContext, true);

		public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString) =>
			valueToConvert == null || valueToConvert == DBNull.Value ? string.Empty : Convert.ToString(valueToConvert);

		/// <summary>Enters edit mode on the element unless OnBeforeEnterEditMode cancels.</summary>
		internal bool EnterEditMode(UIElement element)
		{
			var cancel = false;
			OnBeforeEnterEditMode(ref cancel);
			if (cancel)
				return false;
			ElementBeingEdited = element;
			IsInEditMode = true;
			OnEnteredEditMode();
			OnAfterEnterEditMode();
			return true;
		}

		public bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (!IsInEditMode)
				return true;
			IsInEditMode = false;
			ElementBeingEdited = null;
			return true;
		}

		protected virtual void OnBeforeEnterEditMode(ref bool cancel)
		{
		}

		protected virtual void OnAfterEnterEditMode()
		{
		}

		internal virtual void OnEnteredEditMode()
		{
		}

		protected virtual object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType,
			out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			isValidConversion = true;
			if (sourceVal == null || destinationType == null || destinationType.IsInstanceOfType(sourceVal))
				return sourceVal;
			try
			{
				return Convert.ChangeType(sourceVal, destinationType);
			}
			catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
			{
				isValidConversion = false;
				return null;
			}
		}

		protected virtual string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar) => CurrentEditText;
	}

	/// <summary>An editor that edits its value as text in a text box.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private TextBox _textBox;

		protected TextBox TextBox => _textBox ?? (_textBox = new TextBox());

		protected virtual bool ShouldSelectAllTextOnFocus => true;

		public override string CurrentEditText => _textBox != null && IsInEditMode ? _textBox.Text : GetDisplayValue();

		protected virtual string ValueToString(object value) => DataValueToText(value, null, null);

		protected virtual string GetDisplayValue() => ValueToString(Value);

		protected virtual void DisplayTextBox()
		{
			TextBox.Text = GetDisplayValue();
			if (ShouldSelectAllTextOnFocus)
				TextBox.SelectAll();
		}

		protected void SetTextBoxText(string text, bool selectAll)
		{
			TextBox.Text = text;
			if (selectAll)
				TextBox.SelectAll();
		}

		/// <summary>Shows the value in the text box; false when the value cannot be shown.</summary>
		protected virtual bool SetAutoConvertedEditorValueInternal(object newValue)
		{
			SetTextBoxText(ValueToString(newValue), false);
			return true;
		}

		internal override void OnEnteredEditMode()
		{
			DisplayTextBox();
			SetAutoConvertedEditorValueInternal(Value);
		}
	}

	/// <summary>An editor with a text area and a drop-down showing a control to pick the value with.</summary>
	public abstract class EditorWithTextAndDropDownBase : EditorWithText
	{
		public bool SetFocusToEditControlOnCloseUp { get; set; } = true;

		public bool IsDroppedDown { get; private set; }

		protected abstract Control ControlToDrop { get; }

		protected abstract object ControlToDropValue { get; }

		protected virtual bool ShouldCommitControlToDropValue => true;

		protected abstract void InitControlToDropValue();

		protected abstract EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip);

		/// <summary>Drops the control down with the editor's value.</summary>
		public bool DropDown()
		{
			if (IsDroppedDown)
				return true;
			InitControlToDropValue();
			IsDroppedDown = true;
			return true;
		}

		/// <summary>Closes the drop-down, taking its value when the editor says to.</summary>
		internal void CloseUp()
		{
			if (!IsDroppedDown)
				return;
			IsDroppedDown = false;
			if (ShouldCommitControlToDropValue)
			{
				Value = ControlToDropValue;
				SetAutoConvertedEditorValueInternal(Value);
			}
			OnAfterCloseUp();
		}

		protected virtual void OnAfterCloseUp()
		{
		}
	}

	public abstract class EmbeddableUIElementBase : UIElement
	{
		protected EmbeddableUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parentElement)
		{
			Owner = owner;
			Editor = editor;
			OwnerContext = ownerContext;
			PrimaryContext = ownerContext;
		}

		public EmbeddableEditorOwnerBase Owner { get; }

		public EmbeddableEditorBase Editor { get; }

		public object OwnerContext { get; }
	}

	public class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
	{
		public EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext)
		{
		}
	}
}
