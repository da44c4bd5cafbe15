/*
 * Shows one kind of termbase catalogue content chosen through an ICatalogueService. It shows
 * either a four-column list of catalog objects (filters, layouts, input models, import and export
 * definitions) or an HTML page built from the termbase's statistics or definition XML. Setting
 * CatalogueService connects the service's TypeSelected event to _CatalogueService_TypeSelected,
 * which stores the termbase status and routes through AddCatalogueItem to ShowItemList,
 * ShowTermbaseInfo or ShowDefinition. A user selection change and the service's
 * TypeSelectedFinished event both run ExecuteSelectedIndexChanged, which remembers the chosen name
 * per list type and reports the selected objects back through SelectItems. Right-clicks on either
 * the list or the HTML page raise RightClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts.Controls
{
    public class CatalogueList : UserControl
    {
        /// <summary>
        /// Takes no arguments, so subscribers to RightClick cannot tell whether the click landed on
        /// the list or on the HTML page.
        /// </summary>
        public delegate void RightClickHandler();

        /// <summary>
        /// Width of the Active column, read once after InitializeComponent; ShowItemList restores
        /// it each time a list is rebuilt.
        /// </summary>
        private readonly int activeColumnWidth;
        private ICatalogueService _CatalogueService;
        /// <summary>
        /// Only the presence of a key matters, since the value written is always false: once a list
        /// type has an entry, the active object is no longer auto-selected for it and only the
        /// remembered name in _SelectedItems drives selection.
        /// </summary>
        private Dictionary<tCatalogueObjectType, bool> _InitialSelection = new Dictionary<tCatalogueObjectType, bool>();
        /// <summary>
        /// True while the HTML pane shows the definition rather than the statistics; ResizeHtml
        /// keeps the further-information button hidden while it is set.
        /// </summary>
        private bool _DisplayingTermbaseDefinition;
        private tCatalogueObjectType _ListType;
        /// <summary>
        /// Last selected item name per list type, written by ExecuteSelectedIndexChanged and
        /// matched by ShowItemList to reselect the same name when that list is rebuilt.
        /// </summary>
        private Dictionary<tCatalogueObjectType, string> _SelectedItems = new Dictionary<tCatalogueObjectType,string>();
        /// <summary>
        /// One list instance is reused: FillSelectionList clears and refills it, so the reference
        /// handed to SelectItems changes contents on each later selection.
        /// </summary>
        private readonly List<ICatalogObject> _SelectedObjects = new List<ICatalogObject>();
        private ITermbase _Termbase;
        private TermbaseStatus _TermbaseStatus;
        public tCatalogueObjectType ListType
        {
            get { return _ListType; }
        }
        #region private enum Images {NoImage = -1, WarningImage = 7, ErrorImage = 8}
        /// <summary>
        /// Indexes into imgSmall: 7 and 8 match the warning and error images keyed in
        /// InitializeComponent, and -1 shows no image.
        /// </summary>
        private const int NoImage = -1;
        private const int WarningImage = 7;
        private const int ErrorImage = 8;
        #endregion
        #region Constructor

        public CatalogueList()
        {
            InitializeComponent();
            // Column order 0 to 3 is Name, Active, Owner, Description; ShowItemList,
            // ExecuteSelectedIndexChanged and CatalogueList_Resize index columns and sub items by
            // these positions.
            this.lstItems.Columns[0].Text = ResourceLibrary.GetString("Name");
            this.lstItems.Columns[1].Text = ResourceLibrary.GetString("Active");
            activeColumnWidth = lstItems.Columns[1].Width;
            this.lstItems.Columns[2].Text = ResourceLibrary.GetString("Owner");
            this.lstItems.Columns[3].Text = ResourceLibrary.GetString("Description");
        }

        /// <summary>
        /// Must be set before the list selection can change, because ExecuteSelectedIndexChanged
        /// calls the service without a null check.
        /// </summary>
        public ICatalogueService CatalogueService
        {
            set
            {
                _CatalogueService = value;
                _CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
                _CatalogueService.TypeSelectedFinished += ExecuteSelectedIndexChanged;
                lstItems.MouseDown += CatalogueList_MouseClick;
                // Loading an empty page makes the browser create a Document, which is needed
                // before a mouse handler can be attached to it.
                if (null == htmlInfo.Document)
                {
                    htmlInfo.DocumentText = @"<html></html>";
                }
                // A browser without an engine (Mono has none here) makes no document; its right-clicks go unseen.
                if (null != htmlInfo.Document)
                    htmlInfo.Document.MouseDown += Document_MouseDown;
            }
        }

        #endregion
        

        public event RightClickHandler RightClick;
        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (MouseButtons.Right == e.MouseButtonsPressed && RightClick != null)
            {
                RightClick();
            }
        }
        /// <summary>
        /// Attached to MouseDown in the CatalogueService setter, so it fires when the button is
        /// pressed rather than on a completed click.
        /// </summary>
        private void CatalogueList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && RightClick != null)
            {
                RightClick();
            }
        }

        #region CatalogueService event handler

        /// <summary>
        /// A null termbase hides all three panes and forgets the termbase but leaves _ListType
        /// unchanged. Otherwise type and status are stored first, because AddCatalogueItem and
        /// ShowItemList read _TermbaseStatus.
        /// </summary>
        private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
        {
            if (termbase == null)
            {
                htmlInfo.Visible = false;
                lstItems.Visible = false;
                lblDescription.Visible = false;
                _TermbaseStatus = termbase;
                _Termbase = null;
                return;
            }
            _ListType = type;
            _TermbaseStatus = termbase;
            _Termbase = termbase.Termbase;
            AddCatalogueItem(type, catalogueItem);
        }

        #endregion
        #region Item adding

        /// <summary>
        /// Only hides the panes; list items, remembered selections and the termbase are kept.
        /// </summary>
        public void Clear()
        {
            htmlInfo.Visible = false;
            lstItems.Visible = false;
            lblDescription.Visible = false;
        }
        
        /// <summary>
        /// catalogueObject must be an ICatalogObjects for the list types and an ITermbase for INFO
        /// and DEFINITION, or the cast throws InvalidCastException. When nothing is active, FILTER
        /// and INPUT_MODEL pass a null name and the other list types pass "".
        /// </summary>
        public void AddCatalogueItem(tCatalogueObjectType objectType, object catalogueObject)
        {
            string filterName=null;
            switch (objectType)
            {
                case tCatalogueObjectType.FILTER:
                    if (_TermbaseStatus.Filter != null)
                        filterName = _TermbaseStatus.Filter.Name;
                    ShowItemList(objectType, (ICatalogObjects)catalogueObject, filterName);
                    break;
                case tCatalogueObjectType.LAYOUT:
                    ShowItemList(objectType, (ICatalogObjects)catalogueObject, _TermbaseStatus.Layout != null ? _TermbaseStatus.Layout.Name : "");
                    break;
                case tCatalogueObjectType.INPUT_MODEL:
                    if (_TermbaseStatus.InputModel != null)
                        filterName = _TermbaseStatus.InputModel.Name;
                    ShowItemList(objectType, (ICatalogObjects)catalogueObject, filterName);
                    break;
                case tCatalogueObjectType.EXPORT_DEFINITION:
                    ShowItemList(objectType, (ICatalogObjects)catalogueObject, _TermbaseStatus.ExportDefinition != null ? _TermbaseStatus.ExportDefinition.Name : "");
                    break;
                case tCatalogueObjectType.IMPORT_DEFINITION:
                    ShowItemList(objectType, (ICatalogObjects)catalogueObject, _TermbaseStatus.ImportDefinition != null ? _TermbaseStatus.ImportDefinition.Name : "");
                    break;
                case tCatalogueObjectType.INFO:
                    ShowTermbaseInfo((ITermbase)catalogueObject);
                    break;
                case tCatalogueObjectType.DEFINITION:
                    ShowDefinition((ITermbase)catalogueObject);
                    break;
            }
            // Runs for every type, including ones no case handles; the label is filled again only
            // when ExecuteSelectedIndexChanged finds a selected item.
            lblDescription.Text = "";
        }

        private void ShowItemList(tCatalogueObjectType objectType, ICatalogObjects objects, string activeObjectName)
        {
            lstItems.Columns[1].Width = activeColumnWidth;
            htmlInfo.Visible = false;
            lstItems.Visible = true;
            lblDescription.Visible = true;
            // The list is rebuilt from scratch on every call.
            lstItems.Items.Clear();
            ListViewItem tbItem;
            ListViewItem.ListViewSubItem owner;
            ListViewItem.ListViewSubItem description;
            ListViewItem.ListViewSubItem type;
            string activeItemName = null;
            // activeItemName decides where the check mark goes in the Active column; for
            // INPUT_MODEL the "Default input model" never counts as active, in line with that item
            // being left out below.
            switch (objectType)
            {
                case tCatalogueObjectType.EXPORT_DEFINITION:
                    if (_TermbaseStatus.ExportDefinition != null)
                        activeItemName = _TermbaseStatus.ExportDefinition.Name;
                    break;
                case tCatalogueObjectType.IMPORT_DEFINITION:
                    if (_TermbaseStatus.ImportDefinition != null)
                        activeItemName = _TermbaseStatus.ImportDefinition.Name;
                    break;
                case tCatalogueObjectType.FILTER:
                    if (_TermbaseStatus.Filter != null)
                        activeItemName = _TermbaseStatus.Filter.Name;
                    break;
                case tCatalogueObjectType.INPUT_MODEL:
                    if (_TermbaseStatus.InputModel != null)
                        if (_TermbaseStatus.InputModel.Name != "Default input model") {
                            activeItemName = _TermbaseStatus.InputModel.Name;
                        }
                    break;
                case tCatalogueObjectType.LAYOUT:
                    if (_TermbaseStatus.Layout != null)
                        activeItemName = _TermbaseStatus.Layout.Name;
                    break;
            }
            for (int i = 0; i < objects.Count; i++)
            {
                ICatalogObject theObject = objects.GetAt(i);
                tbItem = new ListViewItem(theObject.Name);
                // Unusable objects get the error icon and need-edit objects the warning icon, each
                // with a fixed tooltip; any other usability shows no icon and uses the description
                // as tooltip.
                switch (theObject.Usability)
                {
                    case mtObjectUsability.mtOUUnusable:
                        tbItem.ImageIndex = ErrorImage;
                        tbItem.ToolTipText = ResourceLibrary.GetString("Catalog_Object_Is_Unuseable");
                        break;
                    case mtObjectUsability.mtOUNeedEdit:
                        tbItem.ImageIndex = WarningImage;
                        tbItem.ToolTipText = ResourceLibrary.GetString("Catalog_Object_Must_Be_Edited");
                        break;
                    default:
                        tbItem.ImageIndex = NoImage;
                        tbItem.ToolTipText = theObject.Description;
                        break;
                }

                // The default input model is dropped from the list entirely, so it can never be
                // selected or reported.
                if (objectType == tCatalogueObjectType.INPUT_MODEL && tbItem.Text == "Default input model") {
                    continue;
                }

                // Set owner
                string ownerName = theObject.OwnerName;
                // An empty OwnerName is replaced by a label chosen from OwnerType; an unknown type
                // falls back to "System", as enSystem does.
                if (ownerName == "")
                    switch (theObject.OwnerType)
                    {
                        case EnumOwnerType.enSystem:
                            ownerName = "System";
                            break;
                        case EnumOwnerType.enRole:
                            ownerName = "Role " + theObject.OwnerName;
                            break;
                        case EnumOwnerType.enUser:
                            ownerName = "User " + theObject.OwnerName;
                            break;
                        default:
                            ownerName = "System";
                            break;
                    }

                // Add sub items
                owner = new ListViewItem.ListViewSubItem(tbItem, ownerName);
                description = new ListViewItem.ListViewSubItem(tbItem, theObject.Description);
                type = new ListViewItem.ListViewSubItem(tbItem, "type");
                // The fifth sub item has no column of its own; its Tag carries the object type.
                type.Tag = objectType;

                // Plain string equality; a null activeItemName matches no item, so no check mark
                // is shown.
                if (theObject.Name == activeItemName)
                {
                    tbItem.SubItems.Add("√");
                }
                else
                {
                    tbItem.SubItems.Add(" ");
                }

                tbItem.SubItems.Add(owner);
                tbItem.SubItems.Add(description);
                tbItem.SubItems.Add(type);
                tbItem.Font = new Font("Arial", 8, FontStyle.Regular);
                // FillSelectionList casts this Tag back to ICatalogObject.
                tbItem.Tag = theObject;
                this.lstItems.Items.Add(tbItem);
                
                // && binds tighter than ||, so an item is selected if no initial selection was yet
                // made for this type and its name equals activeObjectName, or if it matches the
                // remembered name. Example: the first FILTER list with active filter "A" selects
                // "A" and records FILTER in _InitialSelection; later rebuilds select only the name
                // stored in _SelectedItems.
                if (!_InitialSelection.ContainsKey(_ListType) && theObject.Name == activeObjectName ||
                    _SelectedItems.ContainsKey(_ListType) && tbItem.Text == _SelectedItems[_ListType])
                {
                    tbItem.Selected = true;
                    _InitialSelection[_ListType] = false;
                }
            }
        }

        /// <summary>
        /// Clearing the flag lets ResizeHtml show the further-information button for this view. The
        /// browser is made visible before loading, so on an AccessViolationException it stays
        /// visible with its previous content.
        /// </summary>
        private void ShowTermbaseInfo(ITermbase termbase)
        {
            _DisplayingTermbaseDefinition = false;
            _Termbase = termbase;
            htmlInfo.Visible = true;
            lstItems.Visible = false;
            lblDescription.Visible = false;
            string xml;
            
            try
            {
                ITerminologyConnector connector = GetTerminologyConnectorFromITermbase(termbase);
                xml = connector.Termbase.Statistics(termbase._TermbaseAPIName);
            }
            catch (System.AccessViolationException)
            {
                return;
            }

            // The statistics XML passes through TransformStatistics first; the embedded statistics
            // stylesheet is then prepared for this termbase and applied, and the resulting HTML
            // replaces the page.
            var transformer = new XsltHelper();
            xml = transformer.TransformStatistics(xml);
            string stylesheetLocation = transformer.PrepareTransformation(PluginResources.statistics_xsl, termbase);
            htmlInfo.DocumentText = transformer.ApplyTransformation(xml, stylesheetLocation);

            // Called after the content and flag are set, so the button visibility reflects the
            // current termbase.
            ResizeHtml();
        }

        /// <summary>
        /// Follows the same pipeline as ShowTermbaseInfo with the definition XML and definition
        /// stylesheet, but any failure while fetching the definition propagates to the caller.
        /// </summary>
        private void ShowDefinition(ITermbase termbase)
        {
            _DisplayingTermbaseDefinition = true;
            this._Termbase = termbase;

            htmlInfo.Visible = true;
            lstItems.Visible = false;
            lblDescription.Visible = false;
            ITerminologyConnector connector = GetTerminologyConnectorFromITermbase(termbase);
            string xml = connector.Termbase.Definition(termbase._TermbaseAPIName);
            var transformer = new XsltHelper();
            xml = transformer.TransformStatistics(xml);
            string stylesheetLocation = transformer.PrepareTransformation(PluginResources.definition_xsl, termbase);
            string html = transformer.ApplyTransformation(xml, stylesheetLocation);
            htmlInfo.DocumentText = html;

            ResizeHtml();
        }

        /// <summary>
        /// Reads a property named "TerminologyConnector" by reflection from the runtime type of
        /// _TermbaseConnector. If the type has no such property, propInfo is null and a
        /// NullReferenceException follows; a value that is not an ITerminologyConnector throws
        /// InvalidCastException.
        /// </summary>
        private static ITerminologyConnector GetTerminologyConnectorFromITermbase(ITermbase termbase)
        {
            System.Reflection.PropertyInfo propInfo = termbase._TermbaseConnector.GetType().GetProperty("TerminologyConnector");
            return (ITerminologyConnector)propInfo.GetValue(termbase._TermbaseConnector, null);
        }

        #endregion
        #region list arrangement

        /// <summary>
        /// The list is 20 px narrower than the control, and the label sits 5 px below it with its
        /// width capped to the list (a height of 0 means no height cap). The list height leaves
        /// room for the label plus 30 px.
        /// </summary>
        private void CatalogueList_Resize(object sender, EventArgs e)
        {
            lstItems.Width = Width - 20;
            lblDescription.MaximumSize = new Size(lstItems.Width, 0);
            lstItems.Height = Height - lblDescription.Height - 30;
            lblDescription.Top = lstItems.Bottom + 5;

            // The Description column takes the width left over. Example: a list 480 px wide with
            // columns of 150, 50 and 100 px leaves 180 px for Description.
            lstItems.Columns[3].Width = lstItems.Width - lstItems.Columns[0].Width
                - lstItems.Columns[1].Width - lstItems.Columns[2].Width;

            ResizeHtml();
        }
        
        # region DrawItems
        /// <summary>
        /// resize html element according to new location of list box
        /// </summary>
        private void ResizeHtml()
        {
            // The browser covers the list's area and reaches down to 5 px above the bottom of the
            // control, so only visibility decides which of the two is seen.
            htmlInfo.Left = lstItems.Left;
            htmlInfo.Top = lstItems.Top;

            htmlInfo.Width = lstItems.Width;
            htmlInfo.Height = ClientRectangle.Height - htmlInfo.Top - 5;

            //Show 'further information' button for given specifications and resize html element accordingly
            cmdFurtherInformation.Visible = false;
            if (htmlInfo.Visible && _Termbase != null && !_DisplayingTermbaseDefinition
                && !string.IsNullOrEmpty(_Termbase.DownloadedCopyrightInfoPath)) {
                    htmlInfo.Height = htmlInfo.Height - this.cmdFurtherInformation.Height - 15;

                    cmdFurtherInformation.Left = htmlInfo.Left;
                    cmdFurtherInformation.Top = htmlInfo.Bottom + 10;
                    cmdFurtherInformation.Visible = true;
            }
        }
        #endregion

        #region lstItems displaying events

        /// <summary>
        /// Header text is drawn 3 px in from the cell corner over the default header background.
        /// </summary>
        private void lstItems_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            var f = new Font("Arial", 8, FontStyle.Regular);
            e.DrawBackground();
            e.Graphics.DrawString(e.Header.Text, f, Brushes.DarkOliveGreen,
                                  e.Bounds.Left + 3, e.Bounds.Top + 3);

        }

        /// <summary>
        /// Selected and focused items are drawn bold and black on LightSteelBlue. Any item without
        /// focus ends up WhiteSmoke because the later check overrides, and only a focused but
        /// unselected item keeps White. A second italic line is drawn 10 px right and 8 px below
        /// the name.
        /// </summary>
        private void lstItems_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            var regular = new Font("Arial", 9, FontStyle.Regular);
            Font f = regular;
            Brush brush = Brushes.DarkGray;

            Color newColor = Color.White;
            if (e.Item.Selected)
                if (e.Item.Focused)
                {
                    f = new Font("Arial", 9, FontStyle.Bold);
                    brush = Brushes.Black;
                    newColor = Color.LightSteelBlue;
                }
                else
                    newColor = Color.WhiteSmoke;

            if (!e.Item.Focused)
                newColor = Color.WhiteSmoke;

            e.Item.BackColor = newColor;
            e.DrawBackground();
            e.Graphics.DrawString(e.Item.Text, f, brush, e.Bounds.Left + 3, e.Bounds.Top + 3);
            var adstandFont = new Font("Trebuchet MS", 8, FontStyle.Italic);
            e.Graphics.DrawString("addition", adstandFont, brush, e.Bounds.Left + 10, e.Bounds.Top + 8);

        }

        /// <summary>
        /// Column 0 is skipped because DrawItem already painted the name. ItemState is compared for
        /// equality, so any state other than exactly ShowKeyboardCues, including combined flags,
        /// gives black text on LightGray.
        /// </summary>
        private void lstItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex == 0)
                return;

            Brush brush = Brushes.DarkGray;
            Color backColor = Color.White;

            if (e.ItemState != ListViewItemStates.ShowKeyboardCues)
            {
                brush = Brushes.Black;
                backColor = Color.LightGray;
            }
            e.SubItem.BackColor = backColor;
            e.DrawBackground();
            var f = new Font("Arial", 8, FontStyle.Italic);
            e.Graphics.DrawString(e.SubItem.Text, f, brush, e.Bounds.Left + 3, e.Bounds.Top + 3);
        }

        #endregion
        #region ListItemSelection
        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExecuteSelectedIndexChanged();
        }

        /// <summary>
        /// Only the first selected item sets the description label and the remembered name, but
        /// every selected object is reported. With nothing selected, the label keeps its text and
        /// SelectItems still runs with an empty list.
        /// </summary>
        private void ExecuteSelectedIndexChanged()
        {
            bool listViewItemSelected = lstItems.SelectedIndices.Count > 0;
            if (listViewItemSelected)
            {
                ListViewItem item = lstItems.SelectedItems[0];
                lblDescription.Text = item.SubItems[3].Text;

                // Re-runs the layout so the label, whose size can change with the new text, sits
                // below the list and the HTML area follows.
                CatalogueList_Resize(null, null);

                _SelectedItems[_ListType] = item.Text;
            }

            _CatalogueService.SelectItems(_ListType, _TermbaseStatus, FillSelectionList());
        }

        private List<ICatalogObject> FillSelectionList()
        {
            _SelectedObjects.Clear();
            foreach (ListViewItem listItemObject in lstItems.SelectedItems)
                _SelectedObjects.Add((ICatalogObject)listItemObject.Tag);

            return _SelectedObjects;
        }
        #endregion
        /// <summary>
        /// ResizeHtml shows this button only when DownloadedCopyrightInfoPath is non-empty, and the
        /// path is handed to Process.Start as the file name.
        /// </summary>
        private void cmdFurtherInformation_Click(object sender, EventArgs e)
        {
            var myProcess = new Process();
            myProcess.EnableRaisingEvents = false;
            myProcess.StartInfo.FileName = _Termbase.DownloadedCopyrightInfoPath;
            myProcess.Start();
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// imgSmall keys place the warning and error images at indexes 7 and 8, which the image
        /// constants near the top of the class rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalogueList));
            this.imgSmall = new System.Windows.Forms.ImageList(this.components);
            this.lstItems = new System.Windows.Forms.ListView();
            this.itemName = new System.Windows.Forms.ColumnHeader();
            this.Active = new System.Windows.Forms.ColumnHeader();
            this.Owner = new System.Windows.Forms.ColumnHeader();
            this.Description = new System.Windows.Forms.ColumnHeader();
            this.lblDescription = new System.Windows.Forms.Label();
            this.htmlInfo = new System.Windows.Forms.WebBrowser();
            this.cmdFurtherInformation = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imgSmall
            // 
            this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
            this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSmall.Images.SetKeyName(0, "add.png");
            this.imgSmall.Images.SetKeyName(1, "edit.png");
            this.imgSmall.Images.SetKeyName(2, "delete.png");
            this.imgSmall.Images.SetKeyName(3, "load.png");
            this.imgSmall.Images.SetKeyName(4, "save.png");
            this.imgSmall.Images.SetKeyName(5, "process.png");
            this.imgSmall.Images.SetKeyName(6, "Reorganise.png");
            this.imgSmall.Images.SetKeyName(7, "warning.png");
            this.imgSmall.Images.SetKeyName(8, "error.png");
            // 
            // lstItems
            // 
            this.lstItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemName,
            this.Active,
            this.Owner,
            this.Description});
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.ForeColor = System.Drawing.Color.Black;
            this.lstItems.FullRowSelect = true;
            this.lstItems.HideSelection = false;
            this.lstItems.Name = "lstItems";
            this.lstItems.ShowItemToolTips = true;
            this.lstItems.SmallImageList = this.imgSmall;
            this.lstItems.UseCompatibleStateImageBehavior = false;
            this.lstItems.View = System.Windows.Forms.View.Details;
            this.lstItems.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstItems_DrawColumnHeader);
            this.lstItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstItems_DrawItem);
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            this.lstItems.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstItems_DrawSubItem);
            // 
            // itemName
            // 
            resources.ApplyResources(this.itemName, "itemName");
            // 
            // Active
            // 
            resources.ApplyResources(this.Active, "Active");
            // 
            // Owner
            // 
            resources.ApplyResources(this.Owner, "Owner");
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // htmlInfo
            // 
            this.htmlInfo.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.htmlInfo, "htmlInfo");
            this.htmlInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlInfo.Name = "htmlInfo";
            this.htmlInfo.ScriptErrorsSuppressed = true;
            this.htmlInfo.WebBrowserShortcutsEnabled = false;
            // 
            // cmdFurtherInformation
            // 
            resources.ApplyResources(this.cmdFurtherInformation, "cmdFurtherInformation");
            this.cmdFurtherInformation.Name = "cmdFurtherInformation";
            this.cmdFurtherInformation.UseVisualStyleBackColor = true;
            this.cmdFurtherInformation.Click += new System.EventHandler(this.cmdFurtherInformation_Click);
            // 
            // CatalogueList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cmdFurtherInformation);
            this.Controls.Add(this.htmlInfo);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lstItems);
            this.Name = "CatalogueList";
            this.Resize += new System.EventHandler(this.CatalogueList_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private ImageList imgSmall;
        private ListView lstItems;
        private ColumnHeader itemName;
        private ColumnHeader Owner;
        private ColumnHeader Description;
        private Label lblDescription;
        private ColumnHeader Active;
        private WebBrowser htmlInfo;
        private Button cmdFurtherInformation;
    }
}
