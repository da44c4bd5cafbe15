/*
 * Shows a term browser list as this view part's control, keeps the part's title in step with the
 * browser's filter, and passes refreshes on to the browser. OnInit must run before anything else,
 * because it saves the starting title, creates the browser, wires its title and termbase events,
 * and sets the list that GetControl returns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Studio.Editor.ViewPartComponents;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Editor.ViewParts
{
    /// <summary>
    /// This viewpart is the display for browsing terms.
    /// </summary>
    [Desktop.Platform.ViewPart(
        Id = @"MultiTerm.Studio.BrowseViewPart",
        Name = "BrowseViewPart_Name",
        Description = "BrowseViewPart_Description",
        Icon = "Browse_Icon",
        TargetViewId = "MultiTerm.Studio.EditorView"
        )]
    [Desktop.Platform.DockingViewPartLayout(
        DockedArea = Desktop.Platform.DockedArea.Documents,
        Visible = true,
        PreferredGroupStyle = Desktop.Platform.DockingGroupStyle.Tabbed,
        PreferredHeight = 200,
        PreferredLocation = Desktop.Platform.DockedLocation.Bottom
        )]
    class BrowseViewPart : GenericViewPart
    {
        ITermBrowser _TermBrowser;
        string _DefaultTitle;
        
        protected override void OnInit(Desktop.Platform.IViewPartSite site, ISettingsGroup preferences)
        {
            base.OnInit(site, preferences);

            // Saved before any handler runs, so each later title is built from the starting title
            // and suffixes never stack up.
            _DefaultTitle = ViewPartSite.Title;

            _TermBrowser = new EditorTermBrowser();
            _TermBrowser.TitleChanged += new TitleChangedHandler(_TermBrowser_TitleChanged);
            _TermBrowser.TermbaseChanged += new TermbaseChangedHandler(_TermBrowser_TermbaseChanged);
            // The base class hands this list out from GetControl, so it has to be set during init.
            _Control = _TermBrowser.List;
            _TermBrowser.ContextMenu = ViewPartSite.CommandBars.CreateContextMenu(@"MultiTerm.Studio.BrowseContextMenu");
            _TermBrowser.Activate();
        }

        /// <summary>
        /// Update the title of the user control when the termbase is 
        /// changed, so that we can show what termbase is open.
        /// </summary>
        void _TermBrowser_TermbaseChanged(TermbaseStatus termbase)
        {            
            // A termbase change with no filter leaves the current title unchanged.
            if (termbase != null && termbase.Filter != null)
            {
                _TermBrowser_TitleChanged(termbase.Filter.Name);
            }
        }

        /// <summary>
        /// Update the title when something sets it.
        /// </summary>
        void _TermBrowser_TitleChanged(string newTitle)
        {
            // A null title restores the saved one; otherwise, with a saved "Browse" and a new
            // "Filter A", the title becomes "Browse - Filter A".
            if (newTitle == null)
            {
                ViewPartSite.Title = _DefaultTitle;
            }
            else
            {
                ViewPartSite.Title = _DefaultTitle + " - " + newTitle;
            }
        }


        /// <summary>
        /// When refreshed, the handler for this will fire.
        /// </summary>
        public override void Refresh()
        {
            _TermBrowser.Refresh();
        }

        /// <summary>
        /// Nothing to do here, since the browser was already activated in OnInit.
        /// </summary>
        public override void OnActivate()
        {
        }
    }
}
