using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.DataListControl
{
    public partial class DataList: UserControl
    {
        public const string DEFAULTSUMFORMAT = "{0} Items ({1}), {2} selected ({3})";
        public const string DEFAULTNOSELECTIONSUMFORMAT = "{0} Items ({1})";

        public const int DEFAULT_HEADER_HEIGHT = 20;
        private const int CHECKBOX_SIZE = 13;
        private const int INDENT = 16;

        private static Pen _selectedFocusPen;

        /// <summary>
        /// Builds the pen used for the focus rectangle of selected rows. The 2x2 bitmap is a
        /// checkerboard of the highlight colour and its inverse, and the texture brush tiles it, so
        /// a 1-pixel line stays visible on a highlighted background. For a highlight of (51, 153,
        /// 255), the inverse pixels are (204, 102, 0).
        /// </summary>
        static DataList()
        {
            Color highlight = DefaultColorTable.Highlight;
            Bitmap bitmap = new Bitmap(2, 2);
            Color color = DefaultColorTable.Highlight;

            // Inverts each RGB channel and keeps alpha, so the second colour contrasts with the
            // highlight.
            Color invertedColor = Color.FromArgb(highlight.A, 255 - highlight.R,
                                          255 - highlight.G, 255 - highlight.B);

            bitmap.SetPixel(1, 0, invertedColor);
            bitmap.SetPixel(0, 1, invertedColor);

            bitmap.SetPixel(0, 0, color);
            bitmap.SetPixel(1, 1, color);

            Brush brush = new TextureBrush(bitmap);
            _selectedFocusPen = new Pen(brush, 1);
        }

        internal ImageList _imageList;
        internal HeaderControl _headerControl;
        internal BodyControl _bodyControl;

        private string _loadingMessage = "Loading...";

        private object _dataSource;
        private IList _dataSourceList;
        private IBindingList _dataSourceBindingList;

        internal bool _isLoading;

        private bool _autoGenerateColumns = true;

        private DataListColumnCollection _columns;
        private DataListGroupCollection _groups;
        private DataListRowCollection _rows;
        private SelectedDataListRowCollection _selectedRows;

        private string _uniqueName;

        private DataListColumn _groupColumn;
        private DataListColumn _sortColumn;
        private int _headerHeight = DEFAULT_HEADER_HEIGHT;
        private int _rowHeight = 18;
        private int _groupHeight = 20;
        private SortOrder _sortOrder = SortOrder.Ascending;
        private bool _autoSizeColumns;

        private System.Threading.Timer _selectiontimer;

        private UIStateCollection _uiStateCollection;

        private bool _canManageViews;

        private IDataListRowFormatter _rowFormatter;

        private System.ComponentModel.IContainer components;
        private bool _checkBoxEnabled = true;

        private bool _showCheckBox;
        private DataListColumn _checkBoxColumn;
        private CheckBoxType _checkBoxType;

        private string _checkBoxDataMember;
        private string _checkBoxEnabledDataMember;

        private bool _showSelectAllCheckBox;
        private bool _canFilter;
        private bool _canSort = true;
        private bool _canGroup = true;
        private bool _headerMenu = true;
        private bool _showHeader = true;
        private FilterControl _filterControl;
        private bool _showFilterControl;
        private int _isUpdating;
        private ListChangedEventHandler _listChangedEventHandler;

        private SelectionMode _selectionMode = SelectionMode.MultiExtended;
        private IDataListTrailingColumnRenderer _trailingColumnRenderer = new DefaultTrailingColumnRenderer();
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;
        private string _sumFormat = DEFAULTSUMFORMAT;
        private string _noSelectionSumFormat = DEFAULTNOSELECTIONSUMFORMAT; 
        private IDataListChildRowDataProvider _childRowDataProvider;
        private bool _precreateChildRows;
        private ArrayList _filters = new ArrayList();
        private IDataListRowFilter _filter;
        private int _expandableColumnIndex;
        private ToolTip _toolTip;
        private ToolTip _headerToolTip;
        private DataListRow _currentToolTipRow;
        private DataListColumn _currentToolTipColumn;
        private Garletor.Desktop.Platform.CommandBars.ICommandBarComboBox _uiStateCollectionComboBox;
        private EventHandler _uiStateCollectionComboBoxEventHandler;
        private UpdateDelegate _updateHeaderMenuDelegate;
        private UpdateDelegate _updateAutoScrollMinSizeDelegate;
        private UpdateDelegate _updateFilterControlsDelegate;
        internal UpdateDelegate _updateInvalidateDelegate;
        private UpdateDelegate _updateColumnsChangedDelegate;
        private UpdateDelegate _updateSaveStateDelegate;
        private UpdateDelegate _updateGroupColumnChangedDelegate;
        private UpdateDelegate _updateSortColumnChangedDelegate;
        private UpdateDelegate _updateSortOrderChangedDelegate;

        private ArrayList _updateDelegates = new ArrayList();
        internal Dictionary<string, PropertyInfo> _propertyCache = new Dictionary<string, PropertyInfo>();

        private UpdateDelegate _updateEditorsDelegate;
        private UpdateDelegate _stopEditingDelegate;
        private Color _gridLinesColor = Color.FromArgb(212, 208, 200);
        internal bool _selectedRowsChangedNotPermanent;
        private bool _holdPopupUntilPermanentSelectionChange;
        private Timer _loadingTimer;
        private LoadingGraphic _loadingGraphic;
        private bool _shouldDrawFocusRectangle = true;
        private bool _stretchLastColumn;
        private bool _gridLines;
        private bool _isUpdatingLastColumn;
        private string _noRowsMessage;
        private bool _loadingMinTimeExpired;
        private bool _shouldStopLoading;
        internal static readonly object PermanentSelectedRowsChangedEvent = new object();

        public DataList()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            _columns = new DataListColumnCollection(this);
            _rows = new DataListRowCollection(this);
            _selectedRows = new SelectedDataListRowCollection(this);
            _groups = new DataListGroupCollection(this);
            
            _rowFormatter = new DefaultRowFormatter(this);
            _listChangedEventHandler = new ListChangedEventHandler(BindingList_ListChanged);

            InitializeComponent();
            Init();

            this.BackColor = Color.White;

            _updateHeaderMenuDelegate = new UpdateDelegate(_headerControl.RefreshMenu);
            _updateAutoScrollMinSizeDelegate = new UpdateDelegate(_bodyControl.UpdateAutoScrollMinSize);
            _updateFilterControlsDelegate = new UpdateDelegate(_filterControl.UpdateFilterControls);
            _updateInvalidateDelegate = new UpdateDelegate(Invalidate_All);
            _updateColumnsChangedDelegate = new UpdateDelegate(Update_ColumnsChanged);
            _updateSaveStateDelegate = new UpdateDelegate(SaveState);
            _updateGroupColumnChangedDelegate = new UpdateDelegate(Update_GroupColumnChanged);
            _updateSortColumnChangedDelegate = new UpdateDelegate(Update_SortColumnChanged);
            _updateSortOrderChangedDelegate = new UpdateDelegate(Update_SortOrderChanged);

            _updateEditorsDelegate = new UpdateDelegate(Body.RepositionEditors);
            _stopEditingDelegate = new UpdateDelegate(ForceFinishEditing);
        }

        public Func<object, object> DataKeyFunction { get; set; }

        private void Invalidate_All()
        {
            this.Invalidate(true);
        }

        protected override void ScaleCore(float dx, float dy)
        {
            Size s = this.ClientSize;
            s.Height = (int)(s.Height * dy);
            s.Width = (int)(s.Width * dx);
            this.ClientSize = s;
            UpdateLayout();
        }

        public bool GridLines
        {
            get { return _gridLines; }
            set { _gridLines = value; }
        }

        public Color GridLinesColor
        {
            get { return _gridLinesColor; }
            set { _gridLinesColor = value; }
        }

        public bool ShowHeader
        {
            get { return _showHeader; }
            set
            {
                if (_showHeader != value)
                {
                    _showHeader = value;
                    // A header height of 0 hides the header. When shown, the default height is
                    // scaled for the current DPI.
                    HeaderHeight = _showHeader ? DpiAwareUtil.AdjustHeightForCurrentDpi(DEFAULT_HEADER_HEIGHT) : 0;
                    UpdateLayout();
                }
            }
        }

        public bool ShowFilterControl
        {
            get
            {
                return _showFilterControl;
            }
            set
            {
                if (_showFilterControl != value)
                {
                    _showFilterControl = value;
                    _filterControl.Visible = _showFilterControl;
                    // Filter control contents are only rebuilt when it becomes visible. In both
                    // cases the header menu is refreshed and the state is saved through DoUpdate.
                    if (_filterControl.Visible)
                    {
                        DoUpdate(_updateFilterControlsDelegate, _updateHeaderMenuDelegate, _updateSaveStateDelegate);
                    }
                    else
                    {
                        DoUpdate(_updateHeaderMenuDelegate, _updateSaveStateDelegate);
                    }
                    
                    UpdateLayout();
                }
            }
        }

        public bool CanManageViews
        {
            get { return _canManageViews; }
            set
            {
                _canManageViews = value;
                DoUpdate(_updateHeaderMenuDelegate);
            }
        }
        /// <summary>
        /// Updates the layout of the data list
        /// </summary>
        public void UpdateLayout()
        {
            // The offset is the border thickness in pixels: 0, 1, or 2 for the two-line 3D bevel
            // drawn in OnPaint. Example: with Height 200, HeaderHeight 20, Fixed3D and the filter
            // hidden, the body starts at y 22 and is 200 - 20 - 4 = 176 high.
            int offset = 0;
            
            switch(_borderStyle)
            {
                case BorderStyle.None:
                offset = 0;
                break;

                case BorderStyle.FixedSingle:
                offset = 1;
                break;

                case BorderStyle.Fixed3D:
                offset = 2;
                break;
            }

            _headerControl.Location = new Point(offset, offset);
            _headerControl.Size = new Size(this.Width - 2 * offset, HeaderHeight);

            // The filter control sits directly under the header. Its height counts toward the
            // layout only while ShowFilterControl is true.
            _filterControl.Location = new Point(offset, HeaderHeight + offset);

            int filterHeight = ShowFilterControl ? _filterControl.Height : 0;
            
            _bodyControl.Location = new Point(offset, HeaderHeight + offset + filterHeight);
            _bodyControl.Size = new Size(this.Width - 2 * offset, this.Height - HeaderHeight - 2 * offset - filterHeight);
            
        }

        public event DataListCancelEventHandler SelectedRowsChanging;
        public event DataListEventHandler SelectedRowsChanged;
        public event DataListEventHandler RowsDragged;
        public event DataListRowEventHandler CheckedChanged;
        public event EventHandler DataChanged;
        public event EventHandler RefreshAction;
        public event EventHandler DefaultAction;
        public event EventHandler SumChanged;
        public event EventHandler ColumnsChanged;
        public event EventHandler SortColumnChanged;
        public event EventHandler GroupColumnChanged;
        public event DataListRestoringStateEventHandler RestoringState;

        /// <summary>
        /// Handlers for this event are stored in the Events list under
        /// PermanentSelectedRowsChangedEvent rather than in a field.
        /// </summary>
        public event DataListEventHandler PermanentSelectedRowsChanged
        {
            add
            {
                this.Events.AddHandler(PermanentSelectedRowsChangedEvent, value);
                // The timer is created stopped (due time and period -1) and only acts as a
                // debounce. Each time a handler is added, a new timer replaces the previous one.
                _selectiontimer = new System.Threading.Timer(_selectiontimer_Tick, null, -1, -1);
            }
            remove { this.Events.RemoveHandler(PermanentSelectedRowsChangedEvent, value); }
        }

        void _selectiontimer_Tick(object o)
        {
            // Stopping the timer first makes the event fire once per trigger rather than repeat.
            _selectiontimer.Change(-1, -1);
            // The timer callback runs on a thread-pool thread. The event is marshalled to the UI
            // thread because handlers touch controls.
            if (InvokeRequired)
            {
                UpdateDelegate del = new UpdateDelegate(OnPermanentSelectedRowsChanged);
                BeginInvoke(del, null);
                return;
            }
            OnPermanentSelectedRowsChanged();
        }


        [DefaultValue(null)]
        public string UniqueName
        {
            get { return _uniqueName; }
            set { _uniqueName = value; }
        }


        [DefaultValue(DEFAULTSUMFORMAT)]
        public string SumFormat
        {
            get { return _sumFormat; }
            set { _sumFormat = value; }
        }
        [DefaultValue(DEFAULTNOSELECTIONSUMFORMAT)]
        public string NoSelectionSumFormat
        {
            get { return _noSelectionSumFormat; }
            set { _noSelectionSumFormat = value; }
        }
        public string Sum
        {
            get
            {
                // Chooses between the two formats. SumFormat receives visible row count, total
                // sums, selected count and selected sums (indices 0-3). NoSelectionSumFormat
                // receives only the first two.
                if (SelectedRows.Count > 0)
                {
                    return string.Format(SumFormat, Rows.VisibleCount, CalculateSum(false), SelectedRows.Count,
                        CalculateSum(true));
                }
                return string.Format(NoSelectionSumFormat, Rows.VisibleCount, CalculateSum(false));
            }
        }

        /// <summary>
        /// Joins the running totals of all summable columns with ", ". The count n lets the
        /// separator be left out after the last summable column. With three summable columns
        /// totalling 10, 20 and 30, the result is "10, 20, 30". With no summable columns, it is an
        /// empty string.
        /// </summary>
        private string CalculateSum(bool onlySelected)
        {
            int n = 0;

            foreach (DataListColumn col in Columns)
            {
                if (col.Summable)
                {
                    n++;
                }
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (DataListColumn col in Columns)
            {
                if (col.Summable)
                {
                    sb.Append(onlySelected ? col.SelectedSum : col.TotalSum);

                    if (n != 1)
                    {
                        sb.Append(", ");
                    }

                    n--;
                }
            }

            return sb.ToString();
        }

        public HeaderControl Header
        {
            get { return _headerControl; }
        }

        public BodyControl Body
        {
            get { return _bodyControl; }
        }

        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                if (_borderStyle != value)
                {
                    _borderStyle = value;
                    UpdateLayout();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the body's required size plus the header height and the border on both sides.
        /// The filter control height is not added.
        /// </summary>
        public Size GetRequiredSize()
        {
            Size s = Body.GetRequiredSize();

            int offset = 0;

            switch (BorderStyle)
            {
                case BorderStyle.None:
                    offset = 0;
                    break;

                case BorderStyle.FixedSingle:
                    offset = 1;
                    break;

                case BorderStyle.Fixed3D:
                    offset = 2;
                    break;
            }

            s.Height += HeaderHeight + 2 * offset;
            s.Width += 2 * offset;

            return s;
        }
        
        protected override void OnLoad(EventArgs e)
        {
            CreateUIStateCollection();

            UpdateLayout();

            base.OnLoad(e);
        }

        protected virtual void OnSumChanged()
        {
            if (SumChanged != null)
            {
                SumChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets up the saved views. With a UniqueName and an initialised platform, views stored in
        /// user settings are loaded and the active one is applied. Otherwise a single "__default"
        /// view is created, if none exists yet.
        /// </summary>
        public void CreateUIStateCollection()
        {
            if (UniqueName != null)
            {
                try
                {
                    // BeginUpdate keeps SaveState from writing back to settings while the stored
                    // state is being restored, because SaveState does nothing while IsUpdating.
                    BeginUpdate();
                    //initialize from settings?
                    Garletor.Core.Settings.Setting<UIStateCollection> uiStateSetting;
                    if (GlobalServices.Context.TryGetService(out IUserSettingsService _) &&  GetSettingsGroup().GetSetting(UniqueName, out uiStateSetting))
                    {
                        _uiStateCollection = uiStateSetting.Value;
                        _uiStateCollection.RestoreActiveState(this);
                    }
                    else if (_uiStateCollection == null)
                    {
                        UIState defState = new UIState(
                            this,
                            "__default",
                            "Default"
                        );
                        _uiStateCollection = new UIStateCollection();
                        _uiStateCollection.ShowFilterControl = this.ShowFilterControl;
                        
                        _uiStateCollection.Add(defState);
                    }
                }
                finally
                {
                    // Runs in finally so the combo box refresh and the EndUpdate that pairs with
                    // BeginUpdate also happen when reading settings throws.
                    UpdateUIStateCollectionComboBox();
                    EndUpdate();
                }

            }
            else
            {
                if (_uiStateCollection == null)
                {
                    BeginUpdate();
                    UIState defState = new UIState(
                        this,
                        "__default",
                        "Default"
                    );
                    _uiStateCollection = new UIStateCollection();
                    _uiStateCollection.ShowFilterControl = this.ShowFilterControl;

                    _uiStateCollection.Add(defState);
                    EndUpdate();
                }
            }
        }

        private Garletor.Core.Settings.ISettingsGroup GetSettingsGroup()
        {
            // All lists share one settings group. Individual lists are told apart by the setting
            // name, which is their UniqueName.
            return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("Garletor.Platform.UI.DataListControl.DataList");
        }

        public UIStateCollection GetUIStateCollection()
        {
            return _uiStateCollection;
        }

        public void SetUIStateCollection(UIStateCollection c)
        {
            _uiStateCollection = c;
            _uiStateCollection.RestoreActiveState(this);

            UpdateUIStateCollectionComboBox();
        }

        public Garletor.Desktop.Platform.CommandBars.ICommandBarComboBox GetUIStateCollectionComboBox()
        {
            if (_uiStateCollectionComboBox == null)
            {
                _uiStateCollectionComboBox = new IgCommandBarComboBox("UIStateCollectionComboBox");
                _uiStateCollectionComboBox.DropDownStyle = Garletor.Desktop.Platform.CommandBars.CommandBarComboBoxDropDownStyle.DropDownList;
                _uiStateCollectionComboBoxEventHandler = new EventHandler(_uiStateCollectionComboBox_SelectedIndexChanged);
                _uiStateCollectionComboBox.SelectedIndexChanged += _uiStateCollectionComboBoxEventHandler;
            }

            UpdateUIStateCollectionComboBox();
            return _uiStateCollectionComboBox;
        }
        
        private UIState _previousSelectedUIState;

        /// <summary>
        /// Rebuilds the view combo box from the view collection. The final entry is a plain string
        /// that stands for creating a new view.
        /// </summary>
        public void UpdateUIStateCollectionComboBox()
        {
            if (_uiStateCollectionComboBox != null && _uiStateCollection != null)
            {
                // The handler is detached while items are replaced and reselected. Otherwise
                // rebuilding would activate views, save state, or open the new-view dialog.
                _uiStateCollectionComboBox.SelectedIndexChanged -=
                    _uiStateCollectionComboBoxEventHandler;

                _uiStateCollectionComboBox.Items.Clear();

                foreach (UIState state in _uiStateCollection.UIStates)
                {
                    _uiStateCollectionComboBox.Items.Add(state);
                }

                _uiStateCollectionComboBox.Items.Add(GetResourceString("DataList_NewView"));

                _uiStateCollectionComboBox.SelectedItem = _uiStateCollection.GetActiveStateObject();
                _uiStateCollectionComboBox.SelectedIndexChanged +=
                    _uiStateCollectionComboBoxEventHandler;

                // Remembers the selected view so a cancelled new-view dialog can restore it.
                _previousSelectedUIState = (UIState)_uiStateCollectionComboBox.SelectedItem;
            }
        }

        [Browsable(false), DefaultValue(null)]
        public string ActiveViewId
        {
            get
            {
                UIStateCollection states = GetUIStateCollection();
                
                if (states == null)
                {
                    return null;
                }

                UIState state = states.GetActiveStateObject();

                if (state == null)
                {
                    return null;
                }

                return state.Id;
            }
            // Only acts once the combo box exists. The view is switched by selecting it in the
            // combo box, and its change handler activates and saves it. An id that yields no state
            // is ignored.
            set
            {
                if (_uiStateCollectionComboBox != null)
                {
                    UIState state = GetUIStateCollection()[value];

                    if (state != null)
                    {
                        _uiStateCollectionComboBox.SelectedItem = state;
                    }
                }
            }
        }

        

        private void _uiStateCollectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A string item can only be the trailing new-view entry; all other items are UIState
            // objects.
            if (_uiStateCollectionComboBox.SelectedItem as string != null)
            {
                using (DataListCustomizeDialog dialog = new DataListCustomizeDialog())
                {
                    dialog.DataList = this;
                    dialog.Mode = DataListCustomizeDialogMode.New;

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // New views get a GUID as their id, so ids stay unique even when names
                        // repeat.
                        UIState state = dialog.CreateUIState(Guid.NewGuid().ToString());
                        _uiStateCollection.UIStates.Add(state);
                        _uiStateCollection.SetActiveState(this, state.Id);

                        UpdateUIStateCollectionComboBox();

                        _previousSelectedUIState = state;
                    }
                    else
                    {
                        //reselect previous
                        _uiStateCollectionComboBox.SelectedItem = _previousSelectedUIState;
                    }
                }
            }
            else
            {
                _previousSelectedUIState = (UIState)_uiStateCollectionComboBox.SelectedItem;
                _uiStateCollection.SetActiveState(this, ((UIState)_uiStateCollectionComboBox.SelectedItem).Id);
            }

            // Every combo change is persisted, including cancelled new-view attempts.
            SaveState();
        }

        public bool HasView(string name)
        {
            foreach (UIState state in _uiStateCollection.UIStates)
            {
                if (state.Name == name)
                {
                    return true;
                }
            }

            return false;
        }
        

        /// <summary>
        /// Persists only when the list has a UniqueName, no BeginUpdate is pending, and views
        /// exist. The whole view collection is stored under UniqueName after the active view
        /// captures the current layout.
        /// </summary>
        public void SaveState()
        {
            if (UniqueName != null && !IsUpdating && _uiStateCollection != null)
            {
                
                _uiStateCollection.ShowFilterControl = ShowFilterControl;
                _uiStateCollection.UpdateActiveState(this);

                GetSettingsGroup().GetSetting<UIStateCollection>(UniqueName).Value = _uiStateCollection;
            }
        }

        public void SelectAll()
        {
            SelectedRows.SelectAll();
        }

        /// <summary>
        /// Rows already in the requested state are not reassigned. Batching inside
        /// BeginUpdate/EndUpdate avoids a refresh per row.
        /// </summary>
        public void CheckAll(bool check)
        {
            BeginUpdate();

            foreach (DataListRow row in Rows)
            {
                if (row.Checked != check)
                {
                    row.Checked = check;
                }
            }

            EndUpdate();
        }

        public bool SelectRow(string dataMember, object value)
        {
            return SelectRow(Rows, dataMember, value);
        }

        /// <summary>
        /// Depth-first search for the first visible row whose dataMember value equals value.
        /// Children are only searched under expanded rows, so rows inside collapsed parents are
        /// never found. value must not be null, because Equals is called on it.
        /// </summary>
        private bool SelectRow(DataListRowCollection col, string dataMember, object value)
        {
            foreach (DataListRow row in col)
            {
                if (row.Visible && value.Equals(row.DataObject[dataMember]))
                {
                    // Clearing and selecting inside one SelectedRows update gives a single
                    // selection change notification.
                    SelectedRows.BeginUpdate();
                    SelectedRows.Clear();
                    row.Selected = true;
                    FocusedRow = row;
                    SelectedRows.EndUpdate(true);
                    return true;
                }
                if (row.Expanded && row.ChildRows != null)
                {
                    if (SelectRow(row.ChildRows, dataMember, value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void SelectRow(DataListRow row)
        {
            SelectRow(row, true, true);
        }

        /// <summary>
        /// EndUpdate(true) raises the selection change once, after the clear, select and focus
        /// steps have completed.
        /// </summary>
        public void SelectRow(DataListRow row, bool unselectOtherRows, bool focusRow)
        {
            SelectedRows.BeginUpdate();
            if (unselectOtherRows)
            {
                SelectedRows.Clear();
            }
            row.Selected = true;
            if (focusRow)
            {
                FocusedRow = row;
            }
            SelectedRows.EndUpdate(true);
        }

        public void SelectRow(int index)
        {
            // Indexes outside 0..Count-1 are ignored instead of throwing.
            if (_rows != null && 0<=index && index<_rows.Count)
            SelectRow(_rows[index]);
        }

        public void UnselectAll()
        {
            SelectedRows.BeginUpdate();
            SelectedRows.Clear();
            SelectedRows.EndUpdate(true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The whole control is filled white regardless of BackColor.
            e.Graphics.FillRectangle(Brushes.White, 0, 0, this.Width, this.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateColumnWidths();
            this.Invalidate(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            switch (BorderStyle)
            {
                case BorderStyle.FixedSingle:
                    break;

                // Fixed3D uses the themed list view border when themes are on. Otherwise it draws
                // a two-pixel bevel by hand: dark lines on the top and left edges, light lines on
                // the bottom and right. This matches the 2-pixel offset used by UpdateLayout.
                case BorderStyle.Fixed3D:
                    if (ThemeUtil.IsAppThemed())
                    {
                        ThemeUtil.DrawBackground(e.Graphics, "LISTVIEW", 1, 1, this.ClientRectangle);
                    }
                    else
                    {
                        Color darkestColor = Color.FromArgb(172, 168, 153);
                        Color darkColor = Color.FromArgb(113, 111, 100);
                        Color whiteColor = Color.FromArgb(241, 239, 226);

                        using (Brush darkestBrush = new SolidBrush(darkestColor))
                        using (Pen darkestPen = new Pen(darkestBrush))
                        {
                            e.Graphics.DrawLines(darkestPen,
                                    new Point[]{
                                new Point(0, this.Height-1),
                                new Point(0, 0),
                                new Point(this.Width-1, 0)
                            });
                        }

                        using (Brush darkBrush = new SolidBrush(darkColor))
                        using (Pen darkPen = new Pen(darkBrush))
                        {
                            e.Graphics.DrawLines(darkPen,
                                    new Point[]{
                                new Point(1, this.Height-2),
                                new Point(1, 1),
                                new Point(this.Width-2, 1)
                            });
                        }

                        using (Brush whiteBrush = new SolidBrush(whiteColor))
                        using (Pen whitePen = new Pen(whiteBrush))
                        {
                            e.Graphics.DrawLines(whitePen,
                                    new Point[]{
                                new Point(1, this.Height-1),
                                new Point(this.Width-1, this.Height-1),
                                new Point(this.Width-1, 1)
                            });
                        }

                        e.Graphics.DrawLines(Pens.White,
                                new Point[]{
                            new Point(2, this.Height-2),
                            new Point(this.Width-2, this.Height-2),
                            new Point(this.Width-2, 2)
                        });
                    }
                    break;

                default:
                    break;
            }
        }

        [DefaultValue("Loading...")]
        public string LoadingMessage
        {
            get { return _loadingMessage; }
            set { _loadingMessage = value; }
        }

        [DefaultValue(null)]
        [Localizable(true)]
        public string NoRowsMessage
        {
            get { return _noRowsMessage; }
            set { _noRowsMessage = value; }
        } 

        [DefaultValue(true)]
        public bool AutoGenerateColumns
        {
            get { return _autoGenerateColumns; }
            set { _autoGenerateColumns = value; }
        }

        [DefaultValue(false)]
        public bool AutoSizeColumns
        {
            get { return _autoSizeColumns; }
            set
            {
                if (_autoSizeColumns != value)
                {
                    _autoSizeColumns = value;
                    UpdateColumnWidths();
                }
            }
        }

        [DefaultValue(false)]
        public bool StretchLastColumn
        {
            get { return _stretchLastColumn; }
            set
            {
                if (_stretchLastColumn != value)
                {
                    _stretchLastColumn = value;
                    UpdateColumnWidths();
                }
            }
        }


        /// <summary>
        /// Optionally auto-sizes every column, then stretches the last visible column to fill the
        /// body. Example: with a body 500 wide and the other visible columns totalling 350, the
        /// last column becomes 150. If the other columns already fill the body, the last column
        /// keeps its width. Hidden columns are skipped.
        /// </summary>
        public void UpdateColumnWidths()
        {
            // The flag lets column width handlers tell a stretch-driven width change from a user
            // resize. It is cleared before ColumnsChanged is raised.
            _isUpdatingLastColumn = true;

            DataListColumn lastColumn = null;
            int totalWidth = 0;

            foreach (DataListColumn column in Columns)
            {
                if (AutoSizeColumns)
                {
                    column.UpdateWidth();
                }

                if (column.Visible)
                {
                    lastColumn = column;
                    totalWidth += column.Width;
                }
            }

            if (lastColumn != null && StretchLastColumn)
            {
                totalWidth -= lastColumn.Width;

                if (Body.ClientSize.Width > totalWidth)
                {
                    lastColumn.Width = Body.ClientSize.Width - totalWidth;
                }
            }

            _isUpdatingLastColumn = false;

            OnColumnsChanged();
        }

        public bool IsUpdatingLastColumn
        {
            get
            {
                return _isUpdatingLastColumn;
            }
        }
        
        /// <summary>
        /// Copies selected rows to the clipboard as tab-separated text, with a header line of
        /// visible column names. Each cell is followed by a tab and each line ends with "\n". The
        /// second argument to SetDataObject keeps the text on the clipboard after the application
        /// exits.
        /// </summary>
        public void CopySelectedRows()
        {
            int[] viewIndices = new int[SelectedRows.Count];
            DataListRow[] rows = new DataListRow[SelectedRows.Count];

            for (int i = 0; i < SelectedRows.Count; i++)
            {
                rows[i] = SelectedRows[i];
                viewIndices[i] = SelectedRows[i].ViewIndex;
            }

            // Sorting by view index puts rows in on-screen order rather than selection order.
            // Array.Sort reorders rows together with the keys.
            Array.Sort(viewIndices, rows);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (DataListColumn column in Columns)
            {
                if (column.Visible)
                {
                    sb.Append(column.Name);
                    sb.Append('\t');
                }
            }

            sb.Append('\n');

            for (int i = 0; i < rows.Length; i++)
            {
                foreach (DataListColumn column in Columns)
                {
                    if (column.Visible)
                    {
                        sb.Append(column.CellRenderer.GetText(rows[i], column));
                        sb.Append('\t');
                    }
                }
                sb.Append('\n');
            }
            
            
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        [DefaultValue(false)]
        public bool ShowCheckBox
        {
            get { return _showCheckBox; }
            set
            {
                if (_showCheckBox != value)
                {
                    _showCheckBox = value;
                    this.Invalidate(true);
                }
            }
        }

        [DefaultValue(null)]
        public DataListColumn CheckBoxColumn
        {
            get { return _checkBoxColumn; }
            set
            {
                if (_checkBoxColumn != value)
                {
                    _checkBoxColumn = value;
                    this.Invalidate(true);
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowSelectAllCheckBox
        {
            get { return _showSelectAllCheckBox; }
            set
            {
                if (_showSelectAllCheckBox != value)
                {
                    _showSelectAllCheckBox = value;
                    Header.Invalidate();
                }
            }
        }

        [DefaultValue(CheckBoxType.CheckBox)]
        public CheckBoxType CheckBoxType
        {
            get { return _checkBoxType; }
            set { _checkBoxType = value; }
        }

        [DefaultValue(null)]
        public string CheckBoxDataMember
        {
            get { return _checkBoxDataMember; }
            set { _checkBoxDataMember = value; }
        }
        
        [DefaultValue(null)]
        public string CheckBoxEnabledDataMember
        {
            get { return _checkBoxEnabledDataMember; }
            set { _checkBoxEnabledDataMember = value; }
        }

        [DefaultValue(true)]
        public bool CheckBoxEnabled
        {
            get { return _checkBoxEnabled; }
            set { _checkBoxEnabled = value; }
        }

        [DefaultValue(SelectionMode.MultiExtended)]
        public SelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                // Switching to None drops the selection and focus. Switching to One removes from
                // the front until one row is left, so the last entry in SelectedRows is kept.
                switch (_selectionMode)
                {
                    case SelectionMode.None:
                        SelectedRows.Clear();
                        FocusedRow = null;
                        break;

                    case SelectionMode.One:
                        SelectedRows.BeginUpdate();
                        while (SelectedRows.Count > 1)
                        {
                            SelectedRows.RemoveAt(0);
                        }
                        SelectedRows.EndUpdate(true);
                        break;
                }
            }
        }

        [Browsable(false), DefaultValue(null)]
        public IDataListRowFilter Filter
        {
            get { return _filter; }
            // Setting a filter re-evaluates the rows through Group when grouping is active, or
            // Sort otherwise.
            set
            {
                _filter = value;
                if (this.GroupColumn != null)
                {
                    Group();
                }
                else
                {
                    Sort();
                }
            }
        }

        public ArrayList Filters
        {
            get { return _filters; }
        }

        /// <summary>
        /// Without grouping, visibility is set directly on rows. A child row is shown only if its
        /// parent is expanded and the row passes the filters. With grouping, Group rebuilds the
        /// groups instead.
        /// </summary>
        private void ApplyFilter()
        {
            if (GroupColumn == null)
            {
                foreach (DataListRow row in Rows)
                {
                    row._visible = (row.ParentRow == null || row.ParentRow.Expanded) && FilterRow(row);
                }

                Body.UpdateAutoScrollMinSize();

                this.Invalidate(true);
            }
            else
            {
                Group();
            }
        }

        /// <summary>
        /// A row must pass both the Filter and the filter control. The filter control is only
        /// consulted while it is shown, so hiding it drops its conditions.
        /// </summary>
        private bool FilterRow(DataListRow row)
        {
            return (
                Filter == null 
                || Filter.Check(row) 
                ) 
                && (
                    !ShowFilterControl 
                    || _filterControl.CheckRow(row)
                );
        }



        [Browsable(false)]
        public IDataListTrailingColumnRenderer TrailingColumnRenderer
        {
            get { return _trailingColumnRenderer; }
            set
            {
                _trailingColumnRenderer = value;
                _headerControl.Invalidate();
            }
        }

        [Browsable(false), DefaultValue(null)]
        public IDataListChildRowDataProvider ChildRowDataProvider
        {
            get { return _childRowDataProvider; }
            set { _childRowDataProvider = value; }
        }
    }
}
