/*
 * Builds and manages the tree of settings categories and pages behind a settings dialog, and
 * initializes each category and page only when it is first reached. Categories and pages are set
 * up on demand through EnsureCategoryInitialized and EnsurePageInitialized, which raise the
 * Initializing events, attach sites and supply the data source. The host tracks the active
 * category and page and saves the active page's path in a user settings group, so a later host can
 * reopen that page. Plug-in categories are merged in by a topological sort on their insert-before
 * and insert-after ids. Save, cancel, close and dispose reach only the pages and categories that
 * were initialized. The UI is created on first access to SettingsHostUI, after the first active
 * page has been chosen, and the display flags must be set before that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Core.Settings;

using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
  /// <summary>
  /// Derived hosts supply the concrete UI through CreateSettingsHostUI and the owner window through
  /// NativeDialog; all tree state and lifecycle dispatch live here.
  /// </summary>
  internal abstract class AbstractSettingsHost : ISettingsPageCategoryContainer, IAbstractSettingsHost, IDisposable
  {
    /// <summary>
    /// Base name of the user settings group; the single-category constructor appends "_" and the
    /// root category's unique id, so each such host remembers its own last page.
    /// </summary>
    private const string SettingsDialog_Settings = "SettingsDialog";
    /// <summary>
    /// Key under which the active page path is stored as a string array: category ids from the top
    /// level down, then the page id.
    /// </summary>
    private const string ActiveSettingsPagePath_Setting = "SettingsDialog_ActiveSettingsPageId";

    private IServiceContext _serviceContext;
    private object _dataSource;
    private ISettingsUIFilter _filter;
    private ISettingsGroup _settingsGroup;
    private IAbstractSettingsHostUI _hostUI;

    /// <summary>
    /// The mutable top-level category list; add, insert, remove and move operate on it directly.
    /// </summary>
    private List<ISettingsPageCategoryReference> _settingsPageCategories;
    /// <summary>
    /// Wrapper exposed through SettingsPageCategories; it is rebuilt every time
    /// _settingsPageCategories is replaced with a new list object.
    /// </summary>
    private SettingsPageCategoryReferenceCollection _readOnlySettingsPageCategories;

    /// <summary>
    /// Active category and page; both stay null until SetInitiallyActivePage or one of the activate
    /// members sets them, and they are normally set together.
    /// </summary>
    private ISettingsPageCategoryReference _activeSettingsPageCategory;
    private ISettingsPageReference _activeSettingsPage;

    /// <summary>
    /// Display flags read by the UI; their setters throw once _hostUI exists.
    /// </summary>
    private bool _displaySingleRootCategoryNode = true;
    private bool _alwaysShowSettingsHierarchy = true;

    /// <summary>
    /// Starts with no categories; they come later through AddSettingPageCategoryExtensions or
    /// AddSettingsPageCategory. Handlers are attached before any category exists, so they see every
    /// initialization.
    /// </summary>
    protected AbstractSettingsHost(IServiceContext serviceContext, object dataSource, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
    {
      _serviceContext = serviceContext;
      _dataSource = dataSource;
      _filter = filter;
      if (initializingSettingsPageEventHandler != null)
      {
        InitializingSettingsPage += initializingSettingsPageEventHandler;
      }
      if (initializingSettingsPageCategoryEventHandler != null)
      {
        InitializingSettingsPageCategory += initializingSettingsPageCategoryEventHandler;
      }

      _settingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsDialog_Settings);
      _settingsPageCategories = new List<ISettingsPageCategoryReference>();
      _readOnlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(_settingsPageCategories);
    }

    /// <summary>
    /// Hosts a single given root category. The handlers are attached first because
    /// GetInitializedCategory below already raises InitializingSettingsPageCategory for that root.
    /// </summary>
    protected AbstractSettingsHost(IServiceContext serviceContext, object dataSource, ISettingsPageCategoryReference settingsPageCategoryReference, ISettingsUIFilter filter, EventHandler<SettingsPageEventArgs> initializingSettingsPageEventHandler, EventHandler<SettingsPageCategoryEventArgs> initializingSettingsPageCategoryEventHandler)
    {
      _serviceContext = serviceContext;
      _dataSource = dataSource;
      _filter = filter;
      if (initializingSettingsPageEventHandler != null)
      {
        InitializingSettingsPage += initializingSettingsPageEventHandler;
      }
      if (initializingSettingsPageCategoryEventHandler != null)
      {
        InitializingSettingsPageCategory += initializingSettingsPageCategoryEventHandler;
      }

      // Example: a root whose UniqueId is "Root" reads and writes group "SettingsDialog_Root" and
      // not the shared "SettingsDialog" group.
      _settingsGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsDialog_Settings + "_" + settingsPageCategoryReference.UniqueId);

      _settingsPageCategories = new List<ISettingsPageCategoryReference>();
      _settingsPageCategories.Add(settingsPageCategoryReference);

      // Initializes the root immediately and throws ArgumentException when the initialized
      // category reports neither pages nor child categories.
      ISettingsPageCategory category = GetInitializedCategory(settingsPageCategoryReference);
      if (category.SettingsPages.Count == 0 && category.SettingsPageCategories.Count == 0)
      {
        throw new ArgumentException("The specified settings page category is empty.");
      }
      else
      {
        _readOnlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(_settingsPageCategories);
      }

    }

    protected abstract IAbstractSettingsHostUI CreateSettingsHostUI();

    public abstract IWin32Window NativeDialog { get; }

    /// <summary>
    /// Merges the given plug-in category references into the top-level list. Existing categories
    /// are wrapped with their neighbours as before/after ids, so the sort keeps their current
    /// relative order. Example: for [A,B,C], A gets before B, B gets before C and after A, and C
    /// gets after B; a plug-in marked InsertAfter A and InsertBefore B then lands between them.
    /// Unlike the parameterless overload, no availability or emptiness filter is applied.
    /// </summary>
    public void AddSettingPageCategoryExtensions<T>(IEnumerable<T> pluginSettingsCategories) where T: PluginSettingsPageCategoryReference
    {
      List<SettingsPageCategoryWrapper> wrappedSettingsCategories = new List<SettingsPageCategoryWrapper>();
      for (int i = 0; i < _settingsPageCategories.Count; i++)
      {
        wrappedSettingsCategories.Add(
          new SettingsPageCategoryWrapper(
            _settingsPageCategories[i],
            i < (_settingsPageCategories.Count - 1) ? _settingsPageCategories[i + 1].Id : null,
            i > 0 ? _settingsPageCategories[i - 1].Id : null));
      }
      foreach (PluginSettingsPageCategoryReference pluginSettingsCategory in pluginSettingsCategories)
      {
        wrappedSettingsCategories.Add(new SettingsPageCategoryWrapper(pluginSettingsCategory, pluginSettingsCategory.SettingsPageCategoryAttribute.InsertBefore, pluginSettingsCategory.SettingsPageCategoryAttribute.InsertAfter));
      }

      // Sorts the wrappers in place by their before/after constraints; the list is then rebuilt
      // from the sorted wrappers, and the read-only wrapper is rebuilt around the new list.
      TopologicalSort<SettingsPageCategoryWrapper>.Sort(wrappedSettingsCategories);

      List<ISettingsPageCategoryReference> sortedSettingsCategories = new List<ISettingsPageCategoryReference>();
      for (int i = 0; i < wrappedSettingsCategories.Count; i++)
      {
        sortedSettingsCategories.Add(wrappedSettingsCategories[i].SettingsPageCategoryReference);
      }

      _settingsPageCategories = sortedSettingsCategories;
      _readOnlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(sortedSettingsCategories);
    }

    /// <summary>
    /// Loads top-level plug-in categories from the plug-in registry's SettingsPageCategoryAttribute
    /// extension point, orders them with the existing categories, and then drops plug-in categories
    /// that would show nothing.
    /// </summary>
    public void AddSettingPageCategoryExtensions()
    {
      List<SettingsPageCategoryWrapper> wrappedSettingsCategories = new List<SettingsPageCategoryWrapper>();
      for (int i = 0; i < _settingsPageCategories.Count; i++)
      {
        wrappedSettingsCategories.Add(
          new SettingsPageCategoryWrapper(
            _settingsPageCategories[i],
            i < (_settingsPageCategories.Count - 1) ? _settingsPageCategories[i + 1].Id : null,
            i > 0 ? _settingsPageCategories[i - 1].Id : null));
      }

      // Availability conditions are evaluated against the host's DataSource, so which plug-in
      // categories appear depends on the object being edited.
      DataSourceConditionInitializer conditionInitializer = new DataSourceConditionInitializer(this.DataSource);
      foreach (IExtension categoryExtension in StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<SettingsPageCategoryAttribute>().Extensions)
      {
        var attr = (SettingsPageCategoryAttribute)(categoryExtension.ExtensionAttribute);
        // if the plug-in extensions has a parent category, then we should handle it when
        // the parent is initialized
        if (string.IsNullOrEmpty(attr.ParentSettingsPageCategoryId))
        {
          // Only extensions whose condition yields Available are added; the rest are ignored for
          // this host.
          if (ConditionHelper.GetCondition(categoryExtension, ConditionResult.Available, conditionInitializer).Value)
          {
            SettingsPageCategoryDescriptor descriptor = new SettingsPageCategoryDescriptor(categoryExtension);
            wrappedSettingsCategories.Add(new SettingsPageCategoryWrapper(CreatePluginSettingsPageCategoryReference(categoryExtension), descriptor.InsertBefore, descriptor.InsertAfter));
          }
        }
      }

      TopologicalSort<SettingsPageCategoryWrapper>.Sort(wrappedSettingsCategories);

      List<ISettingsPageCategoryReference> sortedSettingsCategories = new List<ISettingsPageCategoryReference>();
      for (var i = 0; i < wrappedSettingsCategories.Count; i++)
      {
        // After sorting, built-in (non-plug-in) categories are always kept. A plug-in category is
        // kept if it is lazy, or if it has a real page or a child category. Both checks initialize
        // the category, so non-lazy plug-in categories are initialized eagerly here and raise
        // their Initializing event.
        var pluginSettingsCategoryReference = wrappedSettingsCategories[i].SettingsPageCategoryReference as PluginSettingsPageCategoryReference;
        // if not a plug-in extensions then add it in all cases
        if (pluginSettingsCategoryReference == null)
        {
          sortedSettingsCategories.Add(wrappedSettingsCategories[i].SettingsPageCategoryReference);
        }
        // if it is lazy init, we should add it because we don't want to void it and if it is not lazy init we should check if it has settings pages and categories
        else if (pluginSettingsCategoryReference.LazyInit || HasSettingsPages(pluginSettingsCategoryReference) || HasSettingsPageCategories(pluginSettingsCategoryReference))
        {
          sortedSettingsCategories.Add(pluginSettingsCategoryReference);
        }
      }

      _settingsPageCategories = sortedSettingsCategories;
      _readOnlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(sortedSettingsCategories);
    }

    /// <summary>
    /// Factory for plug-in category references, overridable so derived hosts can supply their own
    /// reference type; the base passes null as the first constructor argument.
    /// </summary>
    protected virtual PluginSettingsPageCategoryReference CreatePluginSettingsPageCategoryReference(IExtension extension)
    {
      return new PluginSettingsPageCategoryReference(null, extension);
    }
    
    /// <summary>
    /// True if the initialized category holds at least one page that is not the blank placeholder.
    /// A category whose only page is the inserted blank General page counts as having no pages.
    /// </summary>
    private bool HasSettingsPages(PluginSettingsPageCategoryReference categoryReference)
    {
      ISettingsPageCategory category = GetInitializedCategory(categoryReference);
      foreach (ISettingsPageReference settingsPage in category.SettingsPages)
      {
        if (IsSettingsPage(settingsPage))
        {
          return true;
        }
      }
      return false;
    }

    private bool IsSettingsPage(ISettingsPageReference settingsPage)
    {
      return settingsPage != null && !(settingsPage is BlankSettingsPageReference);
    }

    /// <summary>
    /// Counts child categories after initialization, since a category may only create its children
    /// in Init.
    /// </summary>
    private bool HasSettingsPageCategories(PluginSettingsPageCategoryReference categoryReference)
    {
      ISettingsPageCategory category = GetInitializedCategory(categoryReference);
      return category.SettingsPageCategories.Count > 0;
    }

    /// <summary>
    /// Runs only when nothing is active yet. It first tries the stored path; if that cannot be
    /// resolved, it falls back to the first top-level category and then that category's first page.
    /// The fallback needs at least one top-level category, or the [0] index throws.
    /// </summary>
    private void SetInitiallyActivePage()
    {
      if (_activeSettingsPageCategory == null && _activeSettingsPage == null)
      {
        string[] path;
        if (_settingsGroup.GetSetting<string[]>(ActiveSettingsPagePath_Setting, out path))
        {
          ActivateSettingsPage(path);
        }

        // ActivateSettingsPage returns null and leaves both fields null when the stored path no
        // longer matches the tree, for example when a plug-in category has gone.
        if(_activeSettingsPageCategory == null)
        {
          _activeSettingsPageCategory = _settingsPageCategories[0];
        }

        if(_activeSettingsPage == null)
        {
          // An initialized category always has at least one page, because
          // EnsureCategoryInitialized inserts a blank General page when none exists.
          ISettingsPageReference settingsPageReference = GetInitializedCategory(_activeSettingsPageCategory).SettingsPages[0];
          EnsurePageInitialized(settingsPageReference);
          _activeSettingsPage = settingsPageReference;
        }
      }
    }

    /// <summary>
    /// Walks from the page's category up through Parent until null, inserting each id at the front.
    /// Example: page "Fonts" in category "Editor", whose parent is "Environment", gives
    /// ["Environment","Editor","Fonts"], the same shape ActivateSettingsPage consumes.
    /// </summary>
    private string[] GetSettingsPagePath(ISettingsPageReference r)
    {
      List<string> path = new List<string>();
      path.Insert(0, r.UniqueId);
      for (ISettingsPageCategoryReference p = r.Category; p != null; p = p.Parent)
      {
        path.Insert(0, p.UniqueId);
      }
      return path.ToArray();
    }

    /// <summary>
    /// Saves the current page's path for SetInitiallyActivePage to use the next time;
    /// ActiveSettingsPage must be set before this is called.
    /// </summary>
    protected void SaveActiveSettingsPage()
    {
      ISetting<string[]> setting = _settingsGroup.GetSetting<string[]>(ActiveSettingsPagePath_Setting);
      setting.Value = GetSettingsPagePath(ActiveSettingsPage);
    }

    public event EventHandler Saved;
    public event EventHandler Canceled;

    public event EventHandler<SettingsPageEventArgs> InitializingSettingsPage;
    public event EventHandler<SettingsPageCategoryEventArgs> InitializingSettingsPageCategory;

    /// <summary>
    /// Creates the UI lazily. The initial page is chosen first so the UI can show it from the
    /// start. From then on, activation members push changes through UpdateActiveSettingsPage, and
    /// the display-flag setters throw.
    /// </summary>
    protected IAbstractSettingsHostUI SettingsHostUI
    {
      get
      {
        if (_hostUI == null)
        {
          SetInitiallyActivePage();

          _hostUI = CreateSettingsHostUI();
          // The UI raises these events when the user switches pages; the handlers below validate
          // and deactivate the old page, then activate the new one.
          _hostUI.ActiveSettingsPageChanging += OnActiveSettingsPageChanging;
          _hostUI.ActiveSettingsPageChanged += OnActiveSettingsPageChanged;
        }
        return _hostUI;
      }
    }

    public ISettingsUIFilter Filter
    {
      get { return _filter;  }
    }

    protected List<ISettingsPageReference> GetInitializedSettingsPages()
    {
      List<ISettingsPageReference> list = new List<ISettingsPageReference>();
      GetInitializedSettingsPages(this, list);
      return list;
    }

    /// <summary>
    /// Depth-first walk that descends only into initialized categories. An uninitialized category
    /// is skipped along with its whole subtree, so pages the user never opened are never saved,
    /// cancelled or disposed. Within a category, its own initialized pages are listed before those
    /// of its child categories.
    /// </summary>
    private void GetInitializedSettingsPages(ISettingsPageCategoryContainer container, List<ISettingsPageReference> list)
    {
      foreach (ISettingsPageCategoryReference categoryReference in container.SettingsPageCategories)
      {
        if (categoryReference.IsInitialized)
        {
          foreach (ISettingsPageReference pageReference in categoryReference.SettingsPageCategory.SettingsPages)
          {
            if (pageReference.IsInitialized)
            {
              list.Add(pageReference);
            }
          }
          GetInitializedSettingsPages(categoryReference.SettingsPageCategory, list);
        }
      }
    }

    protected List<ISettingsPageCategoryReference> GetInitializedSettingsPageCategories()
    {
      List<ISettingsPageCategoryReference> list = new List<ISettingsPageCategoryReference>();
      GetInitializedSettingsPageCategories(this, list);
      return list;
    }

    /// <summary>
    /// Pre-order walk, so each initialized category is listed before its initialized descendants.
    /// </summary>
    private void GetInitializedSettingsPageCategories(ISettingsPageCategoryContainer container, List<ISettingsPageCategoryReference> list)
    {
      foreach (ISettingsPageCategoryReference categoryReference in container.SettingsPageCategories)
      {
        if (categoryReference.IsInitialized)
        {
          list.Add(categoryReference);
          GetInitializedSettingsPageCategories(categoryReference.SettingsPageCategory, list);
        }
      }
    }

    #region ISettingsHost members

    public IServiceContext ServiceContext
    {
      get { return _serviceContext; }
    }

    public object DataSource
    {
      get { return _dataSource; }
    }

    /// <summary>
    /// Every element except the last is a category id, walked down from the top level; the last
    /// element is a page id in the final category, so at least two elements are needed. Returns
    /// null when any id is not found, and the active page then stays unchanged. Categories passed
    /// on the way are still initialized.
    /// </summary>
    public ISettingsPageReference ActivateSettingsPage(string[] path)
    {
      if (path == null)
      {
        throw new ArgumentNullException("path");
      }
      if (path.Length < 2)
      {
        throw new ArgumentException("path");
      }

      ISettingsPageCategoryReference categoryReference = null;
      ISettingsPageCategory category = null;
      SettingsPageCategoryReferenceCollection categories = SettingsPageCategories;
      for (int i = 0; i < path.Length - 1; i++)
      {
        // The collection indexer yields null for an unknown id, which ends the lookup here.
        categoryReference = categories[path[i]];
        if (categoryReference == null)
        {
          return null;
        }
        category = GetInitializedCategory(categoryReference);
        categories = category.SettingsPageCategories;
      }
      string pageReferenceId = path[path.Length - 1];
      ISettingsPageReference pageReference = category.SettingsPages[pageReferenceId];
      if (pageReference == null)
      {
        return null;
      }

      EnsureCategoryInitialized(categoryReference);
      EnsurePageInitialized(pageReference);

      _activeSettingsPageCategory = categoryReference;
      _activeSettingsPage = pageReference;

      // Before the UI exists, only the fields change; the UI picks up the selection when it is
      // created.
      if (_hostUI != null)
      {
        _hostUI.UpdateActiveSettingsPage();
      }
      return _activeSettingsPage;
    }

    /// <summary>
    /// Every element is a category id. Unlike ActivateSettingsPage, an unknown id throws here
    /// instead of returning null. The first page of the final category becomes active. If that
    /// category has no pages, null is returned and the active page stays unchanged, although the
    /// categories along the path are already initialized.
    /// </summary>
    public ISettingsPageCategoryReference ActivateSettingsPageCategory(string[] path)
    {
      if (path == null)
      {
        throw new ArgumentNullException("path");
      }
      if (path.Length == 0)
      {
        throw new ArgumentException("path");
      }

      ISettingsPageCategoryReference categoryReference = null;
      ISettingsPageCategory category = null;
      SettingsPageCategoryReferenceCollection categories = SettingsPageCategories;
      for (int i = 0; i < path.Length; i++)
      {
        categoryReference = categories[path[i]];
        if (categoryReference == null)
        {
          throw new ArgumentException(string.Format("Category with id '{0}' not found.", path[i]));
        }
        category = GetInitializedCategory(categoryReference);
        categories = category.SettingsPageCategories;
      }
      if (category.SettingsPages.Count > 0)
      {
        ISettingsPageReference pageReference = category.SettingsPages[0];
        EnsurePageInitialized(pageReference);

        _activeSettingsPageCategory = categoryReference;
        _activeSettingsPage = pageReference;

        if (_hostUI != null)
        {
          _hostUI.UpdateActiveSettingsPage();
        }
        return _activeSettingsPageCategory;
      }
      return null;
    }

    public ISettingsPageCategoryReference ActiveSettingsPageCategory
    {
      get { return _activeSettingsPageCategory; }
      // Selecting a category selects its first page; the ActiveSettingsPage setter then sets the
      // category again from that page's Category.
      set
      {
        Validation.NotNull(value, "ActiveSettingsPageCategory");

        _activeSettingsPageCategory = value;
        // select first page
        ActiveSettingsPage = GetInitializedCategory(_activeSettingsPageCategory).SettingsPages[0];
      }
    }

    public ISettingsPageReference ActiveSettingsPage
    {
      get { return _activeSettingsPage; }
      // The page is initialized before it is stored. The category is then taken from the page, so
      // the two active fields always belong together after this setter runs.
      set
      {
        // explicit call to ensure the page is initialized
        EnsurePageInitialized(value);
        _activeSettingsPage = value;

        _activeSettingsPageCategory = _activeSettingsPage.Category;

        if (_hostUI != null)
        {
          _hostUI.UpdateActiveSettingsPage();
        }
      }
    }

    public string ActiveSettingsPageCategoryId
    {
      get
      {
        if (ActiveSettingsPageCategory == null)
        {
          return null;
        }

        return ActiveSettingsPageCategory.UniqueId;
      }
      // Looks up the id among top-level categories only. A null or empty value keeps the current
      // category. An unknown id, or an empty value with no current category, throws. The active
      // page is not changed, so set ActiveSettingsPageId afterwards.
      set
      {
        if (!string.IsNullOrEmpty(value))
        {
          _activeSettingsPageCategory = SettingsPageCategories[value];
          EnsureCategoryInitialized(_activeSettingsPageCategory);
        }

        if (_activeSettingsPageCategory == null)
          throw new StudioException("Invalid Active Settings Page Category ID in Settings Dialog"); // not found
      }
    }

    public string ActiveSettingsPageId
    {
      get
      {
        if (ActiveSettingsPage == null)
        {
          return null;
        }

        return ActiveSettingsPage.UniqueId;
      }
      // Looks up the page only within the current active category and reads SettingsPageCategory
      // directly, so that category must already be set and initialized, for example through
      // ActiveSettingsPageCategoryId. Unknown ids are ignored silently.
      set
      {
        if (!string.IsNullOrEmpty(value))
        {
          ISettingsPageReference pageReference = _activeSettingsPageCategory.SettingsPageCategory.SettingsPages[value];
          if (pageReference != null)
          {
            ActiveSettingsPage = pageReference;
          }
        }
      }
    }

    public bool DisplaySingleRootCategoryNode
    {
      get { return _displaySingleRootCategoryNode; }
      set
      {
        if (_hostUI != null)
        {
          throw new System.InvalidOperationException("You should set the DisplaySingleRootCategoryNode property before the settings user interface is displayed.");
        }
        _displaySingleRootCategoryNode = value;
      }
    }

    public bool AlwaysShowSettingsHierarchy
    {
      get { return _alwaysShowSettingsHierarchy; }
      set
      {
        if (_hostUI != null)
        {
          throw new System.InvalidOperationException("You should set the AlwaysShowSettingsHierarchy property before the settings user interface is displayed.");
        }
        _alwaysShowSettingsHierarchy = value;
      }
    }

    /// <summary>
    /// Only the active page is validated; a failure returns false and nothing is saved. Each page's
    /// Save runs inside its own try block, so one failing page shows an error and the rest still
    /// save. AfterSave then runs for every page, including failed ones, and the method returns
    /// true.
    /// </summary>
    protected bool OnSave(bool validateInput)
    {

      // validate active settings page
      if (validateInput && !ActiveSettingsPage.SettingsPage.ValidateInput())
      {
        return false;
      }

      // get all initialized settings pages
      List<ISettingsPageReference> pages = GetInitializedSettingsPages();

      // save pages
      foreach (ISettingsPageReference pageReference in pages)
      {
        try
        {
          pageReference.SettingsPage.Save();
        }
        catch (Exception e)
        {
          GlobalServices.MessageService.ShowError(this.NativeDialog, e);
        }
      }

      // after save
      foreach (ISettingsPageReference pageReference in pages)
      {
        pageReference.SettingsPage.AfterSave();
      }

      // fire Saved event
      if (Saved != null)
      {
        Saved(this, EventArgs.Empty);
      }
      return true;
    }

    /// <summary>
    /// Same two-phase order as OnSave: all Cancel calls, then all AfterCancel calls, then the
    /// Canceled event. There is no exception handling here, so a throwing page stops the rest.
    /// </summary>
    protected void OnCancel()
    {
      // get all initialized settings pages
      List<ISettingsPageReference> pages= GetInitializedSettingsPages();

      // cancel pages
      foreach (ISettingsPageReference pageReference in pages)
      {
        pageReference.SettingsPage.Cancel();
      }

      // after cancel
      foreach (ISettingsPageReference pageReference in pages)
      {
        pageReference.SettingsPage.AfterCancel();
      }

      // fire Canceled event
      if (Canceled != null)
      {
        Canceled(this, EventArgs.Empty);
      }
    }

    protected void OnClose()
    {
      // get all initialized settings pages
      List<ISettingsPageReference> pages = GetInitializedSettingsPages();

      // get all initialized settings page categories
      List<ISettingsPageCategoryReference> categoryReferences = GetInitializedSettingsPageCategories();

      // call OnClose on all category objects
      foreach (ISettingsPageCategoryReference categoryReference in categoryReferences)
      {
        categoryReference.SettingsPageCategory.OnClose();
      }
    }

    protected void OnHelp()
    {
    }

    #endregion


    #region ISettingsPageCategoryContainer members

    /// <summary>
    /// Makes sure the category is initialized, then returns it; any code that needs a category's
    /// pages or child categories should go through this method.
    /// </summary>
    public ISettingsPageCategory GetInitializedCategory(ISettingsPageCategoryReference r)
    {
      this.EnsureCategoryInitialized(r);
      return r.SettingsPageCategory;
    }

    /// <summary>
    /// Runs once per reference, guarded by IsInitialized. The event is raised before Init, so
    /// handlers can prepare the reference. Init receives a site that links back to this host. A
    /// blank General page is then added at index 0 if none is present, so every initialized
    /// category has at least one page.
    /// </summary>
    private void EnsureCategoryInitialized(ISettingsPageCategoryReference r)
    {
      if (!r.IsInitialized)
      {
        // raise event
        if (InitializingSettingsPageCategory != null)
        {
          InitializingSettingsPageCategory(this, new SettingsPageCategoryEventArgs(r));
        }

        // initialize category
        r.SettingsPageCategory.Init(new SettingsPageCategorySite(this, r));

        // add blank general settings page if there is no general settings page
        if (!HasGeneralSettingsPage(r.SettingsPageCategory))
        {
          AddBlankGeneralSettingsPage(r.SettingsPageCategory);
        }
      }
    }

    /// <summary>
    /// The blank page uses the category's help topic when that topic is non-empty, and otherwise
    /// keeps its own default.
    /// </summary>
    private void AddBlankGeneralSettingsPage(ISettingsPageCategory category)
    {
      string categoryHelpTopic = category.Site.Reference.HelpTopic;
      category.InsertSettingsPage(0, new BlankSettingsPageReference(categoryHelpTopic));
    }

    private bool HasGeneralSettingsPage(ISettingsPageCategory category)
    {
      foreach (ISettingsPageReference pageReference in category.SettingsPages)
      {
        if (IsGeneralText(pageReference.Name))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Exact, case-sensitive match against either the localized General page name or the literal
    /// "General".
    /// </summary>
    private bool IsGeneralText(string text)
    {
      return object.Equals(text, StringResources.General_SettingsPage) || object.Equals(text, "General");
    }

    public ISettingsPage GetInitializedPage(ISettingsPageReference r)
    {
      this.EnsurePageInitialized(r);
      return r.SettingsPage;
    }

    /// <summary>
    /// Runs once per reference. Unlike categories, the page is initialized before the event is
    /// raised, so handlers already see the created page. After the event, it receives its data
    /// source and, if site-aware, its site.
    /// </summary>
    private void EnsurePageInitialized(ISettingsPageReference r)
    {
      if (!r.IsInitialized)
      {
        r.Initialize();

        // raise event
        if (InitializingSettingsPage != null)
        {
          InitializingSettingsPage(this, new SettingsPageEventArgs(r));
        }

        // populate settings page
        PopulateSettingsPage(r);
      }
    }

    /// <summary>
    /// The data source comes from the site that the page's category received in Init, so the
    /// category must already be initialized when this runs.
    /// </summary>
    private void PopulateSettingsPage(ISettingsPageReference settingsPageReference)
    {
      settingsPageReference.SettingsPage.DataSource = settingsPageReference.Category.SettingsPageCategory.Site.DataSource;

      ISettingsPageSiteAware siteAware = settingsPageReference.SettingsPage as ISettingsPageSiteAware;
      if (siteAware != null)
      {
        // set page site
        siteAware.Site = new SettingsPageSite(GetInitializedCategory(settingsPageReference.Category), settingsPageReference);
      }
    }

    public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryAdded;

    public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryRemoved;

    public event EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryMoved;

    public SettingsPageCategoryReferenceCollection SettingsPageCategories
    {
      get { return _readOnlySettingsPageCategories; }
    }

    /// <summary>
    /// Add, insert and remove change the live list and raise the matching event; unlike the
    /// extension merge, they do not re-sort the list.
    /// </summary>
    public void AddSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
    {
      Validation.NotNull(settingsPageCategoryReference, "settingsPageCategoryReference");

      _settingsPageCategories.Add(settingsPageCategoryReference);
      if (SettingsPageCategoryAdded != null)
      {
        SettingsPageCategoryAdded(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
      }
    }

    public void InsertSettingsPageCategory(int index, ISettingsPageCategoryReference settingsPageCategoryReference)
    {
      Validation.NotNull(settingsPageCategoryReference, "settingsPageCategoryReference");

      _settingsPageCategories.Insert(index, settingsPageCategoryReference);
      if (SettingsPageCategoryAdded != null)
      {
        SettingsPageCategoryAdded(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
      }
    }

    public void RemoveSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
    {
      Validation.NotNull(settingsPageCategoryReference, "settingsPageCategoryReference");

      _settingsPageCategories.Remove(settingsPageCategoryReference);
      if (SettingsPageCategoryRemoved != null)
      {
        SettingsPageCategoryRemoved(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
      }
    }

    /// <summary>
    /// The reference is removed and then inserted, so toIndex counts positions after the removal.
    /// Example: [A,B,C,D] with a move from 0 to 2 becomes [B,C,D] and then [B,C,A,D]. Equal indices
    /// return early without raising an event.
    /// </summary>
    public void MoveSettingsPageCategory(int fromIndex, int toIndex)
    {
      if (fromIndex == toIndex)
      {
        return;
      }

      ISettingsPageCategoryReference reference = _settingsPageCategories[fromIndex];
      _settingsPageCategories.RemoveAt(fromIndex);
      _settingsPageCategories.Insert(toIndex, reference);

      if (SettingsPageCategoryMoved != null)
      {
        SettingsPageCategoryMoved(this, new SettingsPageCategoryEventArgs(_settingsPageCategories[toIndex]));
      }
    }

    /// <summary>
    /// Placeholder page built by the internal UI factory, with every string argument set to the
    /// localized General name. IsGeneralText therefore treats it as a general page, while
    /// IsSettingsPage leaves it out when checking whether a category is empty.
    /// </summary>
    private class BlankSettingsPageReference : SettingsPageReference
    {
      public BlankSettingsPageReference() : 
        base(InternalUIFactory.Instance.CreateBlankSettingsPage(), StringResources.General_SettingsPage, StringResources.General_SettingsPage, StringResources.General_SettingsPage)
      {
      }

      public BlankSettingsPageReference(string helpTopic) : this()
      {
        if (!string.IsNullOrEmpty(helpTopic))
        {
          this.HelpTopic = helpTopic;
        }
      }
    }

    #endregion

    #region ISettingsPageCategoryReference event handlers

    /// <summary>
    /// Called by the UI after a switch; it records the new page, takes the category from it and
    /// activates it.
    /// </summary>
    protected virtual void OnActiveSettingsPageChanged(ISettingsPageReference settingsPageReference)
    {
      _activeSettingsPage = settingsPageReference;
      _activeSettingsPageCategory = _activeSettingsPage.Category;

      ActiveSettingsPage.SettingsPage.OnActivate();
    }

    /// <summary>
    /// Vetoes the switch when the current page fails validation. Otherwise the current page is
    /// deactivated before the Changed handler activates the new one.
    /// </summary>
    protected virtual void OnActiveSettingsPageChanging(ISettingsPageReference settingsPageReference, ref bool cancel)
    {
      cancel = !ActiveSettingsPage.SettingsPage.ValidateInput();
      if (!cancel)
      {
        ActiveSettingsPage.SettingsPage.OnDeactivate();
      }
    }

    #endregion

    /// <summary>
    /// Dispose all the settings pages and settings categories
    /// </summary>
    public virtual void Dispose()
    {
      //Dispose all initialized setting pages
      var settingsPageReferences = this.GetInitializedSettingsPages();
      // Pages are disposed before categories; references that were never initialized are skipped.
      foreach (ISettingsPageReference settingsPageReference in settingsPageReferences)
      {
        settingsPageReference.SettingsPage.Dispose();
      }
      //Dispose all initialized setting category pages
      var settingsPageCategoryReferences = this.GetInitializedSettingsPageCategories();
      foreach (ISettingsPageCategoryReference settingsPageCategoryReference in settingsPageCategoryReferences)
      {
        settingsPageCategoryReference.SettingsPageCategory.Dispose();
      }
    }
  }
}
