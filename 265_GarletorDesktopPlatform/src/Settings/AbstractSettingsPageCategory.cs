using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// Abstract base class to build a settings page category.
	/// </summary>
	public abstract class AbstractSettingsPageCategory : ISettingsPageCategory
	{
		/// <summary>
		/// Guards Init so it runs only once; IsInitialized reports this flag.
		/// </summary>
		private bool _isInitialized;
		private ISettingsPageCategorySite _site;
		/// <summary>
		/// The read-only collection below wraps this list. Whenever the list is replaced, the
		/// wrapper must be rebuilt too, or SettingsPages keeps showing the old list.
		/// </summary>
		private List<ISettingsPageReference> _settingsPages;
		private SettingsPageReferenceCollection _readonlySettingsPages;
		private List<ISettingsPageCategoryReference> _settingsPageCategories;
		private SettingsPageCategoryReferenceCollection _readonlySettingsPageCategories;

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractSettingsPageCategory" /> class.
		/// </summary>
		protected AbstractSettingsPageCategory()
		{
			// Each read-only collection wraps its own list. The Add*Extensions methods replace
			// both the list and the wrapper together.
			_settingsPages = new List<ISettingsPageReference>();
			_readonlySettingsPages = new SettingsPageReferenceCollection(_settingsPages);
			_settingsPageCategories = new List<ISettingsPageCategoryReference>();
			_readonlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(_settingsPageCategories);
		}
		#region ISettingsPageCategory Members

		/// <summary>
		/// Gets the <see cref="ISettingsPageCategorySite" /> this settings page category belongs to.
		/// </summary>
		public ISettingsPageCategorySite Site
		{
			get { return _site; }
		}

		/// <summary>
		/// Initializes this settings page category.
		/// </summary>
		/// <param name="site">The settings page category site.</param>
		public void Init(ISettingsPageCategorySite site)
		{
			// A second call throws and leaves the existing site unchanged.
			if (_isInitialized)
			{
				throw new System.InvalidOperationException("This settings page has already been initialized.");
			}

			// The site must be stored before OnInit and the extension lookup, because
			// GetPageExtensions reads _site.DataSource and Site.Reference.Id.
			_site = site;
			// The flag is set before OnInit runs. If OnInit or the extension loading throws, the
			// category still reports itself as initialized and cannot be initialized again.
			_isInitialized = true;
			OnInit(site);
			
			//Add plugin extensions for category and page
			AddExtensions();
			AddRegisteredCategories();
		}

		/// <summary>
		/// Adds the child categories the program registers with their metadata (those <see cref="GetCategoryMetadata"/>
		/// gives).
		/// </summary>
		private void AddRegisteredCategories()
		{
			var registry = Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<ISettingsPageCategoryRegistry>();
			foreach (var metadata in GetCategoryMetadata(registry))
			{
				AddSettingsPageCategory(CreateSettingsPageCategoryReference(metadata));
			}
		}

		/// <summary>
		/// The registered categories this category holds: none unless a category says which.
		/// </summary>
		protected virtual IEnumerable<ISettingsPageCategoryMetadata> GetCategoryMetadata(ISettingsPageCategoryRegistry settingsPageCategoryRegistry)
		{
			return Enumerable.Empty<ISettingsPageCategoryMetadata>();
		}

		/// <summary>
		/// The reference to a registered child category, under this category.
		/// </summary>
		protected virtual SettingsPageCategoryReference CreateSettingsPageCategoryReference(ISettingsPageCategoryMetadata metadata)
		{
			return new SettingsPageCategoryReference(metadata) { Parent = Site.Reference };
		}

		/// <summary>
		/// Pages are merged before child categories. Both queries are lazy, so the filtering and
		/// reference creation happen while the Add*Extensions methods enumerate them. The factory
		/// methods must not return null, because the add loops read the attribute of each
		/// reference.
		/// </summary>
		private void AddExtensions()
		{
				IEnumerable<IExtension> sex = GetPageExtensions();
				AddSettingPageExtensions(sex.Select(extension => CreatePluginSettingsPageReference(extension)));

				IEnumerable<IExtension> cex = GetCategoryExtensions();
				AddSettingPageCategoryExtensions(cex.Select(extension => CreatePluginSettingsPageCategoryReference(extension)));
		}

		/// <summary>
		/// Gets the page extensions to be displayed in this category page.
		/// </summary>
		/// <returns>The collection of setting page extensions.</returns>
		protected virtual IEnumerable<IExtension> GetPageExtensions()
		{
			// This method is valid only after Init has set the site. The Where filter is deferred,
			// so the conditions are evaluated each time the result is enumerated.
			DataSourceConditionInitializer conditionInitializer = 
				new DataSourceConditionInitializer(_site.DataSource);
			// A page extension is kept only if three things hold: its CategoryId matches this
			// category's id, ShouldDisplayExtensionPage accepts its id, and its Available
			// condition is true.
			return Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.PluginRegistry.GetExtensionPoint<SettingsPageAttribute>().Extensions.
				Where(extension => ((SettingsPageAttribute)extension.ExtensionAttribute).CategoryId == this.Site.Reference.Id &&
						ShouldDisplayExtensionPage(extension.ExtensionAttribute.Id) &&
				  		ConditionHelper.GetCondition(extension, ConditionResult.Available, conditionInitializer).Value);
		}

        /// <summary>
        /// Gets the category extensions to be displayed as tabs in this settings page.
		/// </summary>
		/// <returns>The collection of setting category extensions.</returns>
		protected virtual IEnumerable<IExtension> GetCategoryExtensions()
		{
			DataSourceConditionInitializer conditionInitializer =
				new DataSourceConditionInitializer(_site.DataSource);
			// Child categories are matched only by ParentSettingsPageCategoryId. The
			// ShouldDisplayExtensionPage hook does not apply to them.
			return Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.PluginRegistry.GetExtensionPoint<SettingsPageCategoryAttribute>().Extensions.
				Where(extension => ((SettingsPageCategoryAttribute)extension.ExtensionAttribute).ParentSettingsPageCategoryId == this.Site.Reference.Id &&
						ConditionHelper.GetCondition(extension, ConditionResult.Available, conditionInitializer).Value);
		}
		/// <summary>
		/// Gets if this settings page category has been initialized.
		/// </summary>
		public bool IsInitialized
		{
			get { return _isInitialized; }
		}

		/// <summary>
		/// Adds setting pages to the existing ones, taking into account their installation order
        /// and any manual InsertBefore or InsertAfter extension attribute values they define.
		/// </summary>
		/// <typeparam name="T"><see cref="IExtension"/> instance.</typeparam>
		/// <param name="pluginSettingPages"></param>
		protected void AddSettingPageExtensions<T>(IEnumerable<T> pluginSettingPages) where T:PluginSettingsPageReference
		{
			//Use ordering to add page to correct location (comparer wouldn't work for additional list items)
			List<SettingsPageWrapper> pagesToSort = new List<SettingsPageWrapper>();
			// Each existing page gets its neighbours as before/after constraints, so the sort
			// keeps the current order. For example, pages A, B, C become A(before B), B(before C,
			// after A) and C(after B).
			for (int i = 0; i < _settingsPages.Count; i++)
			{
                // current order of pages is known and can be defined as a chain where each item knows what should be before it and what after
                // we use our ordering algorithm for the items which don't have any values manually defined for their InsertBefore or InsertAfter properties
                pagesToSort.Add(new SettingsPageWrapper(_settingsPages[i],
                                                        i < _settingsPages.Count - 1
															? _settingsPages[i + 1].Id
                                                            : null,
                                                        i > 0
															? _settingsPages[i - 1].Id
                                                            : null));
			}

			// Plugin pages take their constraints from the attribute. A null InsertBefore or
			// InsertAfter means no constraint on that side.
			foreach (PluginSettingsPageReference pluginSettingPage in pluginSettingPages)
			{
                // if any values for ordering have been defined manually by using our extension attributes, we retrieve them here so that they can be included in the algorithm
				pagesToSort.Add(new SettingsPageWrapper(pluginSettingPage,
														pluginSettingPage.SettingsPageAttribute.InsertBefore,
														pluginSettingPage.SettingsPageAttribute.InsertAfter));
			}
			// sort all the setting pages, taking into account the existing ordering, the ordering manually defined by attributes and the priority rule (default categories with priority 0 are shifted after plugins with priority 1)
			TopologicalSort<SettingsPageWrapper>.Sort(pagesToSort);
			// The list is replaced, not cleared. Any SettingsPages collection obtained earlier
			// still wraps the old list and the old order.
			_settingsPages = new List<ISettingsPageReference>();
			for (int i = 0; i < pagesToSort.Count; i++)
			{
				_settingsPages.Add(pagesToSort[i].SettingsPageReference);
			}
			
			// re-initialize the read-only collection of setting pages
			_readonlySettingsPages = new SettingsPageReferenceCollection(_settingsPages);
		}

		/// <summary>
        /// Adds setting page categories to the existing ones, taking into account their installation order
        /// and their InsertBefore or InsertAfter extension attribute values if they are manually defined.
		/// </summary>
		/// <typeparam name="T"><see cref="IExtension"/> instance.</typeparam>
		/// <param name="pluginSettingsCategories"></param>
		protected void AddSettingPageCategoryExtensions<T>(IEnumerable<T> pluginSettingsCategories) where T:PluginSettingsPageCategoryReference
		{
			//Use ordering to add page to correct location (comparer wouldn't work for additional list items)
			List<SettingsPageCategoryWrapper> pagesToSort = new List<SettingsPageCategoryWrapper>();
			// Existing categories get the same neighbour chain as the pages above, which keeps
			// their current relative order.
			for (int i = 0; i < _settingsPageCategories.Count; i++)
			{
				pagesToSort.Add(new SettingsPageCategoryWrapper(_settingsPageCategories[i],
																i < _settingsPageCategories.Count - 1 
																	? _settingsPageCategories[i + 1].Id 
																	: null,
																i > 0 
																	? _settingsPageCategories[i - 1].Id 
																	: null));
			}
			
			// A null InsertBefore or InsertAfter on the attribute leaves that side unconstrained.
			foreach (PluginSettingsPageCategoryReference pluginSettingsCategory in pluginSettingsCategories)
			{
				pagesToSort.Add(new SettingsPageCategoryWrapper(pluginSettingsCategory,
																pluginSettingsCategory.SettingsPageCategoryAttribute.InsertBefore,
																pluginSettingsCategory.SettingsPageCategoryAttribute.InsertAfter));
			}
			TopologicalSort<SettingsPageCategoryWrapper>.Sort(pagesToSort);
			// The list is replaced, so the read-only wrapper below must be rebuilt or
			// SettingsPageCategories keeps the old list.
			_settingsPageCategories = new List<ISettingsPageCategoryReference>();
			for (int i = 0; i < pagesToSort.Count; i++)
			{
				_settingsPageCategories.Add(pagesToSort[i].SettingsPageCategoryReference);
			}

			//Re-init settings page categories reference collection
			_readonlySettingsPageCategories = new SettingsPageCategoryReferenceCollection(_settingsPageCategories);
		}

		/// <summary>
		/// creates the reference to the given page category according to the given extension
		/// </summary>
		/// <param name="extension">page category extension</param>
		/// <returns>PluginSettingsPageCategoryReference or null</returns>
		protected virtual PluginSettingsPageCategoryReference CreatePluginSettingsPageCategoryReference(IExtension extension)
		{
			// Override this to supply a derived reference type. The result is dereferenced when it
			// is added, so it must not be null.
			return new PluginSettingsPageCategoryReference(this, extension);
		}

		/// <summary>
		/// creates the reference to the given page according to the given extension
		/// </summary>
		/// <param name="extension">page extension</param>
		/// <returns>PluginSettingsPageReference or null</returns>
		protected virtual PluginSettingsPageReference CreatePluginSettingsPageReference(IExtension extension)
		{
			// Override this to supply a derived reference type. The result is dereferenced when it
			// is added, so it must not be null.
			return new PluginSettingsPageReference(this, extension);
		}

		/// <summary>
		/// Adapts a page reference to ITopologicalSortable. Id comes from the reference, and the
		/// before/after ids are fixed at construction.
		/// </summary>
		class SettingsPageWrapper : ITopologicalSortable
		{
			private ISettingsPageReference _settingPageReference;
			private string _insertBefore;
			private string _insertAfter;
			
			public SettingsPageWrapper(ISettingsPageReference settingPageReference, string insertBefore, string insertAfter)
			{
				_settingPageReference = settingPageReference;
				_insertBefore = insertBefore;
				_insertAfter = insertAfter;
			}

			public ISettingsPageReference SettingsPageReference
			{
				get
				{
					return _settingPageReference;
				}
			}

			public string Id
			{
				get
				{
					return _settingPageReference.Id;
				}
			}

			public string InsertBefore
			{
				get
				{
					return _insertBefore;
				}
			}

			public string InsertAfter
			{
				get
				{
					return _insertAfter;
				}
			}

		    /// <summary>
		    /// Priority depends only on the runtime type. A PluginSettingsPageReference added
		    /// through AddSettingsPage also gets 1.
		    /// </summary>
		    public int Priority
		    {
                //plugin setting pages are placed before the studio default ones
                get { return SettingsPageReference is PluginSettingsPageReference ? 1 : 0; }
		    }
		}

		/// <summary>
		/// Called when the settings page category is initialized.
		/// </summary>
		/// <param name="site">The setting page category site.</param>
		protected virtual void OnInit(ISettingsPageCategorySite site)
		{
		}

		/// <summary>
		/// Checks if the settings page should be displayed in the settings dialog.
		/// </summary>
		/// <param name="settingsPageId">Identifier of the settings page.</param>
		/// <returns>True if the settings page should be displayed, false otherwise.</returns>
		protected virtual bool ShouldDisplayExtensionPage(string settingsPageId)
		{
			// By default every matching page extension is shown. Subclasses can hide pages by id.
			return true;
		}

		#endregion

		#region ISettingsPageCategoryContainer Members

		/// <summary>
		/// Occurs when a setting page has been added to the settings page category.
		/// </summary>
        public event System.EventHandler<SettingsPageEventArgs> SettingsPageAdded;

		/// <summary>
		/// Occurs when a setting page has been removed from the settings page category.
		/// </summary>
        public event System.EventHandler<SettingsPageEventArgs> SettingsPageRemoved;

		/// <summary>
		/// Returns the collection of setting pages in this settings pages category.
		/// </summary>
		public SettingsPageReferenceCollection SettingsPages
		{
			get { return _readonlySettingsPages; }
		}
		
		/// <summary>
		/// Adds a setting page reference to this settings page category.
		/// </summary>
		/// <param name="settingsPageReference">The setting page reference to add.</param>
		public void AddSettingsPage(ISettingsPageReference settingsPageReference)
		{
			// Appends without re-sorting and does not check for duplicates, so the same reference
			// can be added twice.
			Validation.NotNull(settingsPageReference, nameof(settingsPageReference));

			_settingsPages.Add(settingsPageReference);
			// Category is set before the event is raised, so handlers see the owning category.
			settingsPageReference.Category = Site.Reference;

			if (SettingsPageAdded != null)
			{
				SettingsPageAdded(this, new SettingsPageEventArgs(settingsPageReference));
			}
		}

		/// <summary>
		/// Inserts a setting page reference to this settings page category.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="settingsPageReference">The setting page reference to add.</param>
		public void InsertSettingsPage(int index, ISettingsPageReference settingsPageReference)
		{
			Validation.NotNull(settingsPageReference, nameof(settingsPageReference));

			// index must be between 0 and Count. Otherwise List.Insert throws before Category is
			// set or the event is raised.
			_settingsPages.Insert(index, settingsPageReference);
			settingsPageReference.Category = Site.Reference;

			if (SettingsPageAdded != null)
			{
				SettingsPageAdded(this, new SettingsPageEventArgs(settingsPageReference));
			}
		}

		/// <summary>
		/// Removes a setting page reference from this settings page category.
		/// </summary>
		/// <param name="settingsPageReference">The setting page reference to remove.</param>
		public void RemoveSettingsPage(ISettingsPageReference settingsPageReference)
		{
			Validation.NotNull(settingsPageReference, nameof(settingsPageReference));

			// The event is raised even when the reference was not in the list, and the reference's
			// Category is left as it was.
			_settingsPages.Remove(settingsPageReference);

			if (SettingsPageRemoved != null)
			{
				SettingsPageRemoved(this, new SettingsPageEventArgs(settingsPageReference));
			}
		}

		#endregion

		#region ISettingsPageCategory Members

		/// <summary>
		/// Called when the settings page category is being closed.
		/// </summary>
		public virtual void OnClose()
		{
		}
		#endregion

		#region ISettingsPageCategoryContainer Members
		/// <summary>
		/// Occurs when a settings page category has been added to the settings page category container.
		/// </summary>
        public event System.EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryAdded;

		/// <summary>
		/// Occurs when a settings page category has been removed from the settings page category container.
		/// </summary>
		public event System.EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryRemoved;

		/// <summary>
		/// Occurs when a settings page category has been moved to another location in the settings page category container.
		/// </summary>
		public event System.EventHandler<SettingsPageCategoryEventArgs> SettingsPageCategoryMoved;

		/// <summary>
		/// Gets the collection of direct child setting page categories managed by this setting page category container.
		/// </summary>
        public SettingsPageCategoryReferenceCollection SettingsPageCategories
		{
			get { return _readonlySettingsPageCategories; }
		}

		/// <summary>
		/// Adds a setting page category to this setting page category container.
		/// </summary>
		/// <param name="settingsPageCategoryReference">The setting page category reference to add.</param>
		public void AddSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			Validation.NotNull(settingsPageCategoryReference, nameof(settingsPageCategoryReference));

			_settingsPageCategories.Add(settingsPageCategoryReference);
			// Parent is set before the event is raised, so handlers see the new parent.
			settingsPageCategoryReference.Parent = Site.Reference;

			if (SettingsPageCategoryAdded != null)
			{
				SettingsPageCategoryAdded(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
			}
		}

		/// <summary>
		/// Inserts a setting page category to this setting page category container.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="settingsPageCategoryReference">The setting page category reference to add.</param>
		public void InsertSettingsPageCategory(int index, ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			Validation.NotNull(settingsPageCategoryReference, nameof(settingsPageCategoryReference));

			// index must be between 0 and Count. Otherwise List.Insert throws before Parent is set
			// or the event is raised.
			_settingsPageCategories.Insert(index, settingsPageCategoryReference);
			settingsPageCategoryReference.Parent = Site.Reference;

			if (SettingsPageCategoryAdded != null)
			{
				SettingsPageCategoryAdded(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
			}
		}

		/// <summary>
		/// Removes a setting page category from this setting page category container.
		/// </summary>
		/// <param name="settingsPageCategoryReference">The setting page category reference to remove.</param>
		public void RemoveSettingsPageCategory(ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			Validation.NotNull(settingsPageCategoryReference, nameof(settingsPageCategoryReference));

			// The event is raised even when the category was not in the list, and its Parent is
			// left as it was.
			_settingsPageCategories.Remove(settingsPageCategoryReference);

			if (SettingsPageCategoryRemoved != null)
			{
				SettingsPageCategoryRemoved(this, new SettingsPageCategoryEventArgs(settingsPageCategoryReference));
			}
		}

		/// <summary>
		/// Moves a setting page category from one index to another in this setting page category container.
		/// </summary>
		/// <param name="fromIndex">Source index.</param>
		/// <param name="toIndex">Destination index.</param>
		public void MoveSettingsPageCategory(int fromIndex, int toIndex)
		{
			// Equal indices do nothing and raise no event.
			if (fromIndex == toIndex)
			{
				return;
			}

			// fromIndex must be a valid index. Because RemoveAt runs first, toIndex is the final
			// position: moving 0 to 2 in [A, B, C] gives [B, C, A].
			ISettingsPageCategoryReference settingsPageCategoryReference = _settingsPageCategories[fromIndex];

			_settingsPageCategories.RemoveAt(fromIndex);
			_settingsPageCategories.Insert(toIndex, settingsPageCategoryReference);

			if (SettingsPageCategoryMoved != null)
			{
				// The event carries the moved reference, read back from its new position.
				SettingsPageCategoryMoved(this, new SettingsPageCategoryEventArgs(_settingsPageCategories[toIndex]));
			}
		}

		#endregion
		/// <summary>
		/// default dispose implementation
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
