/*
 * A modal dialog that lets the user pick one termbase name from a dropdown. The names are stored
 * at construction and copied into the list only when the form loads, with the first one
 * preselected. SelectedTermbase is null when the list was empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    public partial class SelectTermbaseDialog : Form
    {
        #region ctor

        public SelectTermbaseDialog(IEnumerable<string> termbases)
        {
            InitializeComponent();
            _termbases = termbases;
        }

        #endregion

        #region properties

        public string SelectedTermbase
        {
            get
            {
                return comboBoxTermbases.SelectedItem as string;
            }
        }

        #endregion

        #region event handlers

        private void SelectTermbaseControl_Load(object sender, EventArgs e)
        {
            // The sequence is enumerated twice, by Any and by the loop, and an empty one leaves
            // nothing selected.
            if (_termbases.Any())
            {
                foreach (string termbase in _termbases)
                {
                    comboBoxTermbases.Items.Add(termbase);
                }

                comboBoxTermbases.SelectedItem = comboBoxTermbases.Items[0];
            }
        }

        #endregion

        #region methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region fields

        private IEnumerable<string> _termbases;

        #endregion
    }
}
