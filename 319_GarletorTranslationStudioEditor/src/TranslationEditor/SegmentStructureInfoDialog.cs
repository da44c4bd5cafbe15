/*
 * Dialog that lists the structure contexts of one paragraph unit in a read-only grid, one row per
 * context with its name, code and extra info. The caller sets ParagraphUnit before the form loads.
 * OnLoad fills the data source through AddContext, binds the grid and sorts it on a hidden index
 * column, so rows keep the order in which they were added. Escape closes the dialog and the help
 * key opens context help.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public partial class SegmentStructureInfoDialog : System.Windows.Forms.Form
    {
        private readonly IHelpService _helpService;
        private readonly IDisplaySettings _displaySettings;

        public SegmentStructureInfoDialog(IHelpService helpService, IDisplaySettings displaySettings)
        {
            InitializeComponent();
            _helpService = helpService;
            _displaySettings = displaySettings;
            // KeyPreview lets the form receive Escape before the focused grid handles it.
            KeyPreview = true;

            KeyDown += (sender, e) =>
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                    Close();
            };
        }

        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            _helpService.ShowContextHelp("Document_Structure_Information");	
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        public IParagraphUnit ParagraphUnit { get; set; }	

        protected override void OnLoad(EventArgs e)
        {
            // ParagraphUnit is dereferenced without a check, so it must be set before loading.
            // With no contexts, a single generic paragraph row is shown instead.
            if (ParagraphUnit.Properties.Contexts != null && ParagraphUnit.Properties.Contexts.Contexts.Any())
            {
                int index = 0;
                foreach (var context in ParagraphUnit.Properties.Contexts.Contexts)
                {
                    // Style-information contexts are not listed, and the index only advances for
                    // listed rows, so it stays contiguous from 0.
                    if (context.Purpose == ContextPurpose.StyleInformation)
                        continue;
                    
                    AddContext(index++, new StructureContextInfo(context, _displaySettings));
                }
            }
            else
            {
                AddContext(0, new StructureContextInfo("garletor:paragraph", _displaySettings));
            }

            _grid.DataBind();
            // Replacing any existing sort with an ascending sort on the hidden index column
            // restores insertion order.
            _grid.DisplayLayout.Bands[0].SortedColumns.Clear();
            _grid.DisplayLayout.Bands[0].SortedColumns.Add("index", false);

            base.OnLoad(e);
        }

        private void AddContext(int index, StructureContextInfo context)
        {
            var row = _dataSource.Rows.Add();
            row["index"] = index;
            row["context"] = context.DisplayName;
            row["code"] = context.DisplayCode;
            row["info"] = context.AdditionalInfo;

            // An empty colour leaves the row with the grid's default appearance.
            if (context.BackColor != System.Drawing.Color.Empty)
            {
                var uvw = _grid.Rows[row.Index];
                if (uvw != null)
                {
                    // A black context colour is shown as a white row, and any other colour is used
                    // unchanged.
                    uvw.Appearance.BackColor = context.BackColor == System.Drawing.Color.Black
                        ? System.Drawing.Color.White
                        : context.BackColor;
                }
            }
        }
    }
}
