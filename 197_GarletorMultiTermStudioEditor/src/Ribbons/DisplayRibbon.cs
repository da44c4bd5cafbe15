/*
 * Builds and drives a ribbon with three groups: termbase actions, language selection, and display
 * (layout and zoom). The constructor reuses each group already on the tab or creates it, fills the
 * groups once, then wires control and service events. User choices in the combos go to the
 * termbase and term services, and service events (activation, close, index changes, zoom,
 * catalogue changes) come back to refill or reselect the combos. Two flags, _UserAction and
 * _InternalChange, mute combo handlers while the code itself changes the combos, so those changes
 * are not sent back to the services.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Client.UI;

namespace Garletor.MultiTerm.Studio.Editor.Ribbons
{
    public partial class DisplayRibbon
    {
        ICatalogueService _CatalogueService;
        /// <summary>
        /// True means combo selection changes come from the user. UpdateLanguages and UpdateLayout
        /// set it false while they clear and refill the combos, which stops the language and layout
        /// handlers from calling the termbase service during the refill.
        /// </summary>
        bool _UserAction = true;
        IRibbonTab _RibbonTab;
        ICommandBarComboBox _SourceLanguages;
        ICommandBarComboBox _TargetLanguages;
        IRibbonGroup _termbaseActionsGroup;
        IRibbonGroup _languagesGroup;
        IRibbonGroup _displayGroup;
        ICommandBarComboBox _Layouts;
        ICommandBarComboBox _Zoom;
        /// <summary>
        /// Set only around the zoom text write in _TermService_Zoom. The zoom handler checks this
        /// flag, not _UserAction, so a zoom reported by the term service is not sent back to it.
        /// </summary>
        bool _InternalChange;
        /// <summary>
        /// Guards Build so the action buttons and combos are created and added once per instance.
        /// </summary>
        bool _actionsAdded;

        /// <summary>
        /// Order matters here: the groups must be resolved before Build adds items to them, and
        /// Build must create the combos before AddEventHandlers subscribes to their events.
        /// </summary>
        public DisplayRibbon(IRibbonTab ribbonTab, ICatalogueService catalogueService, 
             ITermbaseService termbaseService, ITermService termService)
        {
            _RibbonTab = ribbonTab;
            _CatalogueService = catalogueService;
            _TermbaseService = termbaseService;
            _TermService = termService;

            //try to find the relevant groups first:
            _termbaseActionsGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.TermbaseActionsGroup") ??
                _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.TermbaseActionsGroup", PluginResources.TermbaseActionsGroup);
            _languagesGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTLanguagesRibbonGroup") ??
                _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTLanguagesRibbonGroup", PluginResources.LanguagesRibbonGroup);
            _displayGroup = _RibbonTab.FindRibbonGroupByPath("MultiTerm.Studio.MTDisplayRibbonGroup") ??
                _RibbonTab.CreateRibbonGroup("MultiTerm.Studio.MTDisplayRibbonGroup", PluginResources.DisplayRibbonGroup);

            // Starts false so the first Build call runs.
            _actionsAdded = false;

            Build();
            AddEventHandlers();
        }

        /// <summary>
        /// The constructor only resolves the groups; these methods place a resolved group on the
        /// tab.
        /// </summary>
        public void AddTermbaseActionsGroup()
        {
            _RibbonTab.Add(_termbaseActionsGroup);
        }

        public void AddDisplayGroup()
        {
            _RibbonTab.Add(_displayGroup);
        }

        public void AddLanguagesGroup()
        {
            _RibbonTab.Add(_languagesGroup);
        }

        /// <summary>
        /// Adds the four termbase actions, the language combos with the swap action, the layout
        /// combo, and the zoom combo between its minus and plus actions.
        /// </summary>
        private void Build()
        {
            //Prevent actions from being added multiple times
            if (_actionsAdded)
                return;

            _termbaseActionsGroup.Add("MultiTerm.Studio.TermbaseCreateAction");
            _termbaseActionsGroup.Add("MultiTerm.Studio.TermbaseCloseAction");
            _termbaseActionsGroup.Add("MultiTerm.Studio.TermbaseDeleteAction");
            _termbaseActionsGroup.Add("MultiTerm.Studio.TermbaseOpenAction");

            _SourceLanguages = 
                _languagesGroup.CreateCommandBarComboBox("MultiTerm.Studio.SourceLanguageControl");
            // DropDownList limits the choice to listed languages, and Sorted orders them by their
            // display text.
            _SourceLanguages.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDownList;
            _SourceLanguages.Sorted = true;
            _SourceLanguages.Width = 160;
            _SourceLanguages.KeyTip = PluginResources.SourceLangugesCombo_KeyTip;
            _languagesGroup.Add(_SourceLanguages);

            _languagesGroup.Add("MultiTerm.Studio.SwapLanguageAction");

            _TargetLanguages =
                _languagesGroup.CreateCommandBarComboBox("MultiTerm.Studio.TargetLanguageControl");
            _TargetLanguages.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDownList;
            _TargetLanguages.Sorted = true;
            _TargetLanguages.Width = 160;
            _TargetLanguages.KeyTip = PluginResources.TargetLangugesCombo_KeyTip;
            _languagesGroup.Add(_TargetLanguages);

            _Layouts =
                _displayGroup.CreateCommandBarComboBox("MultiTerm.Studio.LayoutControl");
            _Layouts.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDownList;
            _Layouts.Width = 140;
            _Layouts.KeyTip = PluginResources.LayoutsCombo_KeyTip;
            _displayGroup.Add(_Layouts);

            _Zoom = 
                _languagesGroup.CreateCommandBarComboBox("MultiTerm.Studio.ZoomControl");
            // DropDown, unlike the other combos, lets the user type a percentage, which
            // _Zoom_KeyPress applies on Return.
            _Zoom.DropDownStyle = CommandBarComboBoxDropDownStyle.DropDown;
            _Zoom.Width = 90;
            _Zoom.KeyTip = PluginResources.ZoomCombo_KeyTip;
            // Preset percentages are kept as strings; the selection handler converts them, for
            // example "150" becomes 150.
            string[] values = new string[] { "30", "50", "100", "150", "200", "250" };

            foreach (string z in values)
                _Zoom.Items.Add(z);

            _displayGroup.Add("MultiTerm.Studio.ZoomMinusAction");
            _displayGroup.Add(_Zoom);
            _displayGroup.Add("MultiTerm.Studio.ZoomPlusAction");

            // All four combos stay disabled until a termbase activation enables them.
            _Layouts.Enabled = false;
            _SourceLanguages.Enabled = false;
            _TargetLanguages.Enabled = false;
            _Zoom.Enabled = false;
            _displayGroup.LayoutDirection = LayoutDirection.Vertical;
            _actionsAdded = true;
        }

        /// <summary>
        /// Every handler below depends on the combos that Build created.
        /// </summary>
        private void AddEventHandlers()
        {
            // Control Events
            this._SourceLanguages.SelectedIndexChanged += new EventHandler(_SourceLanguages_SelectedIndexChanged);
            this._TargetLanguages.SelectedIndexChanged += new EventHandler(_TargetLanguages_SelectedIndexChanged);
            this._Layouts.SelectedIndexChanged += new EventHandler(_Layouts_SelectedIndexChanged);
            this._Zoom.SelectedIndexChanged += new EventHandler(_Zoom_SelectedIndexChanged);
            this._Zoom.KeyDown += new System.Windows.Forms.KeyEventHandler(_Zoom_KeyPress);

            // Service Events
            this._TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            this._TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
            this._TermbaseService.IndicesChanged += new Garletor.MultiTerm.Core.Common.IndicesChangedHandler(_TermbaseService_IndicesChanged);
            this._TermbaseService.DefaultFocus += new DefaultFocusHandler(_TermbaseService_DefaultFocus);
            this._TermService.Zoom += new ZoomHandler(_TermService_Zoom);
            this._CatalogueService.ObjectChanged += new ObjectChangedHandler(_CatalogueService_ObjectChanged);
            this._CatalogueService.IndicesChanged += new CatalogueIndicesChangedHandler(_CatalogueService_IndicesChanged);
        }

        /// <summary>
        /// Ignores index changes for a termbase other than the active one. If either the event's
        /// termbase or the active termbase is null, the check is skipped and the indices are
        /// applied.
        /// </summary>
        void _CatalogueService_IndicesChanged(TermbaseStatus termbase, IIndex source, IIndex target)
        {
            // Only change languages if they apply to us
            if (null != termbase && null != _TermbaseService.ActiveTermbase)
                if (termbase.Id != _TermbaseService.ActiveTermbase.Id)
                    return;

            _TermbaseService.SetIndices(source, target);
        }

        /// <summary>
        /// Reads both combos, not only the source, so the service always gets the full pair. A
        /// combo with no selection sends null for its side.
        /// </summary>
        void _SourceLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserAction == true)
            {
                IIndex source = null;
                IIndex target = null;

                ComplexListItem item = (ComplexListItem)_SourceLanguages.SelectedItem;
                if (null != item)
                    source = (IIndex)item.Features["item"];
                item = (ComplexListItem)_TargetLanguages.SelectedItem;

                if (null != item)
                    target = (IIndex)item.Features["item"];

                _TermbaseService.SetIndices(source, target);
                _TermbaseService.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Same as the source handler: it sends the current source and target pair, then returns
        /// focus.
        /// </summary>
        void _TargetLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserAction == true)
            {
                IIndex source = null;
                IIndex target = null;

                ComplexListItem item = (ComplexListItem)_SourceLanguages.SelectedItem;
                if (null != item)
                    source = (IIndex)item.Features["item"];
                item = (ComplexListItem)_TargetLanguages.SelectedItem;

                if (null != item)
                    target = (IIndex)item.Features["item"];

                _TermbaseService.SetIndices(source, target);
                _TermbaseService.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Sends the layout object stored in the selected item to the termbase service, then
        /// returns focus.
        /// </summary>
        void _Layouts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserAction == true)
            {
                ComplexListItem item = (ComplexListItem)_Layouts.SelectedItem;
                ILayoutDefinition layoutDef = (ILayoutDefinition)item.Features["item"];
                _TermbaseService.SetLayout(layoutDef);
                _TermbaseService.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Applies a chosen preset. It is skipped while _InternalChange marks a text update coming
        /// from the term service.
        /// </summary>
        void _Zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_InternalChange == false && _Zoom.SelectedItem != null)
                _TermService.SetZoom(System.Convert.ToInt32(_Zoom.SelectedItem));
        }

        /// <summary>
        /// Applies a typed percentage only when a term is active. Text that does not parse, such as
        /// "abc", makes Convert throw; the empty catch swallows it and leaves the zoom unchanged.
        /// </summary>
        void _Zoom_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (null != _TermService.ActiveTerm)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    try
                    {
                        int percent = System.Convert.ToInt32(_Zoom.Text);
                        _TermService.SetZoom(percent);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Reflects service-side index changes in the combos. Items are matched by comparing the
        /// stored IIndex references; if nothing matches, that combo keeps its current selection.
        /// </summary>
        void _TermbaseService_IndicesChanged(IIndex source, IIndex target)
        {
            foreach (ComplexListItem item in _SourceLanguages.Items)
            {
                if ((IIndex)item.Features["item"] == source)
                {
                    _SourceLanguages.SelectedItem = item;
                    break;
                }
            }

            foreach (ComplexListItem item in _TargetLanguages.Items)
            {
                if ((IIndex)item.Features["item"] == target)
                {
                    _TargetLanguages.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Refills languages and layouts for the activated termbase. A null termbase clears the
        /// lists and disables all four combos.
        /// </summary>
        void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateLanguages(termbase);
            UpdateLayout(termbase);
            this._Layouts.Enabled = null != termbase;
            this._SourceLanguages.Enabled = null != termbase;
            this._TargetLanguages.Enabled = null != termbase;
            this._Zoom.Enabled = null != termbase;
        }

        /// <summary>
        /// The first pass is ignored. On a later pass, if no termbase is left active, the ribbon is
        /// reset as if a null termbase had been activated.
        /// </summary>
        void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            if (1 == pass)
                return;

            if (null == _TermbaseService.ActiveTermbase)
                _TermbaseService_TermbaseActivated(null);
        }

        /// <summary>
        /// Clears any text selection in the zoom box when focus returns to its default place.
        /// </summary>
        private void _TermbaseService_DefaultFocus()
        {
            _Zoom.SetSelection(0, 0);
        }

        /// <summary>
        /// Writes the percentage with the invariant culture so the text matches the numeric
        /// presets. Focus is returned only when the modifier state is not exactly Alt.
        /// </summary>
        void _TermService_Zoom(int percent)
        {
            _InternalChange = true;
            _Zoom.Text = percent.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _InternalChange = false;

            if (System.Windows.Forms.Keys.Alt != System.Windows.Forms.Control.ModifierKeys)
                _TermbaseService.SetDefaultFocus();
        }

        /// <summary>
        /// Rebuilds the layout list only when the changed catalogue object belongs to the active
        /// termbase.
        /// </summary>
        void _CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
        {
            if (null == termbase || null == _TermbaseService.ActiveTermbase)
                return;
            if (termbase.Id == _TermbaseService.ActiveTermbase.Id)
                UpdateLayout(termbase);
        }

        /// <summary>
        /// Clears both language combos, then lists every readable index. The same item object goes
        /// into both lists, but target-only indexes are left out of the source list. For example,
        /// if English is readable and German is readable and target-only, the source list is
        /// [English] and the target list is [English, German].
        /// </summary>
        private void UpdateLanguages(TermbaseStatus termbase)
        {
            _UserAction = false; // Prevent combobox messages while updating
            _SourceLanguages.Items.Clear();
            _TargetLanguages.Items.Clear();
            _SourceLanguages.Text = "";
            _TargetLanguages.Text = "";

            if (null == termbase)
                return;

            foreach (IIndex i in termbase.Termbase.Definition.Indexes)
            { 
                if (termbase.IndexIsReadable(i.Label))
                {
                    ComplexListItem item = new ComplexListItem();
                    item.Name = i.Label;
                    item.Features["item"] = i;

                    if (!i.TargetOnly)
                        _SourceLanguages.Items.Add(item);

                    _TargetLanguages.Items.Add(item);
                }
            }

            // Selects the termbase's current source if it is readable; otherwise selects the first
            // listed source, if there is one. The target block below follows the same rule.
            if (termbase.IndexIsReadable(termbase.Source.Label))
            {
                _SourceLanguages.Text = termbase.Source.Label;
                // Finds the item by name, using the label just written to Text.
                _SourceLanguages.SelectedItem = _SourceLanguages.Items.SingleOrDefault(o => ((o as ComplexListItem).Name == _SourceLanguages.Text));
            }
            else if (_SourceLanguages.Items.Count > 0)
            {
                _SourceLanguages.Text = ((ComplexListItem)_SourceLanguages.Items[0]).Name;
                _SourceLanguages.SelectedItem = _SourceLanguages.Items[0];
            }

            if (termbase.IndexIsReadable(termbase.Target.Label))
            {
                _TargetLanguages.Text = termbase.Target.Label;
                _TargetLanguages.SelectedItem = _TargetLanguages.Items.SingleOrDefault(o => ((o as ComplexListItem).Name == _TargetLanguages.Text));
            }
            else if (_TargetLanguages.Items.Count > 0)
            {
                _TargetLanguages.Text = ((ComplexListItem)_TargetLanguages.Items[0]).Name;
                _TargetLanguages.SelectedItem = _TargetLanguages.Items[0];
            }
            _UserAction = true;
        }

        /// <summary>
        /// Clears the layout combo and lists only the usable layout definitions of the termbase.
        /// </summary>
        private void UpdateLayout(TermbaseStatus termbase)
        {
            _UserAction = false; // Prevent combobox messages while updating
            _Layouts.Items.Clear();
            _Layouts.Text = "";

            if (null == termbase)
                return;

            // Set when the termbase's current layout is among the usable ones listed.
            bool found = false;

            foreach (ILayoutDefinition layout in termbase.LayoutDefinitions)
            {
                if (layout.Usability == mtObjectUsability.mtObjectUsable)
                {
                    ComplexListItem item = new ComplexListItem();
                    item.Name = layout.Name;
                    item.Features["item"] = layout;
                    _Layouts.Items.Add(item);

                    if (termbase.Layout != null && layout.Name == termbase.Layout.Name)
                        found = true;
                }
            }

            // If the current layout is not listed, the text shows the name that GetUseableLayout
            // returns for the first definition; otherwise it shows the current layout's name. Only
            // Text is set here, not SelectedItem.
            if (!found)
            {
                // The count covers all layout definitions, including ones skipped above as
                // unusable.
                if (termbase.LayoutDefinitions.Count > 0)
                    _Layouts.Text = Garletor.MultiTerm.Core.Common.Utilities.TermbaseUtilities.GetUseableLayout(termbase,
                        termbase.LayoutDefinitions[0]).Name;
            }
            else if (termbase.Layout != null)
                _Layouts.Text = termbase.Layout.Name;

            _UserAction = true;
        }
    }
}
