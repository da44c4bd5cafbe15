/*
 * A modal form that lets the user pick a saved catalogue object file and confirm its name and
 * description. Browse hands the file choice to the object assigned through Object, then fills the
 * fields from the file's XML name and description elements. OK copies the three fields into
 * ObjectLocation, ObjectName and Description and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Catalogue.ObjectTypes;

namespace Garletor.MultiTerm.Studio.Catalogue
{
    public partial class LoadObjectDialog : Form
    {
        private ICatalogueObject _Object;
        
        public ICatalogueObject Object 
        {
            // Must be set before Browse is clicked, because cmdBrowse_Click calls into this
            // object. The title is the resource format string filled in with the object's name.
            set 
            {
                _Object = value;
                String titleString = ResourceLibrary.GetString("Load_Object_Dialog_Title");
                Text = string.Format(titleString, _Object.Name);
            }
        }
        private string _ObjectLocation;

        public string ObjectName { get { return _ObjectName; } }
        private string _ObjectName;
        public string Description { get { return _Description; } }
        private string _Description;
        /// <summary>
        /// All three values stay null unless the dialog was closed with OK.
        /// </summary>
        public string ObjectLocation { get { return _ObjectLocation; }}

        public LoadObjectDialog()
        {
            InitializeComponent();
        }

        #region Event Handlers        
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string newLocation=null;
            // Only a confirmed choice refills the dialog. On cancel the fields keep their current
            // text.
            if (_Object.ShowLoadDialog(ref newLocation))
            {
                FillDialog(newLocation);
            }
            txtName.Focus();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            _ObjectLocation = txtLocation.Text;
            _ObjectName = txtName.Text;
            _Description = txtDescription.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtLocation_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled only when both location and name are non-empty. The location box is
            // read-only, so only Browse can fill it.
            cmdOk.Enabled = "" != txtLocation.Text && "" != txtName.Text;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            cmdOk.Enabled = "" != txtLocation.Text && "" != txtName.Text;
        }
        #endregion
        #region Methods

        void FillDialog(string location)
        {
            txtLocation.Text = location;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, external resources that the file refers to are not resolved.
            doc.XmlResolver = null;
            doc.Load(location);
            // Only the root's direct children named name and description are read. If one is
            // missing, its field keeps its current text.
            System.Xml.XmlNode node = doc.DocumentElement.SelectSingleNode("name");
            if (node != null)
            {
                txtName.Text = node.InnerText;
            }
            node = doc.DocumentElement.SelectSingleNode("description");
            if (node!=null)
            {
                txtDescription.Text = node.InnerText;
            }
        }
        #endregion

        private void LoadObjectDialog_Load(object sender, EventArgs e)
        {
            cmdBrowse.Focus();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            GlobalServices.HelpService.ShowContextHelp("MTLoad_Object_Type_from_File");
        }
    }
}
