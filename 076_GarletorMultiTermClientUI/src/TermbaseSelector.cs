using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// The termbases the user works with: those the connector has open, each ticked while it is to stay open, and
    /// termbase files the user adds. Added termbases are opened on the connector at once; one the engine can't open
    /// is reported in the program's own message and not listed. OK closes the unticked termbases.
    /// </summary>
    public class TermbaseSelector : Form
    {
        private const string TermbaseBrowseDialog = "TermbaseSelectorBrowse";

        private readonly CheckedListBox _List = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly bool _MultiSelect;
        private ITermbaseConnector _Connector;

        public TermbaseSelector(bool multiSelect)
        {
            _MultiSelect = multiSelect;
            Text = ResourceLibrary.GetString("Open_Termbase_Dialog_Title");
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var ok = new Button { Text = PluginResources.OK, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = PluginResources.Cancel, DialogResult = DialogResult.Cancel };
            var add = new Button { Text = PluginResources.TermbaseSelector_Add, AutoSize = true };
            add.Click += (sender, e) => BrowseTermbase();
            ok.Click += (sender, e) => CloseUncheckedTermbases();
            buttons.Controls.AddRange(new Control[] { cancel, ok, add });
            AcceptButton = ok;
            CancelButton = cancel;
            _List.ItemCheck += List_ItemCheck;
            Controls.Add(_List);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The connector whose termbases the dialog shows and opens termbases on.
        /// </summary>
        public ITermbaseConnector Connector
        {
            get { return _Connector; }
            set
            {
                _Connector = value;
                _List.Items.Clear();
                if (value != null)
                {
                    foreach (ITermbaseInfo termbase in value.Termbases)
                    {
                        _List.Items.Add(new TermbaseItem(termbase), true);
                    }
                }
                ListInitialTermbasesCount = _List.Items.Count;
            }
        }

        /// <summary>
        /// The number of termbases the connector had open when the dialog got it.
        /// </summary>
        public int ListInitialTermbasesCount { get; private set; }

        /// <summary>
        /// Opens a termbase file the user picks on the connector and lists it ticked.
        /// </summary>
        private void BrowseTermbase()
        {
            using (var dialog = new OpenFileDialog { Filter = ResourceLibrary.GetString("Filter_Open_Termbase"), Multiselect = _MultiSelect })
            {
                GuiSettings.LoadFileDialog(dialog, TermbaseBrowseDialog);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                GuiSettings.SaveFileDialog(dialog, TermbaseBrowseDialog);
                Open(dialog.FileNames);
            }
        }

        /// <summary>
        /// Opens the termbase files on the connector; those the engine can't open are reported together.
        /// </summary>
        public void Open(IEnumerable<string> paths)
        {
            List<TermbaseException> errors = TermbaseLoader.LoadTermbases(_Connector,
                paths.Select(path => new TermbaseSettings { Path = path, Local = true, IsOpen = true }).ToList());
            if (errors.Count > 0)
            {
                TermbaseLoader.DisplayTermbaseErrors(errors);
            }
            Connector = _Connector;
        }

        /// <summary>
        /// With single selection, ticking a termbase unticks the others.
        /// </summary>
        private void List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_MultiSelect || e.NewValue != CheckState.Checked)
            {
                return;
            }
            for (int i = 0; i < _List.Items.Count; i++)
            {
                if (i != e.Index && _List.GetItemChecked(i))
                {
                    _List.SetItemChecked(i, false);
                }
            }
        }

        private void CloseUncheckedTermbases()
        {
            for (int i = 0; i < _List.Items.Count; i++)
            {
                if (!_List.GetItemChecked(i))
                {
                    _Connector.RemoveTermbase(((TermbaseItem)_List.Items[i]).Termbase);
                }
            }
        }

        private class TermbaseItem
        {
            public TermbaseItem(ITermbaseInfo termbase)
            {
                Termbase = termbase;
            }

            public ITermbaseInfo Termbase { get; }

            public override string ToString()
            {
                return Termbase.Name;
            }
        }
    }
}
