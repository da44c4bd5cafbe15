/*
 * Shows a tile list of applications found as .lnk shortcuts in a configured folder under the
 * common Start Menu, followed by a fixed app store integration entry. Clicking a tile launches the
 * application. The constructor sets up the image list, fills the list view from the folder, and
 * then appends the fixed entry. _applicationList maps each shown name to its shortcut path, and
 * the click handler looks names up there. The fixed entry is not in that map, so a click on it
 * runs an action through the action service instead. Hover and mouse-move handlers swap the cursor
 * and underline styling, and any selection is cleared as soon as it is made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Microsoft.WindowsAPICodePack.Shell;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.UI.Start.Help
{
    public class StartExplorerBarControl : UserControl, IInternalUIControl
    {
        private readonly IActionService _actionService;

        /// <summary>
        /// Maps each displayed application name to the .lnk path it was found at; the click handler
        /// launches whatever path is stored here.
        /// </summary>
        private readonly Dictionary<string, string> _applicationList =
                                                                       new Dictionary<string, string>();

        private readonly Cursor _differentCursor;

        /// <summary>
        /// Icons are appended in the same order as items, so each item's image index is the image
        /// count minus one at the moment it is added.
        /// </summary>
        private readonly ImageList _largeImageList =
                                                     new ImageList();

        private readonly ILogger _logger;

        /// <summary>
        /// Shortcut paths already shown; together with _applicationList this keeps a repeated
        /// PopulateOpenExchangeApps call from adding the same entry twice.
        /// </summary>
        private readonly List<string> _shortcuts = new List<string>();
        private readonly Cursor _standardCursor;

        /// <summary>
        ///     Standard constructor.
        /// </summary>
        public StartExplorerBarControl(IActionService actionService, ILogger logger)
        {
            InitializeComponent();

            _largeImageList.ColorDepth = ColorDepth.Depth32Bit;
            _largeImageList.ImageSize = new Size(24, 24);

            // Assigned before PopulateOpenExchangeApps runs, because that method adds items by
            // image index into this list.
            openExchangeApplicationsListView.LargeImageList = _largeImageList;

            openExchangeApplicationsListView.FullRowSelect = false;
            openExchangeApplicationsListView.MultiSelect = false;

            _standardCursor = Cursors.Default;
            _differentCursor = Cursors.Hand;

            _actionService = actionService;
            _logger = logger;
            PopulateOpenExchangeApps();

            // Runs after the folder scan, so the fixed entry appears after the found applications
            // and its icon takes the next image index.
            if (!openExchangeApplicationsListView.Items.ContainsKey(StringResources.OpenAppstoreIntegration))
            {
                _largeImageList.Images.Add(ImageResources.Puzzle);
                openExchangeApplicationsListView.Items.Add(StringResources.OpenAppstoreIntegration,
                    _largeImageList.Images.Count - 1);
            }
        }

        /// <summary>
        /// Resolves a .lnk file to its target through the Windows Shell property store; a null
        /// shell object or any exception gives an empty string, which the caller treats as
        /// unresolvable.
        /// </summary>
        private static string GetLnkTarget(string lnkPath)
        {
            try
            {
                var shellObject = ShellObject.FromParsingName(lnkPath);

                if (shellObject != null)
                    return shellObject.Properties.System.Link.TargetParsingPath.Value;

                return String.Empty;
            }
            catch
            {
            }

            return String.Empty;
        }

        /// <summary>
        ///     Get applications.
        /// </summary>
        public void PopulateOpenExchangeApps()
        {
            var start = GetStartMenuPath();
            //Open exchange apps location key must be in the con file 
            var location = ConfigurationManager.AppSettings["OpenExchangeAppsLocation"];
            // The two parts are joined by plain concatenation, so the configured value must begin
            // with a path separator; if the setting is absent, the null adds nothing and the Start
            // Menu folder itself is scanned.
            var path = start + location;
            // When the folder does not exist, nothing is added and nothing is logged.
            if (Directory.Exists(path))
                foreach (var shortcut in Directory.EnumerateFiles(path, "*.lnk"))
                {
                    if (!string.IsNullOrWhiteSpace(shortcut) && !_shortcuts.Contains(shortcut))
                    {
                        var applicationName = Path.GetFileNameWithoutExtension(shortcut);
                        Icon fileIcon = null;
                        if (!string.IsNullOrWhiteSpace(applicationName) &&
                            !_applicationList.ContainsKey(applicationName))
                        {
                            var target = GetLnkTarget(shortcut);
                            // Unresolvable shortcuts are logged and skipped without being
                            // recorded, so a later call tries them again.
                            if (string.IsNullOrEmpty(target))
                            {
                                _logger.LogWarning($"Could not extract target path from {shortcut}");
                                continue;
                            }

                            try
                            {
                                // The shell-associated icon is tried first, and
                                // IconUtil.GetAssemblyFileIcon is used only when that returns
                                // null; an exception is logged and leaves fileIcon null.
                                fileIcon = Icon.ExtractAssociatedIcon(target) ??
                                           IconUtil.GetAssemblyFileIcon(target, false);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(ex, ex.ToString());
                            }

                            // Entries without an icon get no tile and are not recorded, so only
                            // tiled applications can be found by name on click.
                            if (fileIcon != null)
                            {
                                _largeImageList.Images.Add(fileIcon);
                                openExchangeApplicationsListView.Items.Add(applicationName,
                                    _largeImageList.Images.Count - 1);
                                // Because of the ContainsKey check above, two shortcuts with the
                                // same file name keep only the first, and this Add never sees a
                                // duplicate key.
                                _applicationList.Add(applicationName, shortcut);
                                _shortcuts.Add(shortcut);
                            }
                        }
                    }
                }
        }

        private static string GetStartMenuPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
        }

        private void OpenExchangeApplicationsListViewMouseClick(object sender, MouseEventArgs e)
        {
            // HitTest finds the item under the click point; a click on empty space matches neither
            // branch below.
            var info = openExchangeApplicationsListView.HitTest(e.Location);
            if (info.Item != null)
                info.Item.ForeColor = ColorTranslator.FromHtml("#0A1E2C");
            if (info.Item != null && _applicationList.ContainsKey(info.Item.Text))
            {
                // The stored value is the .lnk path, not its resolved target; UseShellExecute
                // makes the shell open the shortcut itself.
                var path = _applicationList[info.Item.Text];

                var startInfo = new ProcessStartInfo
                {
                    UseShellExecute = true,
                    FileName = path
                };
                _logger.LogInformation($"Attemppting to launch process: {path}");
                try
                {
                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.ToString());
                }
            }
            else if (info.Item != null && info.Item.Text == StringResources.OpenAppstoreIntegration)
            {
                _actionService.ExecuteAction("garletorOpenExchange");
            }
        }

        private void OpenExchangeApplicationsListViewItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Hover can fire again for the same item; returning early avoids building another
            // underlined font each time.
            if (_hoverItem == e.Item)
            {
                return;
            }

            // The previously hovered item is restored to the list's font and black text before the
            // new item is styled.
            if (_hoverItem != null)
            {
                _hoverItem.Font = openExchangeApplicationsListView.Font;
                _hoverItem.ForeColor = Color.Black;
                Cursor = Cursors.Default;
            }

            Cursor = Cursors.Hand;
            e.Item.Font = new Font(openExchangeApplicationsListView.Font,
                (FontStyle.Underline));
            e.Item.ForeColor = ColorTranslator.FromHtml("#0A1E2C");
            _hoverItem = e.Item;

            if (e.Item != null)
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        private void OpenExchangeApplicationsListViewItemSelectionChanged(object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            // Selection is undone immediately, so tiles behave like links and never stay
            // highlighted.
            if (e.IsSelected)
            {
                e.Item.Selected = false;
            }
        }

        private void OpenExchangeApplicationsListViewMouseMove(object sender, MouseEventArgs e)
        {
            var item = openExchangeApplicationsListView.GetItemAt(e.Location.X,
                e.Location.Y);


            // With no item at the point, each item's sub items are probed, and the loop stops at
            // the first hit.
            if (item == null)
            {
                var foundSubItem = false;
                for (var i = 0; !foundSubItem && i < openExchangeApplicationsListView.Items.Count; i++)
                {
                    var ii = openExchangeApplicationsListView.Items[i];

                    var subItem = ii.GetSubItemAt(e.Location.X, e.Location.Y);
                    if (subItem != null)
                    {
                        foundSubItem = true;
                    }
                }

                if (foundSubItem)
                {
                    Cursor = _differentCursor;
                }
                else
                {
                    // The cursor is reset only when this handler set it to the hand, so any other
                    // cursor is left alone.
                    if (Cursor == _differentCursor)
                    {
                        Cursor = _standardCursor;
                    }
                }
            }
            else
            {
                Cursor = _differentCursor;
            }
        }

        /// <summary>
        ///     Clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal; the finalizer path
            // (disposing false) only calls the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(StartExplorerBarControl));
            openExchangeApplicationsListView = new ListView();
            tableLayoutPanel1 = new TableLayoutPanel();
            AppStore_ListView = new ListView();
            tableLayoutPanel1.SuspendLayout();
            AppStore_ListView.SuspendLayout();
            SuspendLayout();
            // 
            // openExchangeApplicationsListView
            // 
            resources.ApplyResources(openExchangeApplicationsListView, "openExchangeApplicationsListView");
            openExchangeApplicationsListView.BorderStyle = BorderStyle.None;
            openExchangeApplicationsListView.HeaderStyle = ColumnHeaderStyle.None;
            openExchangeApplicationsListView.HideSelection = false;
            openExchangeApplicationsListView.MultiSelect = false;
            openExchangeApplicationsListView.Name = "openExchangeApplicationsListView";
            openExchangeApplicationsListView.TileSize = new Size(235, 30);
            openExchangeApplicationsListView.UseCompatibleStateImageBehavior = false;
            openExchangeApplicationsListView.View = View.Tile;
            openExchangeApplicationsListView.ItemMouseHover += OpenExchangeApplicationsListViewItemMouseHover;
            openExchangeApplicationsListView.ItemSelectionChanged +=
                OpenExchangeApplicationsListViewItemSelectionChanged;
            openExchangeApplicationsListView.MouseClick += OpenExchangeApplicationsListViewMouseClick;
            openExchangeApplicationsListView.MouseMove += OpenExchangeApplicationsListViewMouseMove;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(AppStore_ListView, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AppStore_ListView
            // 
            resources.ApplyResources(AppStore_ListView, "AppStore_ListView");
            AppStore_ListView.BorderStyle = BorderStyle.None;
            AppStore_ListView.Controls.Add(openExchangeApplicationsListView);
            AppStore_ListView.HideSelection = false;
            AppStore_ListView.Name = "AppStore_ListView";
            AppStore_ListView.TabStop = false;
            AppStore_ListView.UseCompatibleStateImageBehavior = false;
            // 
            // StartExplorerBarControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(tableLayoutPanel1);
            Name = "StartExplorerBarControl";
            tableLayoutPanel1.ResumeLayout(false);
            AppStore_ListView.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The item currently shown underlined, or null before the first hover.
        /// </summary>
        private ListViewItem _hoverItem;
        private IContainer components;
        private ListView openExchangeApplicationsListView;

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private ListView AppStore_ListView;
    }
}
