using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Connectors;

namespace Garletor.MultiTerm.Client.UI
{
    /// <summary>
    /// Reorganises termbases: the termbases given are listed with the current one checked, and
    /// Reorganise runs the engine's reorganisation on each checked local termbase through the
    /// engine's local connector (as the API's local termbase signs in). Each outcome, error
    /// included, is written to the report box; server termbases are reorganised from the
    /// administrator view and are only reported here.
    /// </summary>
    public class ReorganiseDialog : Form
    {
        private readonly CheckedListBox _List = new CheckedListBox { Dock = DockStyle.Top, Height = 140, CheckOnClick = true };
        private readonly TextBox _Report = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button _Reorganise = new Button { Text = "&Reorganise", AutoSize = true };
        private readonly Button _Close = new Button { Text = "&Close", AutoSize = true, DialogResult = DialogResult.Cancel };
        private List<TermbaseStatus> _Termbases = new List<TermbaseStatus>();

        public ReorganiseDialog()
        {
            Text = "Reorganise Termbases";
            ClientSize = new Size(440, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(_Close);
            buttons.Controls.Add(_Reorganise);
            Controls.Add(_Report);
            Controls.Add(_List);
            Controls.Add(buttons);
            CancelButton = _Close;
            _Reorganise.Click += (s, e) => ReorganiseChecked();
        }

        /// <summary>The termbase checked when the dialog opens; may be null.</summary>
        public TermbaseStatus CurrentTermbase { get; set; }

        /// <summary>The termbases offered; null counts as none.</summary>
        public List<TermbaseStatus> Termbases
        {
            get { return _Termbases; }
            set { _Termbases = value ?? new List<TermbaseStatus>(); }
        }

        /// <summary>The report of the last Reorganise, one line per termbase.</summary>
        public string Report => _Report.Text;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _List.Items.Clear();
            foreach (TermbaseStatus status in _Termbases)
            {
                _List.Items.Add(NameOf(status), ReferenceEquals(status, CurrentTermbase));
            }
        }

        private void ReorganiseChecked()
        {
            var report = new StringBuilder();
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (int index in _List.CheckedIndices)
                {
                    TermbaseStatus status = _Termbases[index];
                    report.AppendLine(NameOf(status) + ": " + Reorganise(status));
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            _Report.Text = report.Length == 0 ? "No termbase is checked." : report.ToString();
        }

        /// <summary>Reorganises one termbase and returns the outcome as text.</summary>
        public static string Reorganise(TermbaseStatus status)
        {
            if (status?.Information == null) return "no termbase information.";
            if (!status.Information.Local) return "server termbases are reorganised from the administrator view.";
            try
            {
                string path = status.Information.Path;
                using (var connector = new LegacyInlineConnector())
                {
                    int privilege = connector.ServerLogIn("", "", false, "", "", "", false, out string userCookie, out int userId);
                    connector.ServerAddTermbaseFromFile(null, null, null, path);
                    connector.ServerConnect(userCookie, path, out userId, out string databaseName);
                    UserCookie session = UserCookie.Parse(userCookie);
                    string cookie = path + "|*|" + session.Guid + "|+|" + privilege.ToString(CultureInfo.InvariantCulture)
                        + (session.ForceLocal ? "|||FL" : string.Empty);
                    connector.TermbaseReorganize(cookie, out string taskId);
                }
                return "reorganised.";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static string NameOf(TermbaseStatus status)
        {
            return status?.Information?.Name ?? status?.Information?.Path ?? "?";
        }
    }
}
