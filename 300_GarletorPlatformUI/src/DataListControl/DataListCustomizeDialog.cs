/*
 * Hosts a column chooser in a fixed-size dialog for either creating a new data-list view or
 * editing the active one. The caller sets DataList and Mode before showing it. On load the title
 * is set, and in New mode the chooser's selected columns are cleared. OK validates the chooser and
 * applies the changes directly only in Edit mode; in New mode the caller builds the result through
 * CreateUIState.
 */
using Garletor.Desktop.Platform;
using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Customize the data view dialog
    /// </summary>
    public partial class DataListCustomizeDialog : Form
    {
        /// <summary>
        /// This initial value does not pass through the Mode setter, so CanEditName keeps the
        /// designer's true until Mode is assigned.
        /// </summary>
        private DataListCustomizeDialogMode _mode = DataListCustomizeDialogMode.Edit;
        public DataListCustomizeDialog()
        {
            AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
        }

        /// <summary>
        /// Populate the form according to the active view
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            if(_mode == DataListCustomizeDialogMode.New)
            {
                Text = StringResources.DataListCustomizeDialog_NewView;
            }
            else
            {
                // Edit mode reads the active UI state's name through the chooser's DataList, so
                // DataList must be set before the dialog loads.
                Text = string.Format(StringResources.DataListCustomizeDialog_NewView,
                    _columnChooser!.DataList!.GetUIStateCollection()!.GetActiveStateObject()!.Name);
            }

            base.OnLoad(e);

            // This runs after base.OnLoad, so it comes after any Load event handlers.
            if(_mode == DataListCustomizeDialogMode.New)
            {
                // Remove all previously selected columns.
                _columnChooser!.ClearSelectedColumns();
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            Garletor.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(HelpID_Desktop.New_Layout);
            // Marking the event handled after showing the context help topic.
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        public DataListCustomizeDialogMode Mode
        {
            get => _mode;
            set
            {
                _mode = value;
                // Only a new view can have its name edited.
                _columnChooser!.CanEditName = (_mode == DataListCustomizeDialogMode.New);
            }
        }

        public DataList? DataList
        {
            get => _columnChooser!.DataList;
            set => _columnChooser!.DataList = value;
        }

        /// <summary>
        /// Call it when the mode is DataListCustomizeDialogMode.New
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataList.UIState CreateUIState(string id) => _columnChooser!.CreateUIState(id);

        /// <summary>
        /// Apply the changes of the columns
        /// </summary>
        private void ApplyChanges() => _columnChooser!.ApplyChanges();

        private void _buttonPanel_ButtonClicked(Button sender, Garletor.Platform.Interfaces.UI.Buttons buttonType)
        {
            if(buttonType == Garletor.Platform.Interfaces.UI.Buttons.Ok)
            {
                if(!_columnChooser!.ValidateInput())
                {
                    // Resetting DialogResult to None keeps the dialog open when validation fails.
                    DialogResult = DialogResult.None;
                    return;
                }

                // In New mode nothing is applied here; the caller creates the state with
                // CreateUIState.
                if(Mode == DataListCustomizeDialogMode.Edit)
                {
                    ApplyChanges();
                }
            }
        }

        private void DataListCustomizeDialog_Load(object? sender, EventArgs e)
        {
        }
    }
}
