/*
 * Hosts the views of one internal document in a WinForms user control and keeps the document's
 * active view and the selected tab in step. Assigning Document either embeds the only view
 * directly or builds one tab per view, creating each view's control the first time its tab is
 * shown. Two flags record which side started a view switch, so the document events and the
 * tab-control events do not both handle the same switch. View settings come from per-view user
 * settings groups: they are passed to Init and written back through SaveState when the document
 * closes.
 */
namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    /// <summary>
    /// Subclasses must override CreateDocumentViewSite, since the base version throws, and every
    /// view initialized here gets its site from it.
    /// </summary>
    public class AbstractInternalDocumentViewPartControl : System.Windows.Forms.UserControl, Garletor.Desktop.Platform.IInternalUIControl, System.IDisposable
    {

        public AbstractInternalDocumentViewPartControl()
        {
            this.InitializeComponent();
        }

        public Garletor.TranslationStudio.Api.Editor.IInternalDocument Document
        {
            get
            {
                return this._document;
            }
            set
            {
                this._document = value;
                // With exactly one view, no tabs are built: the view is initialized, and its
                // control fills this control and is brought in front of the empty tab control.
                if ((this._document.Views.Count == 1))
                {
                    Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewRef = this._document.Views[0];

                    try
                    {
                        documentViewRef.DocumentView.Init(this.CreateDocumentViewSite(documentViewRef), this.GetPreferences(documentViewRef));
                        System.Windows.Forms.Control view = documentViewRef.DocumentView.CreateControl();
                        view.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.Controls.Add(view);
                        view.BringToFront();
                    }
                    catch (System.Exception ex)
                    {
                        Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_FailedToInitializeDocumentView);
                        // After reporting an initialization failure, the setter returns before the
                        // event subscriptions below, so this document's view-switch and close
                        // events are not handled here.
                        return;
                    }

                    try
                    {
                        // Activation errors are reported separately; the view control that was
                        // already added stays in place.
                        this.UpdateDocumentViewProviderCommandBars();
                        documentViewRef.DocumentView.OnActivate();
                    }
                    catch (System.Exception ex)
                    {
                        Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView);
                    }
                }
                else
                {
                    // Zero or several views lead here: one tab per view, and with zero views no
                    // tabs.
                    this.CreateTabsToDisplayDocument();
                }
                this._document.ActiveViewChanging += this._document_ActiveViewChanging;

                this._document.ActiveViewChanged += this._document_ActiveViewChanged;

                this._document.Closed += this._document_Closed;
            }
        }
        /// <summary>
        /// Each tab's Key is the view id, which GetDocumentViewReference uses to map a tab back to
        /// its view. Only the tab of the document's ActiveView is selected, has its control created
        /// and is activated; the other pages stay empty until first shown.
        /// </summary>
        private void CreateTabsToDisplayDocument()
        {
            foreach (Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewRef in this._document.Views)
            {
                Infragistics.Win.UltraWinTabControl.UltraTab tab = new Infragistics.Win.UltraWinTabControl.UltraTab();
                tab.Key = documentViewRef.Id;
                tab.Text = documentViewRef.Name;
                tab.ToolTipText = documentViewRef.Description;
                this._tabControl.Tabs.Add(tab);

                tab.TabPage.Tag = documentViewRef;
                if (object.ReferenceEquals(documentViewRef, this._document.ActiveView))
                {
                    this._tabControl.SelectedTab = tab;

                    if (this.EnsureDocumentViewControl(tab))
                    {
                        try
                        {
                            this.UpdateDocumentViewProviderCommandBars();
                            documentViewRef.DocumentView.OnActivate();
                        }
                        catch (System.Exception ex)
                        {
                            Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called before each OnActivate, so the visible view-part command bars match the view that
        /// is becoming active.
        /// </summary>
        private void UpdateDocumentViewProviderCommandBars()
        {
            this._document.ViewPart.View.UpdateViewPartCommandBarProviderVisibility();
        }

        protected virtual Garletor.TranslationStudio.Api.Editor.IDocumentViewSite CreateDocumentViewSite(Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewReference)
        {
            throw new System.NotImplementedException("The CreateDocumentViewSite method has to be overridden!");
        }

        /// <summary>
        /// Creates a view's control on demand: a tab page with no child controls gets its view
        /// initialized with a site and preferences, and the view's control is docked into the page.
        /// Returns false only if that creation throws; a page that is already filled returns true.
        /// </summary>
        private bool EnsureDocumentViewControl(Infragistics.Win.UltraWinTabControl.UltraTab tab)
        {
            Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewRef = this.GetDocumentViewReference(tab);
            if ((tab.TabPage.Controls.Count == 0))
            {
                try
                {
                    documentViewRef.DocumentView.Init(this.CreateDocumentViewSite(documentViewRef), this.GetPreferences(documentViewRef));
                    System.Windows.Forms.Control view = documentViewRef.DocumentView.CreateControl();
                    view.Dock = System.Windows.Forms.DockStyle.Fill;
                    tab.TabPage.Controls.Add(view);
                }
                catch (System.Exception ex)
                {
                    Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_FailedToInitializeDocumentView);
                    return false;
                }
            }
            return true;
        }

        private Garletor.TranslationStudio.Api.Editor.IDocumentViewReference GetDocumentViewReference(Infragistics.Win.UltraWinTabControl.UltraTab tab)
        {
            return this._document.Views[tab.Key];
        }

        /// <summary>
        /// Init and SaveState both use this group, so state saved on close is handed back at the
        /// next initialization; a view with id "grid" uses "DocumentView_grid".
        /// </summary>
        private Garletor.Core.Settings.ISettingsGroup GetPreferences(Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewReference)
        {
            return Garletor.Desktop.Platform.Services.GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(("DocumentView_" + documentViewReference.Id));
        }

        /// <summary>
        /// Handles a switch started on the document side. If the tab control started it
        /// (_isUpdatingActiveTab set), the handler returns at once. Otherwise the view can veto the
        /// switch by returning false from OnDeactivate, and _isUpdatingActiveView is set for the
        /// ActiveViewChanged and tab events that follow.
        /// </summary>
        private void _document_ActiveViewChanging(
            Garletor.TranslationStudio.Api.Editor.IInternalDocument document,
            Garletor.TranslationStudio.Api.Editor.IDocumentViewReference view,
            ref bool cancel)
        {
            if (this._isUpdatingActiveTab) return;
            try
            {
                if (!view.DocumentView.OnDeactivate())
                {
                    cancel = true;
                }                
                this._isUpdatingActiveView = true;               
            }
            catch (System.Exception ex)
            {
                Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorDeactivatingDocumentView);
            }
        }

        /// <summary>
        /// Runs only if ActiveViewChanging set _isUpdatingActiveView. It selects the tab keyed by
        /// the new active view's id, then ensures and activates its control. Selecting the tab
        /// raises tab-control events, which skip their work while this flag is set. The finally
        /// block clears the flag.
        /// </summary>
        private void _document_ActiveViewChanged(Garletor.TranslationStudio.Api.Editor.IInternalDocument document)
        {
            if (_isUpdatingActiveView)
            {
                try
                {
                    this._isUpdatingActiveView = true;
                    Infragistics.Win.UltraWinTabControl.UltraTab tab = this._tabControl.Tabs[this._document.ActiveView.Id];
                    this._tabControl.SelectedTab = tab;
                    if (this.EnsureDocumentViewControl(tab))
                    {
                        try
                        {
                            this.UpdateDocumentViewProviderCommandBars();
                            document.ActiveView.DocumentView.OnActivate();
                        }
                        catch (System.Exception ex)
                        {
                            Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView);
                        }
                    }
                }
                finally
                {
                    this._isUpdatingActiveView = false;
                }
            }
        }

        /// <summary>
        /// Handles a switch started on the tab control and is skipped during a switch started by
        /// the document. The view of e.Tab can cancel the change through OnDeactivate, and
        /// _isUpdatingActiveTab lets ActiveTabChanged finish the switch.
        /// </summary>
        private void _tabControl_ActiveTabChanging(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
        {
            if (((e.Tab != null) && !this._isUpdatingActiveView))
            {
                Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewRef = this.GetDocumentViewReference(e.Tab);
                try
                {
                    if (!documentViewRef.DocumentView.OnDeactivate())
                    {
                        e.Cancel = true;
                    }
                    this._isUpdatingActiveTab = true;
                }
                catch (System.Exception ex)
                {
                    Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorDeactivatingDocumentView);
                }
            }
        }

        /// <summary>
        /// Finishes a switch started on the tab control. It ensures the tab's control, sets the
        /// document's ActiveView and then activates the view. Because _isUpdatingActiveTab is still
        /// set, setting ActiveView makes ActiveViewChanging return early. The finally block clears
        /// the flag even if a step fails.
        /// </summary>
        private void _tabControl_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
        {
            if (((e.Tab != null) && this._isUpdatingActiveTab))
            {
                try
                {
                    if (this.EnsureDocumentViewControl(e.Tab))
                    {
                        Garletor.TranslationStudio.Api.Editor.IDocumentViewReference documentViewRef = this.GetDocumentViewReference(e.Tab);
                        try
                        {
                            this._document.ActiveView = documentViewRef;
                            this.UpdateDocumentViewProviderCommandBars();
                            documentViewRef.DocumentView.OnActivate();
                        }
                        catch (System.Exception ex)
                        {
                            Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView);
                        }
                    }
                }
                finally
                {
                    this._isUpdatingActiveTab = false;
                }
            }
        }

        /// <summary>
        /// Saves state only for views whose instance already exists, so closing never creates a
        /// view just to save it. Each failure is reported and the loop moves on to the remaining
        /// views.
        /// </summary>
        private void _document_Closed(Garletor.TranslationStudio.Api.Editor.IDocument document)
        {
            foreach (Garletor.TranslationStudio.Api.Editor.IDocumentViewReference view in this._document.Views)
            {
                if (view.IsInitialized)
                {
                    try
                    {
                        view.DocumentView.SaveState(this.GetPreferences(view));
                    }
                    catch (System.Exception ex)
                    {
                        Garletor.Desktop.Platform.Services.GlobalServices.ExceptionHandlingService.HandleException(ex, Garletor.TranslationStudio.Api.Implementation.StringResources.AbstractInternalDocumentViewPartControl_ErrorSavingDocumentViewState);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control with tabs along the bottom left and wires its ActiveTabChanging
        /// and ActiveTabChanged events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractInternalDocumentViewPartControl));
            this._tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Name = "_tabControl";
            this._tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this._tabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            this._tabControl.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this._tabControl_ActiveTabChanging);
            this._tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this._tabControl_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // AbstractInternalDocumentViewPartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControl);
            this.Name = "AbstractInternalDocumentViewPartControl";
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Garletor.TranslationStudio.Api.Editor.IInternalDocument _document;
        /// <summary>
        /// True while a switch started by the document is in progress; the tab-control handlers
        /// stand aside meanwhile.
        /// </summary>
        private bool _isUpdatingActiveView;
        /// <summary>
        /// True while a switch started on the tab control is in progress; the document handlers
        /// stand aside meanwhile.
        /// </summary>
        private bool _isUpdatingActiveTab;
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinTabControl.UltraTabControl _tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    }
}
