using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// List view in details mode showing one row per quick tag: command name, description and a
    /// 16x16 icon.
    /// </summary>
    public class QuickTagsListControl : ListView
    {
        #region Fields

        private IQuickTag[] _QuickTags = null;
        /// <summary>
        /// Next free slot in SmallImageList. It stays equal to the image count because it is
        /// advanced only when an icon is added.
        /// </summary>
        private int _ImageIndex = 0;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public QuickTagsListControl()
        {
            InitializeComponent();

            // Set up the Quick Tag listview
            View = View.Details;
            FullRowSelect = true;
            // Details view draws row icons from SmallImageList, which CreateQuickTagListItem
            // fills.
            SmallImageList = new ImageList();

            ColumnHeader tagNameHeader = new ColumnHeader();
            tagNameHeader.Name = "TagNameHeader";
            tagNameHeader.Text = StringResources.QuickTagsListControl_TagName_Label;
            // Starting widths only; SetQuickTags resizes the columns to their content.
            tagNameHeader.Width = 90;

            ColumnHeader tagDescriptionHeader = new ColumnHeader();
            tagDescriptionHeader.Name = "TagDescriptionHeader";
            tagDescriptionHeader.Text = StringResources.QuickTagsListControl_TagDescription_Label;
            tagDescriptionHeader.Width = 90;

            Columns.Add(tagNameHeader);
            Columns.Add(tagDescriptionHeader);
        }

        #endregion

        #region Stubs / QuickTags

        /// <summary>
        /// Sets the collection of quicktags to the listview
        /// </summary>
        /// <param name="quickTags">The collection if quicktags to set</param>
        public void SetQuickTags(IQuickTag[] quickTags)
        {
            // Rows are appended after any already shown, and images keep accumulating. A null
            // array throws in the loop.
            _QuickTags = quickTags;

            // Display them into the listview
            foreach (IQuickTag qtag in _QuickTags)
            {
                Items.Add(CreateQuickTagListItem(qtag));
            }

            // Refresh the column width
            AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Creates a ListViewItem from a QuickTag
        /// </summary>
        /// <param name="quickTag">The quicktag to convert into a ListViewItem</param>
        /// <returns>A new ListViewItem covering the parameter</returns>
        private ListViewItem CreateQuickTagListItem(IQuickTag quickTag)
        {
            ListViewItem item = new ListViewItem();

            Icon icon = GetQuickTagIcon(quickTag);
            if (icon != null)
            {
                SmallImageList.Images.Add(icon);
            }

            // Tag holds the command id, not the IQuickTag itself.
            item.Tag = quickTag.CommandId;
            item.Text = quickTag.CommandName.Content;
            // Without a description the row has no second cell and no tooltip.
            if (quickTag.Description != null)
            {
                item.ToolTipText = quickTag.Description.Content;
                item.SubItems.Add(quickTag.Description.Content);
            }
            if (icon != null)
            {
                // This index is valid because the icon was just added at position _ImageIndex.
                // Rows without an icon keep the list view's default image index.
                item.ImageIndex = _ImageIndex;
                _ImageIndex++;
            }

            return item;
        }

        /// <summary>
        /// Gets the icon of a Quicktag
        /// </summary>
        /// <param name="quickTag">The quicktag of which the icon should be found</param>
        /// <returns>The icon from the quicktag</returns>
        private Icon GetQuickTagIcon(IQuickTag quickTag)
        {
            IconDescriptor iconDescriptor = quickTag.Icon;
            // A missing, empty or invalid descriptor falls back to the default icon, which may
            // itself be null.
            if (iconDescriptor != null && !iconDescriptor.IsEmpty && iconDescriptor.IsValid)
            {
                return iconDescriptor.GetIcon(new Size(16, 16));
            }
            return GetDefaultIcon();
        }

        /// <summary>
        /// Gets the default icon when no icon has been fetched from the quicktag or an error occured
        /// </summary>
        /// <returns>The default icon as an Icon</returns>
        private Icon GetDefaultIcon()
        {
            // The default icon is an embedded resource whose name is this resource namespace plus
            // the file name.
            string resource = "Garletor.FileTypeSupport.Filters.Resources";
            Assembly imageAssembly = GetImageAssembly(resource);
            string iconResource = resource + ".quickTagDefault.ico";
            Icon icon = null; 

            if (!string.IsNullOrEmpty(iconResource))
            {
                try
                {
                    if (imageAssembly != null)
                    {
                        // If the resource is missing, the stream is null and the Icon constructor
                        // throws. The exception is swallowed and null is returned, so the row gets
                        // no image.
                        icon = new Icon(imageAssembly.GetManifestResourceStream(iconResource), 16, 16);
                    }
                }
                catch (Exception)
                {
                }
            }
            return icon;
        }

        /// <summary>
        /// Gets the image assembly of the supplied resource
        /// </summary>
        /// <param name="resource">The resource to get the assembly from</param>
        /// <returns>A new assembly covering the resource</returns>
        private Assembly GetImageAssembly(string resource)
        {
            string assemblyFileName = resource + ".dll";
            // The name is relative, so this first checks the current working directory and then
            // the folder of this assembly.
            if (File.Exists(assemblyFileName))
            {
                return Assembly.LoadFrom(assemblyFileName);
            }

            // CodeBase is a file URI, so the combined string is parsed as a Uri, and LocalPath
            // turns it back into a file-system path.
            string executingLocation = Assembly.GetExecutingAssembly().CodeBase;
            Uri uri = new Uri(Path.Combine(Path.GetDirectoryName(executingLocation), assemblyFileName));
            string fileNameWithPath = uri.LocalPath;
            if (File.Exists(fileNameWithPath))
            {
                return Assembly.LoadFrom(fileNameWithPath);
            }
            // Null here makes GetDefaultIcon return no icon.
            return null;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
