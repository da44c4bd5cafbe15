/*
 * Dialog that collects one namespace prefix and one namespace URI. The OK button is enabled only
 * while both text boxes are non-empty and neither starts with whitespace, and each text change
 * re-runs that check. Callers set Prefix and Uri before showing the dialog to edit an entry, and
 * read them back after OK. Help, whether from the Help button or the form's help request, opens
 * the same context topic.
 */
using Garletor.Desktop.Platform.Services;
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public partial class XmlParserNamespaceForm : Form
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public XmlParserNamespaceForm()
        {
            InitializeComponent();
            // Both boxes start empty, so OK starts disabled. Assigning Prefix or Uri later raises
            // TextChanged, which re-evaluates this.
            buttonOK.Enabled = false;
        }
        #endregion

        #region Prpoerties

        /// <summary>
        /// The current prefix
        /// </summary>
        public string Prefix
        {
            get { return _textBox_Prefix.Text; }
            set { _textBox_Prefix.Text = value; }
        }

        /// <summary>
        /// The current namepace URI
        /// </summary>
        public string Uri
        {
            get { return _textBox_URI.Text; }
            set { _textBox_URI.Text = value; }
        }
        #endregion

        #region Event Handlers

        private void _textBox_Prefix_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void _textBox_URI_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Only the first character is checked, so " ns" is rejected but "ns " or "n s" is
            // accepted.
            if (   _textBox_Prefix.Text.Length > 0
                && !Char.IsWhiteSpace(_textBox_Prefix.Text[0])
                && _textBox_URI.Text.Length > 0
                && !Char.IsWhiteSpace(_textBox_URI.Text[0])
               )
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            ShowHelp();
            // With Handled set, the help request is not passed on to the parent control after the
            // base raises the event.
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        private void ShowHelp()
        {
            GlobalServices.HelpService.ShowContextHelp("AddEdit_Namespace");
        }

        #endregion
    }
}
