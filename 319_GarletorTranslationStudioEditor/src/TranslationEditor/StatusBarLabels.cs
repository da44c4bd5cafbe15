using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// This class add all the labels to the studio's statusbar related to the SideBySideEditor.
	/// When the active SideBySideEditor changes this class should be cleaned up and disposed.
	/// </summary>
	internal class StatusBarLabels : IDisposable
	{
		/// <summary>
		/// Tracks the active document. The constructor and document changes keep this and the
		/// editing view in step.
		/// </summary>
		private ITranslatableDocument _document;
		private SideBySideDocumentEditingView _editingView;
        private readonly ICommandBarLabel _overwriteLabel;
		private readonly IEditorService _editorService;

		#region Construction/Destruction
		public StatusBarLabels(IEditorService editorService, IStatusBar statusBar, IInternalUIFactory internalUIFactory)
		{
			_editorService = editorService;
			//status bar label for overwrite mode 
			_overwriteLabel = internalUIFactory.CreateStatusBarLabel("EditorView_OverwriteModeLabel");
            // The active document may not be a translatable document, and then no label is ever
            // shown.
            _document = _editorService.ActiveDocument as ITranslatableDocument;
			UpdateEditingView();
			//add to the status bar
            statusBar.Add(_overwriteLabel);

			//set initial status bar label
			UpdateOverwriteLabel();
			// This subscription is removed in Dispose.
			_editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;
		}

		/// <summary>
		/// Finalize method for StatusBarLabels.
		/// </summary>
		~StatusBarLabels()
		{
			// The finalizer detaches from the editor. It can only run once nothing references this
			// object.
			if (_editingView != null && _editingView.SideBySideEditor != null)
			{
				_editingView.SideBySideEditor.Target.OverwriteModeChanged -= Target_OverwriteModeChanged;
			}
		}

		/// <summary>
		/// Detaches this instance from the editor service and the current editor.
		/// </summary>
		public void Dispose()
		{
			_editorService.ActiveDocumentChanged -= _editorService_ActiveDocumentChanged;
			if (_editingView?.SideBySideEditor != null)
			{
				_editingView.SideBySideEditor.Target.OverwriteModeChanged -= Target_OverwriteModeChanged;
			}
			GC.SuppressFinalize(this);
		}
		#endregion
        
		/// <summary>
		/// Update event handlers whenever there is a new active <see cref="SideBySideEditor"/>.
		/// </summary>
		private void UpdateEditingView()
		{
			//remove event handler from current editing view instance if any
            if (_editingView?.SideBySideEditor != null)
			{
				// Unsubscribe from the old editor first so a previous view cannot keep updating
				// the label.
				_editingView.SideBySideEditor.Target.OverwriteModeChanged -= Target_OverwriteModeChanged;
            }
			//assign new editing view
			_editingView = _document?.ActiveView as SideBySideDocumentEditingView;
            //add event handler for the new editing view instance if any
            if (_editingView?.SideBySideEditor != null)
			{
				_editingView.SideBySideEditor.Target.OverwriteModeChanged += Target_OverwriteModeChanged;
			}
			UpdateOverwriteLabel();
		}

		/// <summary>
		/// Changes the label for the overwrite mode of the SideBySideEditor.
		/// </summary>
		private void UpdateOverwriteLabel()
		{
            // With no side-by-side view the label keeps its last text rather than being cleared.
            if (_editingView?.SideBySideEditor != null)
			{
                if (_editingView.SideBySideEditor.Target.IsOverwriteModeEnabled)
				{
					//label should show that insert mode is possible because overwrite is enabled 
					_overwriteLabel.Text = StringResources.EditorView_StatusBar_OverwriteMode_Label;
					_overwriteLabel.ToolTipText = StringResources.EditorView_StatusBar_OverwriteMode_Tooltip;
					return;                    
				}
				//label should tell the user that overwrite mode is not possible
                _overwriteLabel.Text = StringResources.EditorView_StatusBar_InsertMode_Label;
				_overwriteLabel.ToolTipText = StringResources.EditorView_StatusBar_InsertMode_Tooltip;
			}
		}

		#region Event Handlers
		
		private void _editorService_ActiveDocumentChanged(IDocument document)
		{
            _document = document as ITranslatableDocument;
            UpdateEditingView();
		}

		private void Target_OverwriteModeChanged(object sender, EventArgs e)
		{
			UpdateOverwriteLabel();
		}

		#endregion


	}
}
