/*
 * Builds and shows a printable table of the actions whose shortcuts can be changed, listing each
 * action's icon, cleaned name and key sequence, grouped by category. ShowShortCutsActionInfo
 * registers the command and names ShowShortCutsAction as its type. On OnInit that action empties a
 * temp folder. On Execute it reads actions and shortcuts from IActionService, writes icons into
 * that folder as PNG files, groups ShortcutDetail items by category and lays them out in a
 * FlowDocument table. ShowShortcutsWindow shows the document modally and prints a copy through
 * FlowDocumentPaginator, which adds a centered "page / total" footer to each page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Markup;
using Garletor.Desktop.Platform.CommandBars;
using Icon = System.Drawing.Icon;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI;


namespace Garletor.TranslationStudio.UI.ShowShortCuts
{
    /// <summary>
    /// One table row. IconPath stays null when the action has no icon or its icon could not be
    /// written, and the row then gets an empty first cell.
    /// </summary>
    class ShortcutDetail
    {
        public ShortcutDetail()
        {            
        }

		public string KeySequence
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string IconPath
		{
			get;
			set;
		}

		/// <summary>
		/// Returns Name, so the item reads as its action name wherever it is turned into text.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}

	class ShowShortCutsActionInfo : Garletor.Platform.Interfaces.CommandBars.IActionMetaData
	{
		#region IActionMetaData Members

		public string Id
		{
			get
			{
				return "ShowShortCutsSystemAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.ShowShortCutsAction_Name;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.ShowShortCutsAction_Description;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.ShowShortcuts;
			}
		}

		public Platform.Interfaces.CommandBars.ActionSize Size
		{
			get
			{
				// Large size, unlike the default-sized about command.
				return Platform.Interfaces.CommandBars.ActionSize.Large;
			}
		}

		public Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType
														  .Menu;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				return null;
			}
		}

		public string Category
		{
			get
			{
				return StringResources.Category_Window;
			}
		}

		public bool CanChangeShortcut
		{
			get
			{
				return true;
			}
		}

		public bool VisibleToUsers
		{
			get
			{
				return true;
			}
		}

        public Type ActionType
		{
			get
			{
                return typeof(ShowShortCutsAction);
			}
		}

		public IEnumerable<Platform.Interfaces.CommandBars.IActionLocation> Locations
		{
			get
			{
                return Enumerable.Empty<Platform.Interfaces.CommandBars.IActionLocation>();
			}
		}

		#endregion
	}

    class ShowShortCutsAction : Desktop.Platform.CommandBars.AbstractAction
    {
	    /// <summary>
	    /// Cached folder path with a trailing separator; filled lazily by GetTempDirectoryPath.
	    /// </summary>
	    private string _tempDirectoryPath;
	    private readonly IActionService _actionService;

        public ShowShortCutsAction(IActionService actionService)
        {
	        _actionService = actionService;
        }

        /// <summary>
        /// Clearing the folder before base initialization removes PNG files left by earlier runs.
        /// </summary>
        protected override void OnInit()
        {
            PrepareTempDirectory();

            base.OnInit();
        }

        private void PrepareTempDirectory()
        {
            // Only top-level files are deleted; subfolders are left alone.
            var existingTempFiles = Directory.GetFiles(GetTempDirectoryPath());
            foreach (var tempFile in existingTempFiles)
            {
                File.Delete(tempFile);
            }
        }

        public override void Execute()
        {
            var documentContent = new FlowDocument
            {
                FontFamily = new FontFamily("Microsoft Sans Serif"),
                FontSize = 13,
                PagePadding = new Thickness(8),
                TextAlignment = TextAlignment.Left,
                IsColumnWidthFlexible = true
            };

            var table = new Table
            {
                CellSpacing = 0,
                BorderBrush = Brushes.Silver,
                BorderThickness = new Thickness(0.5)
            };

            // Star widths split the table 1:10:4, so the icon column gets 1/15 of the width, the
            // name 10/15 and the key sequence 4/15.
            table.Columns.Add(new TableColumn { Width = new GridLength(1, GridUnitType.Star) });
            table.Columns.Add(new TableColumn { Width = new GridLength(10, GridUnitType.Star) });
            table.Columns.Add(new TableColumn { Width = new GridLength(4, GridUnitType.Star) });

            // All header and shortcut rows go into this single row group, with categories in the
            // order they were first seen.
            var trg = new TableRowGroup();
            var categories = new List<ActionCategory>();

            var actionInfos = _actionService.Actions;
            // With no action list the table stays empty, but the window is still shown.
            if (actionInfos != null)
            {
                foreach (var actionInfo in actionInfos)
                {
                    // Actions whose shortcuts cannot be changed are left out of the table.
                    if (!actionInfo.CanChangeShortcuts)
                    {
                        continue;
                    }

                    // A category is created the first time it is seen and reused afterwards, so
                    // each name gets one header row; catIndex then points at the new last entry.
                    var catIndex = GetCategory(categories, actionInfo.Category);
                    if (catIndex == -1)
                    {
                        categories.Add(new ActionCategory(actionInfo.Category));
                        catIndex = categories.Count - 1;
                    }

                    var strKeySeq = new StringBuilder();
                    var sd = new ShortcutDetail
                    {
                        Name = CleanActionName(actionInfo.Name)
                    };

	                if (actionInfo.Icon != null)
                    {
                        try
                        {
                            // The icon is saved as a PNG named after the action id because the WPF
                            // Image below loads it from a file Uri. Any failure is swallowed, and
                            // the row then shows no icon.
                            using (var bmp = IconUtil.IconToBitmap(actionInfo.Icon))
                            {
                                var iconPath = GetTempDirectoryPath() + actionInfo.Id + ".png";
                                bmp.Save(iconPath, System.Drawing.Imaging.ImageFormat.Png);
                                sd.IconPath = iconPath;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // build a nicely formatted string of the key sequence:

                    var usedKeys = 0;
                    // Keys.None entries are skipped and the rest are joined with ", ", so keys A,
                    // None, B yield "A, B". With no real keys the sequence is empty.
                    var keyArray = _actionService.GetShortcuts(actionInfo.Id);
                    foreach (var key in keyArray)
                    {
                        if (key == System.Windows.Forms.Keys.None)
                        {
                            continue;
                        }

                        var converter = new System.Windows.Forms.KeysConverter();

                        if (usedKeys > 0)
                        {
                            strKeySeq.Append(", ");
                        }

                        strKeySeq.Append(converter.ConvertToString(key));
                        usedKeys++;
                    }

                    sd.KeySequence = strKeySeq.ToString();
                    categories[catIndex].Shortcuts.Add(sd);
                }

                // Each category is sorted before output, then emitted as a header row followed by
                // one three-cell row per shortcut.
                foreach (var category in categories)
                {
                    category.Sort();

                    var tr = new TableRow();

                    // A named category gets a bold header spanning all three columns. An unnamed
                    // one gets a nearly blank spacer row with a 1-point paragraph, so the groups
                    // stay visibly separated.
                    if (!string.IsNullOrWhiteSpace(category.Name))
                    {
                        tr.Cells.Add(new TableCell(new Paragraph(new Run(category.Name)) { FontWeight = FontWeights.Bold })
                        {
                            ColumnSpan = 3,
                            Padding = new Thickness(2, 3, 2, 3),
                            BorderBrush = Brushes.Silver,
                            BorderThickness = new Thickness(0.5)
                        });
                    }
                    else
                    {
                         tr.Cells.Add(new TableCell(new Paragraph { FontSize = 1 })
                        {
                            ColumnSpan = 3,
                            Padding = new Thickness(2),
                            BorderBrush = Brushes.Silver,
                            BorderThickness = new Thickness(0.5)
                        });
                    }

                    trg.Rows.Add(tr);

                    foreach (var sd in category.Shortcuts)
                    {
                        var row = new TableRow();

                        // Icons are drawn at 16×16 whatever the size of the PNG.
                        if (!string.IsNullOrEmpty(sd.IconPath))
                        {
                            // add the icon:
                            var image = new Image {
                                Source = new BitmapImage(new Uri(sd.IconPath)),
                                Width = 16,
                                Height = 16
                            };
                            var blockUiContainer = new BlockUIContainer(image);

                            row.Cells.Add(new TableCell(blockUiContainer)
                            {
                                Padding = new Thickness(2),
                                BorderBrush = Brushes.Silver,
                                BorderThickness = new Thickness(0.5)
                            });
                        }
                        else
                        {
                            // The empty run keeps each row at three cells so the columns line up.
                            row.Cells.Add(new TableCell(new Paragraph(new Run("")))
                            {
                                Padding = new Thickness(2),
                                BorderBrush = Brushes.Silver,
                                BorderThickness = new Thickness(0.5)
                            });
                        }

                        row.Cells.Add(new TableCell(new Paragraph(new Run(sd.Name)))
                        {
                            Padding = new Thickness(2),
                            BorderBrush = Brushes.Silver,
                            BorderThickness = new Thickness(0.5)
                        });

                        // create cell with key sequence:
                        row.Cells.Add(new TableCell(new Paragraph(new Run(sd.KeySequence)))
                        {
                            Padding = new Thickness(2),
                            BorderBrush = Brushes.Silver,
                            BorderThickness = new Thickness(0.5)
                        });

                        trg.Rows.Add(row);
                    }
                }
            }

            table.RowGroups.Add(trg);
            documentContent.Blocks.Add(table);

            // Document is set before ShowDialog, which blocks until the window closes.
            var swin = new ShowShortcutsWindow { Document = documentContent };
            swin.ShowDialog();
        }

		/// <summary>
		/// Returns the cached path while the folder still exists. Otherwise it rebuilds the path
		/// under the system temp folder, creates the folder if needed, and caches it with a
		/// trailing separator so callers can append a file name directly.
		/// </summary>
		private string GetTempDirectoryPath()
        {
	        if (!string.IsNullOrEmpty(_tempDirectoryPath) && Directory.Exists(_tempDirectoryPath))
            {
		        return _tempDirectoryPath;
	        }
	        
	        var directoryName = Path.GetTempPath() + Path.DirectorySeparatorChar + "showshortcuttemp";
	        if (!Directory.Exists(directoryName))
	        {
		        Directory.CreateDirectory(directoryName);
	        }

	        _tempDirectoryPath = directoryName + Path.DirectorySeparatorChar;
	        return _tempDirectoryPath;
        }

        // removes non-standardized characters from the action name
        private string CleanActionName(string actionName)
        {
            var cleanName = actionName;

            // Only for the ja-JP and zh-CN UI cultures, four characters starting at the first "(&"
            // are removed, so "Open(&K)" becomes "Open".
            if (Thread.CurrentThread.CurrentUICulture.Name == "ja-JP" || Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                // remove Full-width characters like "(&K)" in Japanese and Chinese localizations
                var japaneseAccelPos = actionName.IndexOf("(&");
                if (japaneseAccelPos >= 0)
                {
                    cleanName = actionName.Remove(japaneseAccelPos, 4);
                }
            }

            // remove western accelerator key
            var accelPos = cleanName.IndexOf("&");
            if (accelPos >= 0)
            {
                cleanName = cleanName.Remove(accelPos, 1);
            }

            // remove "..."
            var ellpsisPos = cleanName.IndexOf("...");
            if (ellpsisPos >= 0)
            {
                cleanName = cleanName.Remove(ellpsisPos, 3);
            }

            return cleanName;
        }

        /// <summary>
        /// Linear search with ordinal string equality. It returns the index of the first match or
        /// -1, and a null name matches a category whose name is null.
        /// </summary>
        private int GetCategory(List<ActionCategory> categories, string name)
        {
            for (var i = 0; i < categories.Count; i++)
            {
                if (name == categories[i].Name)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// Interaction logic for ShowShortcutsWindow.xaml
    /// </summary>
    public partial class ShowShortcutsWindow : Window
    {
        public ShowShortcutsWindow()
        {
            InitializeComponent();
            // The window is its own data context, so bindings resolve against its properties such
            // as Document.
            DataContext = this;
        }

        public FlowDocument Document { get; set; }

        public void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            var pd = new System.Windows.Controls.PrintDialog();
            // A cancelled dialog gives false and a null result defaults to false; in both cases
            // nothing is printed.
            var hasQuitDialog = pd.ShowDialog().GetValueOrDefault();
            if (hasQuitDialog)
            {
                // Printing works on a copy, so the larger padding and page-wide column do not
                // change the document shown on screen. Setting ColumnWidth to the printable width
                // keeps the text in one column per page.
                var helpDoc = CloneFlowDocument(Document);
                helpDoc.PagePadding = new Thickness(50);
                helpDoc.ColumnWidth = pd.PrintableAreaWidth;
                IDocumentPaginatorSource idocument = helpDoc;
                // The window title becomes the print job description.
                pd.PrintDocument(new FlowDocumentPaginator(idocument.DocumentPaginator), Title);
            }
        }

		private static FlowDocument CloneFlowDocument(FlowDocument original)
		{
			using (var stream = new MemoryStream())
			{
                // Round-trips the document through XAML. The stream is rewound before reading,
                // otherwise the reader would start at its end. Only what XamlWriter serializes
                // survives the copy.
                XamlWriter.Save(original, stream);
                stream.Position = 0;
                return (FlowDocument)XamlReader.Load(stream);
			}    
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
            Close();
		}

        #region FlowDocument page prints a footer with the page number

        public class FlowDocumentPaginator : DocumentPaginator
        {
            /// <summary>
            /// Height reserved below the content for the footer text.
            /// </summary>
            readonly DocumentPaginator _paginator;
            const double FooterHeight = 25;

            public FlowDocumentPaginator(DocumentPaginator paginator)
            {
                _paginator = paginator;
                // Changes the wrapped paginator itself, growing its page height by FooterHeight to
                // make room for the footer.
                _paginator.PageSize = new Size(_paginator.PageSize.Width, _paginator.PageSize.Height + FooterHeight);
            }

            /// <summary>
            /// Places the inner page's visual and a footer in one container. For example, index 0
            /// of 3 pages prints "1 / 3"; on an 800-wide page with 40-wide text it is drawn at x =
            /// 380, y = page height − 25. The returned page keeps the inner page's size, bleed box
            /// and content box.
            /// </summary>
            public override DocumentPage GetPage(int pageNumber)
            {
                var page = _paginator.GetPage(pageNumber);
                var visual = new ContainerVisual();
                visual.Children.Add(page.Visual);

                var dv = new DrawingVisual();
                using (var dc = dv.RenderOpen())
                {
                    var pageNrString = string.Format("{0} / {1}", pageNumber + 1, _paginator.PageCount);
                    var cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
                    var formatted = new FormattedText(pageNrString, cultureInfo, FlowDirection.LeftToRight,
                        new Typeface("Microsoft Sans Serif"), 12, Brushes.Black, 1);

                    var xPos = (page.Size.Width - formatted.Width) / 2;
                    var yPos = (page.Size.Height - FooterHeight);
                    dc.DrawText(formatted, new Point(xPos, yPos));
                }

                visual.Children.Add(dv);

                return new DocumentPage(visual, page.Size, page.BleedBox, page.ContentBox);
            }

            /// <summary>
            /// This and the members below pass straight through to the wrapped paginator, so the
            /// total in each footer is whatever count it reports.
            /// </summary>
            public override bool IsPageCountValid
            {
                get { return _paginator.IsPageCountValid; }
            }

            public override int PageCount
            {
                get { return _paginator.PageCount; }
            }

            public override Size PageSize
            {
                get { return _paginator.PageSize; }
                // Setting PageSize writes through to the wrapped paginator without adding the
                // footer height again.
                set { _paginator.PageSize = value; }
            }

            public override IDocumentPaginatorSource Source
            {
                get { return _paginator.Source; }
            }
        }

        #endregion
	}
}
