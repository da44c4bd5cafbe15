/*
 * Hosts a single settings page in a user control, with no category tree. On load,
 * ReloadSettingsControl builds a SimpleSettingsHost, which wraps the page in one fixed category.
 * Initializing that category creates a page reference, gives the page a data source and, if the
 * page is site aware, a site. The page's control is then docked to fill the host. Save, Cancel and
 * Help delegate to the host, and the host's initialization events are re-raised as this control's
 * own events. SettingsPage must be set before load; the host rejects navigation and category
 * editing with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Provides basic hosting capabilities for a <see cref="ISettingsPage"/>.
    /// </summary>
    /// <remarks>
    /// If the <see cref="ISettingsPage"/> hosted requires <see cref="ISettingsPageSiteAware"/> then the settings page is given basic site support
    /// through the <see cref="SimpleSettingsHost"/> class.<br/>
    /// The type implements <see cref="IWizardControl"/> so it can be used to associate pages too.
    /// </remarks>
    public class SingleSettingsPageHostControl : UserControl, IWizardControl
    {
        #region Private variables

        /// <summary>
        /// ReloadSettingsControl and the host both dereference this, so it must be set before load
        /// or before ReloadSettingsControl is called.
        /// </summary>
        private ISettingsPage _settingsPage;
        /// <summary>
        /// This control never reads the value itself. It is exposed to the host through the host's
        /// DataSource property.
        /// </summary>
        private object _dataSource;
        /// <summary>
        /// Null until the first reload with a page, which is why Save, Cancel and Help check it
        /// first. It is replaced on every reload.
        /// </summary>
        private SimpleSettingsHost _host;           
        private IContainer components;
     
        #endregion

        #region Constructors

        public SingleSettingsPageHostControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Re-raised from the host with the host, not this control, as sender. It fires after a
        /// page is created but before its data source and site are assigned.
        /// </summary>
        public event EventHandler<SettingsPageEventArgs> InitializingSettingsPage;
        /// <summary>
        /// Re-raised from the host, with the host as sender, whenever GetInitializedCategory meets
        /// a category that is not yet initialized.
        /// </summary>
        public event EventHandler<SettingsPageCategoryEventArgs> InitializingSettingsPageCategory;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="ISettingsPage"/> to host.
        /// </summary>
        [
        Browsable(false),
        DefaultValue(null)
        ]
        public ISettingsPage SettingsPage
        {
            get { return _settingsPage; }
            set
            {
                // Assigning a page does not rebuild the display. The new page appears only after
                // the next load or ReloadSettingsControl. Until then, host Save and Cancel already
                // act on the new page while the old control is still shown.
                Validation.NotNull(value, "value");

                // set the new page
                _settingsPage = value;
            }
        }

        /// <summary>
        /// Gets or sets the data source for the settings.
        /// </summary>
        [
        Browsable(false),
        DefaultValue(null)
        ]
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // The value is checked here and stored, and the host reads it back through its
                // DataSource property.
                Validation.NotNull(value, "value");
                _dataSource = value;
            }
        }

        #endregion

        #region Public methods
       
        /// <summary>
        /// Saves all setting values.
        /// </summary>
        /// <returns><see langword="true"/> if values were successfully saved; otherwise <see langword="false"/>.</returns>
        /// <remarks>
        /// If a setting is inherited then it is not saved.<br/>
        /// If a setting is invalid an exception dialog box will be shown.
        /// </remarks>
        public bool Save()
        {
            // Before the first load there is no host, so nothing is validated or saved and false
            // is returned.
            if (_host == null)
            {
                return false;
            }

            return _host.Save();
        }

        /// <summary>
        /// Cancels all setting values.
        /// </summary>
        public void Cancel()
        {
            // Without a host, Cancel does nothing, and so does Help.
            if (_host != null)
            {
                _host.Cancel();
            }
        }

        /// <summary>
        /// Displays help about the settings.
        /// </summary>
        public void Help()
        {
            if (_host != null)
            {
                _host.Help();
            }
        }


        #endregion

        #region Overriden methods

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The reload runs before base.OnLoad, so Load subscribers already find the page
            // control in place. With no page set, the control stays empty.
            if (_settingsPage != null)
            {
                ReloadSettingsControl();
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the host disposes the page and category it holds. This happens before
            // base.Dispose disposes the child controls.
            if (disposing && _host != null)
            {
                _host.Dispose();
                _host = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the hosting: old controls are cleared, a new host is created, which initializes
        /// the page, and then the page control is added. The cast requires GetControl to return a
        /// Control. OnActivate runs last, so the page is activated only once it is in the control
        /// tree.
        /// </summary>
        public void ReloadSettingsControl()
        {
            // clear existing controls
            Controls.Clear();

            // unregister events
            if (_host != null)
            {
                // Detaching from the previous host stops it from forwarding events into this
                // control after it is replaced.
                _host.InitializingSettingsPage -= _settingsControl_InitializingSettingsPage;
                _host.InitializingSettingsPageCategory -= _settingsControl_InitializingSettingsPageCategory;
            }

            // create fresh host
            _host = new SimpleSettingsHost(this, _settingsControl_InitializingSettingsPage, _settingsControl_InitializingSettingsPageCategory);

            // always show the page
            Control pageControl = (Control)_settingsPage.GetControl();
            // Fill docking makes the page resize with this control.
            pageControl.Dock = DockStyle.Fill;
            Controls.Add(pageControl);

            // notify page is activated
            _settingsPage.OnActivate();
        }

        /// <summary>
        /// The sender is passed through unchanged, so subscribers receive the host as sender.
        /// </summary>
        private void _settingsControl_InitializingSettingsPageCategory(object sender, SettingsPageCategoryEventArgs e)
        {
            if (InitializingSettingsPageCategory != null)
            {
                InitializingSettingsPageCategory(sender, e);
            }
        }

        private void _settingsControl_InitializingSettingsPage(object sender, SettingsPageEventArgs e)
        {
            if (InitializingSettingsPage != null)
            {
                InitializingSettingsPage(sender, e);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout with font-based autoscaling and a default size of 451 by 327.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SettingsPageHostControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "SettingsPageHostControl";
            this.Size = new Size(451, 327);
            this.ResumeLayout(false);
        }

        #endregion

        #region private classes

        /// <summary>
        /// Provides a basic implementation of <see cref="IAbstractSettingsHost"/>. 
        /// </summary>
        /// <remarks>
        /// The class only provides support for hosting a <see cref="ISettingsPageSiteAware"/> settings page.
        /// </remarks>
        private class SimpleSettingsHost : IAbstractSettingsHost, ISettingsPageCategoryContainer, IDisposable
        {
            /// <summary>
            /// The host reaches the page and data source through this back-reference. Save and
            /// Cancel read the control's SettingsPage at call time, not the page captured by the
            /// category.
            /// </summary>
            private SingleSettingsPageHostControl _control;

            // there is (or can be at most) only one category
            private SimpleSettingsPageCategory _category;
            /// <summary>
            /// ActiveSettingsPageCategory always returns this reference.
            /// </summary>
            private ISettingsPageCategoryReference _categoryRef;

            // the settings category reference collection
            private SettingsPageCategoryReferenceCollection _categories;

            public SimpleSettingsHost(SingleSettingsPageHostControl control, EventHandler<SettingsPageEventArgs> initializingSettingsPageHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryHandler)
            {
                _control = control;

                // The handlers are attached before the category is initialized, because that
                // initialization creates the page reference and raises InitializingSettingsPage
                // while this constructor is still running.
                if (initializingSettingsPageHandler != null)
                {
                    InitializingSettingsPage += initializingSettingsPageHandler;
                }
                if (initializingSettingsPageCategoryHandler != null)
                {
                    InitializingSettingsPageCategory += initializingSettingsPageCategoryHandler;
                }

                // The category captures the page the control holds at this moment.
                _category = new SimpleSettingsPageCategory(this, _control.SettingsPage);
                // The category's id, name and description are all the same fixed string.
                _categoryRef = new SettingsPageCategoryReference(
                                                _category,
                                                "simplehostcategory",
                                                "simplehostcategory",
                                                "simplehostcategory");

                // init category
                _category.Init(new SettingsPageCategorySite(this, _categoryRef));

                // create category collection with single entry
                List<ISettingsPageCategoryReference> c = new List<ISettingsPageCategoryReference>();
                c.Add(_categoryRef);
                // The collection wraps a one-element list. Every add, insert, remove and move
                // member throws, so it keeps that one entry.
                _categories = new SettingsPageCategoryReferenceCollection(c);
            }

            /// <summary>
            /// Plugin category extensions are not loaded in this host.
            /// </summary>
            public void AddSettingPageCategoryExtensions()
            {
                // intentionally left blank
            }

            public void AddSettingPageCategoryExtensions<T>(IEnumerable<T> pluginSettingsCategories) where T : PluginSettingsPageCategoryReference
            {
                // intentionally left blank
            }

            public bool Save()
            {
                // If validation fails, Save, AfterSave and the Saved event are all skipped.
                if (!_control.SettingsPage.ValidateInput())
                {
                    return false;
                }

                try
                {
                    _control.SettingsPage.Save();
                }
                catch (Exception e)
                {
                    // An exception from Save is shown in an error dialog owned by the host's form
                    // and is not rethrown. AfterSave still runs, Saved still fires, and true is
                    // returned.
                    GlobalServices.MessageService.ShowError(NativeDialog, e);
                }

                _control.SettingsPage.AfterSave();

                if (Saved != null)
                {
                    Saved(this, EventArgs.Empty);
                }

                return true;
            }

            /// <summary>
            /// Cancel runs without validation, in this order: page Cancel, then AfterCancel, then
            /// the Canceled event.
            /// </summary>
            public void Cancel()
            {
                _control.SettingsPage.Cancel();

                _control.SettingsPage.AfterCancel();

                if (Canceled != null)
                {
                    Canceled(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Help does nothing here, so the control's Help has no visible effect.
            /// </summary>
            public void Help()
            {
                // intentionally blank
            }

            public event EventHandler Saved;
            public event EventHandler Canceled;
            public event EventHandler<SettingsPageEventArgs> InitializingSettingsPage;
            public event EventHandler<SettingsPageCategoryEventArgs> InitializingSettingsPageCategory;

            public IServiceContext ServiceContext
            {
                get
                {
                    // With no active window, the service context falls back to the global context.
                    if (StudioPlatform.Studio.ActiveWindow == null)
                    {
                        return GlobalServices.Context;
                    }
                    return StudioPlatform.Studio.ActiveWindow.ServiceContext;
                }
            }

            public IWin32Window NativeDialog
            {
                get
                {
                    // FindForm returns null while the control is not yet on a form, so the error
                    // dialog would then have no owner.
                    return _control.FindForm();
                }
            }

            public object DataSource
            {
                get { return _control.DataSource; }
            }

            public ISettingsUIFilter Filter
            {
                // Null means no UI filter applies to this host.
                get { return null; }
            }

            /// <summary>
            /// Only one page and one category exist, so path-based activation is rejected.
            /// </summary>
            public ISettingsPageReference ActivateSettingsPage(string[] path)
            {
                throw new NotSupportedException();
            }

            public ISettingsPageCategoryReference ActivateSettingsPageCategory(string[] path)
            {
                throw new NotSupportedException();
            }

            public ISettingsPageCategoryReference ActiveSettingsPageCategory
            {
                get
                {
                    return _categoryRef;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public ISettingsPageReference ActiveSettingsPage
            {
                get
                {
                    // Index 0 holds the page reference added in the category's OnInit.
                    return _category.SettingsPages[0];
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public string ActiveSettingsPageCategoryId
            {
                get
                {
                    // The id is derived from the single category reference, and its setter throws
                    // like the other setters.
                    return ActiveSettingsPageCategory.UniqueId;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public string ActiveSettingsPageId
            {
                get
                {
                    return ActiveSettingsPage.UniqueId;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public bool DisplaySingleRootCategoryNode
            {
                get
                {
                    // Both layout flags are fixed at false, and setting either one throws.
                    return false;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public bool AlwaysShowSettingsHierarchy
            {
                get
                {
                    return false;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public ISettingsPageCategory GetInitializedCategory(ISettingsPageCategoryReference r)
            {
                // The event fires before Init, so handlers can adjust the reference first. Init
                // then receives a new site bound to this host.
                if (!r.IsInitialized)
                {
                    if (InitializingSettingsPageCategory != null)
                    {
                        InitializingSettingsPageCategory(this, new SettingsPageCategoryEventArgs(r));
                    }
                    r.SettingsPageCategory.Init(new SettingsPageCategorySite(this, r));
                }

                return r.SettingsPageCategory;
            }

            public ISettingsPage GetInitializedPage(ISettingsPageReference r)
            {
                // The order is create, then raise the event, then populate. Handlers therefore see
                // the new page before its data source and site are assigned. Already initialized
                // references are returned unchanged.
                if (!r.IsInitialized)
                {
                    r.Initialize();

                    if (InitializingSettingsPage != null)
                    {
                        InitializingSettingsPage(this, new SettingsPageEventArgs(r));
                    }
                    PopulateSettingsPage(r);
                }

                return r.SettingsPage;
            }

            /// <summary>
            /// Requires the reference's Category to be set, because the page's data source is taken
            /// from that category's site.
            /// </summary>
            private void PopulateSettingsPage(ISettingsPageReference settingsPageReference)
            {
                // set the page data source from the tree nodes category
                settingsPageReference.SettingsPage.DataSource = settingsPageReference.Category.SettingsPageCategory.Site.DataSource;

                ISettingsPageSiteAware siteAware = settingsPageReference.SettingsPage as ISettingsPageSiteAware;
                // Only site-aware pages get a site. If the category is not initialized yet,
                // GetInitializedCategory initializes it first.
                if (siteAware != null)
                {
                    siteAware.Site = new SettingsPageSite(GetInitializedCategory(settingsPageReference.Category), settingsPageReference);
                }
            }

            #region ISettingsPageCategoryContainer Members

            public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryAdded;
            public virtual void OnSettingsPageCategoryAdded(object sender, SettingsPageCategoryEventArgs args)
            {
                if (SettingsPageCategoryAdded != null)
                {
                    SettingsPageCategoryAdded(sender, args);
                }
            }

            public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryRemoved;
            public virtual void OnSettingsPageCategoryRemoved(object sender, SettingsPageCategoryEventArgs args)
            {
                if (SettingsPageCategoryRemoved != null)
                {
                    SettingsPageCategoryRemoved(sender, args);
                }
            }

            public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryMoved;
            public virtual void OnSettingsPageCategoryMoved(object sender, SettingsPageCategoryEventArgs args)
            {
                if (SettingsPageCategoryMoved != null)
                {
                    SettingsPageCategoryMoved(sender, args);
                }
            }

            /// <summary>
            /// This always holds exactly the one category built in the constructor.
            /// </summary>
            public SettingsPageCategoryReferenceCollection SettingsPageCategories
            {
                get
                {
                    return _categories;
                }
            }

            /// <summary>
            /// The category set is fixed, so every structural change throws NotSupportedException.
            /// </summary>
            public void AddSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
            {
                throw new NotSupportedException();
            }

            public void InsertSettingsPageCategory(int index, ISettingsPageCategoryReference settingsPageCategoryReference)
            {
                throw new NotSupportedException();
            }

            public void RemoveSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
            {
                throw new NotSupportedException();
            }

            public void MoveSettingsPageCategory(int fromIndex, int toIndex)
            {
                throw new NotSupportedException();
            }

            #endregion

            /// <summary>
            /// Disposes whatever the active page reference and category reference hold. The page
            /// was initialized during construction, so SettingsPage is expected to be available
            /// here.
            /// </summary>
            public virtual void Dispose()
            {
                // dispose any pages that have been initialized
                if (ActiveSettingsPage != null && ActiveSettingsPage.SettingsPage != null)
                {
                    ActiveSettingsPage.SettingsPage.Dispose();
                }

                // dispose the settings page category
                if (ActiveSettingsPageCategory != null && ActiveSettingsPageCategory.SettingsPageCategory != null)
                {
                    ActiveSettingsPageCategory.SettingsPageCategory.Dispose();
                }
            }
        }

        /// <summary>
        ///  Provides a very basic implementation of the <see cref="AbstractSettingsPageCategory"/> abstract class.
        /// </summary>
        private class SimpleSettingsPageCategory : AbstractSettingsPageCategory
        {
            private SimpleSettingsHost _host;
            /// <summary>
            /// The single page this category exposes is supplied by the host when the category is
            /// built.
            /// </summary>
            private ISettingsPage _settingsPage;

            public SimpleSettingsPageCategory(SimpleSettingsHost host, ISettingsPage settingsPage)
            {
                _host = host;
                _settingsPage = settingsPage;
            }

            protected override void OnInit(ISettingsPageCategorySite site)
            {
                // The base initialization runs first, before the page reference is added.
                base.OnInit(site);

                // we fake a settings page reference
                string pageName = _settingsPage.GetType().FullName;
                // The page's full type name serves as id, name and description alike; for example,
                // a page of type A.B.MyPage gets "A.B.MyPage" for all three.
                SettingsPageReference spr = new SettingsPageReference(_settingsPage, pageName, pageName, pageName);
                AddSettingsPage(spr);
                // The return value is discarded; the call runs so that the page is created,
                // populated and sited during category initialization.
                _host.GetInitializedPage(spr);
            }
        }


        #endregion
    }
}
