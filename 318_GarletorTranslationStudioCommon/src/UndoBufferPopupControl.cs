using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// The drop-down of the undo and redo buttons: the operations that can be undone (or redone), latest first. Pointing
	/// at one selects it and every one above it; clicking asks to close the popup, and the handler then undoes (or
	/// redoes) <see cref="SelectedOperationCount"/> operations.
	/// </summary>
	public class UndoBufferPopupControl : UserControl, IPopupControl
	{
		public enum ControlMode { Undo, Redo }

		private readonly ListBox _operations;
		private readonly Label _summary;
		private string[] _operationNames = new string[0];

		public UndoBufferPopupControl()
		{
			_operations = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiSimple, IntegralHeight = false };
			_summary = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
			Controls.Add(_operations);
			Controls.Add(_summary);
			Size = new System.Drawing.Size(220, 200);
			_operations.MouseMove += (sender, e) => SelectUpTo(_operations.IndexFromPoint(e.Location));
			_operations.MouseClick += (sender, e) => RequestClosePopup?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler RequestClosePopup;

		public Control Control => this;

		public ControlMode Mode { get; set; }

		/// <summary>
		/// The names of the operations, latest first; the first is selected.
		/// </summary>
		public string[] OperationNames
		{
			get => _operationNames;
			set
			{
				_operationNames = value ?? new string[0];
				_operations.BeginUpdate();
				_operations.Items.Clear();
				foreach (var name in _operationNames)
				{
					_operations.Items.Add(UndoBufferActionHandler.GetShortUndoOperationName(name));
				}
				_operations.EndUpdate();
				SelectUpTo(0);
			}
		}

		/// <summary>
		/// How many operations, from the latest, are selected.
		/// </summary>
		public int SelectedOperationCount { get; private set; }

		private void SelectUpTo(int index)
		{
			if (index < 0 || index >= _operations.Items.Count)
			{
				return;
			}
			for (int i = 0; i < _operations.Items.Count; i++)
			{
				_operations.SetSelected(i, i <= index);
			}
			SelectedOperationCount = index + 1;
			_summary.Text = Mode == ControlMode.Undo
				? SelectedOperationCount == 1 ? StringResources.UndoBufferPopupControl_UndoOneOperation : string.Format(StringResources.UndoBufferPopupControl_UndoXOperations, SelectedOperationCount)
				: SelectedOperationCount == 1 ? StringResources.UndoBufferPopupControl_RedoOneOperation : string.Format(StringResources.UndoBufferPopupControl_RedoXOperations, SelectedOperationCount);
		}
	}
}
