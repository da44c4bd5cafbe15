/*
 * Backs a settings window for a translation provider. It loads connections, prompts and
 * translation options from a configuration manager into bindable properties, lets the user add,
 * edit, remove and reorder entries, and writes everything back on save. Add and edit actions open
 * modal dialogs, and their results are copied into the local lists. Removed connection and prompt
 * Ids are collected and handed to the configuration manager only when SaveChanges runs.
 * SaveChanges requires a selected connection with an API key that passes a live test, records
 * which options changed, renumbers prompts, updates the settings, then saves and closes the
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OpenAI.Provider.API;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Commands;
using OpenAI.Provider.Controls;
using OpenAI.Provider.Extensions;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Model;
using OpenAI.Provider.TranslationProvider.View;

namespace OpenAI.Provider.TranslationProvider.ViewModel
{
   /// <summary>
   /// Holds working copies of the configured lists so that adding or removing entries stays local
   /// until SaveChanges assigns the lists back. The entry objects themselves are shared with the
   /// configuration, so edits made in the dialogs change them in place.
   /// </summary>
   public class AssistantSettingsViewModel : BaseModel, IDisposable
   {
      #region Fields

      private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

      /// <summary>
      /// The settings window itself; SaveChanges sets its DialogResult and closes it after a
      /// successful save.
      /// </summary>
      private readonly Window _window;
      /// <summary>
      /// Settings object read in the constructor and overwritten field by field in SaveChanges; the
      /// Updated flags compare against it before it is overwritten.
      /// </summary>
      private readonly AIProviderSettings _settings;
      private readonly IConfigurationManager _configurationManager;
      private readonly IAIConfiguration _configuration;

      private string _windowTitle;
      private int _selectedPage;

      private ObservableCollection<ModelPrompt> _promptItems;
      private IList _selectedPromptItems;
      private ModelPrompt _selectedPrompt;

      private bool _autoTranslate;
      private bool _includeTags;
      private bool _useCachedResults;
      private bool _useTerminologyProvider;
      private int _translationMatchValue;
      private bool _includeTranslation;
      private bool _ignoreTranslated;
      /// <summary>
      /// Id of the connection selected when the window opened, compared case-insensitively with the
      /// final selection in SaveChanges to set UpdatedSelectedConnection.
      /// </summary>
      private string _selectedConnectionOnInit;

      private string _searchQuery;
      /// <summary>
      /// False while a search query is active; it gates the move commands and makes the
      /// parameterless UpdatePromptOrder clear the search instead of reordering.
      /// </summary>
      private bool _canUpdateList;
      private ObservableCollection<ModelConnection> _connections;
      private ModelConnection _selectedConnection;
      /// <summary>
      /// Ids of connections removed in this session, seeded from the configuration manager's
      /// existing list so earlier removals are kept when the list is assigned back.
      /// </summary>
      private List<string> _removedConnections;
      /// <summary>
      /// Ids of prompts removed in this session, seeded the same way and assigned back to the
      /// configuration manager in SaveChanges.
      /// </summary>
      private List<string> _removedPrompts;

      private ICommand _movePromptItemUpCommand;
      private ICommand _movePromptItemDownCommand;
      private ICommand _addPromptItemCommand;
      private ICommand _editPromptItemCommand;
      private ICommand _removePromptItemCommand;
      private ICommand _mouseDoubleClickCommand;
      private ICommand _openAISignupCommand;
      private ICommand _saveCommand;
      private ICommand _clearCacheCommand;

      private ICommand _addModelItemCommand;
      private ICommand _editModelItemCommand;
      private ICommand _removeModelItemCommand;
   
      // Flags
      public bool UpdatedAPIKey;
      /// <summary>
      /// Set by SaveChanges after validation passes, each true when the saved value differs from
      /// the value loaded at start, so code holding this view model can tell which options changed
      /// once the window closes.
      /// </summary>
      public bool UpdatedIncludeTags;
      public bool UpdatedUseTerminologyProvider;
      public bool UpdatedSelectedConnection;
      public bool UpdatedUseCachedResults;

      /// <summary>
      /// Supplied from the view as the grid's current display order; the parameterless
      /// UpdatePromptOrder rebuilds the prompt list in this order and does nothing while it is
      /// null.
      /// </summary>
      private IEnumerable _sortedPromptItems;

      #endregion

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="window"></param>
      /// <param name="configurationManager"></param>
      /// <param name="prompt"> </param>
      /// <param name="connection"> </param>
      public AssistantSettingsViewModel(Window window, IConfigurationManager configurationManager, Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt prompt, Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection connection)
      {
         // Stores the window first because SaveChanges later uses it to close the dialog.
         _window = window;
         WindowTitle = PluginResources.WindowTitle_Settings;
         _configurationManager = configurationManager;
         _configuration = _configurationManager.Configuration;
         _settings = _configurationManager.AIProviderSettings;
         ClearCache = false;

         // Copy of existing models to add/remove from.
         Connections = new ObservableCollection<ModelConnection>(_configuration.Connections);
         // The removed-Id lists are new List instances, so adding to them does not change the
         // configuration manager's lists until SaveChanges assigns them back.
         _removedConnections = new List<string>(_configurationManager.RemovedConnections);
         _removedPrompts = new List<string>(_configurationManager.RemovedPrompts);

         // The incoming connection must not be null because its Id is read here. If no working
         // entry has that Id, the selection stays null, and saving is blocked until the user picks
         // one.
         var connect = Connections?.FirstOrDefault(a => a.Id == connection.Id);
         if (connect != null)
         {
            // Update models selected
            SelectedConnection = connect;
         }
         // Captured after the selection is made, so a null selection gives a null Id, and any
         // saved selection will then count as changed.
         _selectedConnectionOnInit = SelectedConnection?.Id;
         AutoTranslate = _settings.AutoTranslate;
         UseTerminologyProvider = _settings.UseTerminologyProvider;
         IncludeTags = _settings.IncludeTags;
         UseCachedResults = _settings.UseCachedResults;
         IncludeTranslation = _settings.IncludeTranslation;
         IgnoreTranslated = _settings.IgnoreTranslated;
         TranslationMatchValue = _settings.TranslationMatchValue;
         // Assigning through the property subscribes to each prompt's PropertyChanged event. The
         // selection is then looked up by the incoming prompt's Id, which must therefore not be
         // null.
         PromptItems = new ObservableCollection<ModelPrompt>(_settings.Prompts);
         SelectedPrompt = PromptItems.FirstOrDefault(p => p.Id == prompt.Id);
         // Starts unfiltered, so the move commands are enabled and a save renumbers the prompts.
         CanUpdateList = true;
         SelectedPage = 0;
      }

      #region Properties

      /// <summary>
      /// Each command is created on first access and cached in its field, so bindings that read a
      /// property repeatedly get the same instance.
      /// </summary>
      public ICommand OpenAISignupCommand => _openAISignupCommand ?? (_openAISignupCommand = new CommandHandler(OpenAISignup));

      /// <summary>
      /// Both move commands share CanMoveItem, which keeps them disabled while a search query
      /// filters the list.
      /// </summary>
      public ICommand MovePromptItemUpCommand => _movePromptItemUpCommand ?? (_movePromptItemUpCommand = new CommandHandler(MovePromptItemUp, CanMoveItem));
      public ICommand MovePromptItemDownCommand => _movePromptItemDownCommand ?? (_movePromptItemDownCommand = new CommandHandler(MovePromptItemDown, CanMoveItem));
      public ICommand MouseDoubleClickPromptCommand => _mouseDoubleClickCommand ?? (_mouseDoubleClickCommand = new CommandHandler(MouseDoubleClickPrompt));
      public ICommand AddPromptItemCommand => _addPromptItemCommand ?? (_addPromptItemCommand = new CommandHandler(AddPromptItem));
      public ICommand EditPromptItemCommand => _editPromptItemCommand ?? (_editPromptItemCommand = new CommandHandler(EditPromptItem));
      public ICommand RemovePromptItemCommand => _removePromptItemCommand ?? (_removePromptItemCommand = new CommandHandler(RemovePromptItem));
      public ICommand AddModelItemCommand => _addModelItemCommand ?? (_addModelItemCommand = new CommandHandler(AddModelItem));
      public ICommand EditModelItemCommand => _editModelItemCommand ?? (_editModelItemCommand = new CommandHandler(EditModelItem));
      public ICommand RemoveModelItemCommand => _removeModelItemCommand ?? (_removeModelItemCommand = new CommandHandler(RemoveModelItem));

      /// <summary>
      /// Save uses the asynchronous handler because SaveChanges awaits a live connection test
      /// before writing anything.
      /// </summary>
      public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new AsyncCommandHandler(SaveChanges));
      public ICommand ClearCacheCommand => _clearCacheCommand ?? (_clearCacheCommand = new CommandHandler(ClearCacheItems));

      /// <summary>
      /// Only set by ClearCacheItems; the private setter leaves reading it after the window closes
      /// to outside code.
      /// </summary>
      public bool ClearCache { get; private set; }

      public ObservableCollection<ModelConnection> Connections
      {
         get => _connections;
         set
         {
            // Replacing the collection also raises IsConnectionSelected, because the view may
            // re-evaluate the selection against the new list.
            _connections = value;
            OnPropertyChanged("Connections");
            OnPropertyChanged("IsConnectionSelected");
         }
      }

      public ModelConnection SelectedConnection
      {
         get => _selectedConnection;
         set
         {
            // Clears the Selected flag on the previously chosen entry before switching, so, as far
            // as this setter goes, only the current connection carries the flag. Setting the same
            // entry again leaves its flag set.
            if (_selectedConnection != null && value != _selectedConnection)
            {
               _selectedConnection.Selected = false;
            }
            _selectedConnection = value;
            if (_selectedConnection != null)
            {
               _selectedConnection.Selected = true;
            }
            OnPropertyChanged("SelectedConnection");
            OnPropertyChanged("IsConnectionSelected");
         }
      }

      /// <summary>
      /// Drives whether the view treats a connection as chosen; SaveChanges refuses to save while
      /// this is false.
      /// </summary>
      public bool IsConnectionSelected => SelectedConnection != null;

      /// <summary>
      /// Gets the current prompt count. Note: This value shows changes in the view before the changes have been saved.
      /// </summary>
      public int PromptsCount => PromptItems?.Count ?? 0;

      /// <summary>
      /// Gets the current model count. Note: This value shows changes in the view before the changes have been saved.
      /// </summary>
      public int ConnectionsCount => Connections?.Count ?? 0;

      /// <summary>
      /// Detects if prompts have been selected or not.
      /// </summary>
      public bool IsPromptsSelected => SelectedPromptItems?.Cast<ModelPrompt>().ToList().Count > 0;

      /// <summary>
      /// True only when exactly one row is selected, while IsPromptsSelected is true for one or
      /// more. Both are false when the selection list is null.
      /// </summary>
      public bool IsPromptSelected => SelectedPromptItems?.Cast<ModelPrompt>().ToList().Count == 1;

      public int SelectedPage
      {
         get => _selectedPage;
         set
         {
            // Ignores writes of the current page number, so no change notification is raised for
            // them.
            if (_selectedPage == value)
               return;

            _selectedPage = value;
            OnPropertyChanged("SelectedPage");
         }
      }

      public ObservableCollection<ModelPrompt> PromptItems
      {
         // Reads return the stored list passed through Filtered with the current query, so each
         // read may differ from the stored list while a search is active. Code that needs every
         // prompt uses the _promptItems field instead.
         get => _promptItems.Filtered(SearchQuery);
         set
         {
            // Moves the PropertyChanged subscription from the old prompts to the new ones, so
            // replaced prompts no longer raise into this view model.
            if (_promptItems != null)
            {
               foreach (var prompt in _promptItems)
               {
                  prompt.PropertyChanged -= PromptOnPropertyChanged;
               }
            }
            _promptItems = value;
            if (_promptItems != null)
            {
               foreach (var prompt in _promptItems)
               {
                  prompt.PropertyChanged += PromptOnPropertyChanged;
               }
            }
            OnPropertyChanged("PromptItems");
            OnPropertyChanged("PromptsCount");
         }
      }

      public IList SelectedPromptItems
      {
         get => _selectedPromptItems;
         set
         {
            _selectedPromptItems = value;
            OnPropertyChanged("SelectedPromptItems");
            // Sets the backing field directly to the first selected row, without toggling any
            // prompt's Selected flag or raising SelectedPrompt. With nothing selected it becomes
            // null.
            _selectedPrompt = _selectedPromptItems?.Cast<ModelPrompt>().ToList().FirstOrDefault();
            OnPropertyChanged("IsPromptsSelected");
            OnPropertyChanged("IsPromptSelected");
            OnPropertyChanged("PromptsCount");
         }
      }
      public bool CanUpdateList
      {
         get => _canUpdateList;
         set
         {
            if (_canUpdateList == value)
            {
               return;
            }
            _canUpdateList = value;
            OnPropertyChanged("CanUpdateList");
         }
      }

      public string SearchQuery
      {
         get => _searchQuery;
         set
         {
            // Repeated writes of the same query are ignored. Otherwise a non-empty query turns
            // CanUpdateList off and an empty or null query turns it back on before the filtered
            // list is re-read.
            if (_searchQuery == value)
               return;
            CanUpdateList = string.IsNullOrEmpty(value);
            _searchQuery = value;
            OnPropertyChanged("SearchQuery");
            OnPropertyChanged("CanUpdateList");
            OnPropertyChanged("PromptItems");
         }
      }

      public ModelPrompt SelectedPrompt
      {
         get => _selectedPrompt;
         set
         {
            // Follows the same flag rule as SelectedConnection: the old prompt is unflagged when
            // the selection changes, and the new one is flagged.
            if (_selectedPrompt != null && value != _selectedPrompt)
            {
               _selectedPrompt.Selected = false;
            }
            _selectedPrompt = value;
            if (_selectedPrompt != null)
            {
               _selectedPrompt.Selected = true;
            }
            OnPropertyChanged("SelectedPrompt");
            OnPropertyChanged("IsPromptsSelected");
            OnPropertyChanged("IsPromptSelected");
            OnPropertyChanged("PromptsCount");
         }
      }

      public int TranslationMatchValue
      {
         get => _translationMatchValue;
         set
         {
            _translationMatchValue = value;
            OnPropertyChanged("TranslationMatchValue");
         }
      }

      public string WindowTitle
      {
         get => _windowTitle;
         set
         {
            _windowTitle = value;
            OnPropertyChanged("WindowTitle");
         }
      }

      public bool AutoTranslate
      {
         get => _autoTranslate;
         set
         {
            _autoTranslate = value;
            OnPropertyChanged("AutoTranslate");
         }
      }

      public bool IncludeTranslation
      {
         get => _includeTranslation;
         set
         {
            _includeTranslation = value;
            OnPropertyChanged("IncludeTranslation");
         }
      }

      public bool IgnoreTranslated
      {
         get => _ignoreTranslated;
         set
         {
            _ignoreTranslated = value;
            OnPropertyChanged("IgnoreTranslated");
         }
      }

      public bool UseTerminologyProvider
      {
         get => _useTerminologyProvider;
         set
         {
            _useTerminologyProvider = value;
            OnPropertyChanged("UseTerminologyProvider");
         }
      }

      public bool IncludeTags
      {
         get => _includeTags;
         set
         {
            _includeTags = value;
            OnPropertyChanged("IncludeTags");
         }
      }

      public bool UseCachedResults
      {
         get => _useCachedResults;
         set
         {
            _useCachedResults = value;
            OnPropertyChanged("UseCachedResults");
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Starts the sign-up page through Process.Start; the command parameter is not used.
      /// </summary>
      private void OpenAISignup(object parameter)
      {
         Process.Start("https://platform.openai.com/signup");
      }

      /// <summary>
      /// Adds a new prompt item.
      /// </summary>
      /// <param name="paramter"></param>
      private void AddPromptItem(object paramter)
      {
         // The dialog fills in the entry, and the new prompt is appended only if the user
         // confirms. The grid work below then selects whatever row is last.
         OpenAppendPromptItem(new ModelPrompt { Id = Guid.NewGuid().ToString() }, false);
         // Focus and select the last row added from the data-grid
         if (paramter is DataGrid dataGrid)
         {
            dataGrid.ForceCursor = true;
            Keyboard.Focus(dataGrid);
            var lastRowIndex = dataGrid.Items.Count - 1;
            // Forces layout so the row container for the new index exists before
            // ContainerFromIndex is asked for it; without it the lookup can return null and the
            // row would not get focus.
            dataGrid.UpdateLayout();
            // An empty grid gives -1, and selection is skipped.
            if (lastRowIndex > -1)
            {
               dataGrid.SelectedIndex = lastRowIndex;
               dataGrid.ScrollIntoView(dataGrid.Items[lastRowIndex]);
               if (dataGrid.ItemContainerGenerator.ContainerFromIndex(lastRowIndex) is DataGridRow row)
               {
                  row.IsSelected = true;
                  row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
               }
            }
         }
      }

      /// <summary>
      /// Edits the seletected prompt item.
      /// </summary>
      /// <param name="parameter"></param>
      private void EditPromptItem(object parameter)
      {
         if (SelectedPrompt != null)
         {
            // Passes the selected object itself, and OpenAppendPromptItem finds the stored entry
            // by that prompt's Name. The grid's selected index is then restored after the
            // collection has been replaced.
            OpenAppendPromptItem(SelectedPrompt, true);
            if (parameter is DataGrid dataGrid)
            {
               var currentIndex = dataGrid.SelectedIndex;
               dataGrid.ForceCursor = true;
               Keyboard.Focus(dataGrid);
               dataGrid.UpdateLayout();
               if (currentIndex > -1)
               {
                  dataGrid.SelectedIndex = currentIndex;
                  dataGrid.ScrollIntoView(dataGrid.Items[currentIndex]);
                  if (dataGrid.ItemContainerGenerator.ContainerFromIndex(currentIndex) is DataGridRow row)
                  {
                     row.IsSelected = true;
                     row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                  }
               }
            }
         }
      }

      /// <summary>
      /// Removes the seletected prompt item.
      /// </summary>
      /// <param name="paramter"></param>
      private void RemovePromptItem(object paramter)
      {
         // Does nothing unless the grid is passed. It also expects SelectedPromptItems to have
         // been set by the view, because the selection is read from that list.
         if (!(paramter is DataGrid dataGrid))
            return;
         var currentIndex = dataGrid.SelectedIndex;
         // Selected rows are matched back to stored prompts by Name, and for each name the first
         // stored prompt with that name is removed. Its Id is recorded for removal on save.
         var selectedItems = _selectedPromptItems.Cast<ModelPrompt>().ToList().Select(a => a.Name);
         foreach (var id in selectedItems)
         {
            var prompt = _promptItems.FirstOrDefault(a => a.Name == id);
            if (prompt != null)
            {
               prompt.PropertyChanged -= PromptOnPropertyChanged;
               _removedPrompts.Add(prompt.Id);
               _promptItems.Remove(prompt);
            }
         }
         // Renumbers the remaining prompts to 0..n-1, closing the gaps left by removed entries.
         UpdatePromptOrder(_promptItems);
         OnPropertyChanged("PromptItems");
         OnPropertyChanged("PromptsCount");

         // Focus and select the nearest remaining row in the data-grid
         dataGrid.ForceCursor = true;
         Keyboard.Focus(dataGrid);
         dataGrid.UpdateLayout();
         if (dataGrid.Items.Count > 0)
         {
            // Pulls the old index back inside the shrunken list. For example, index 4 with 3 rows
            // left becomes 2. Index 0 stays 0, and -1 becomes 0 when nothing was selected.
            if (currentIndex > 0)
            {
               // Steps the index down until it points inside the list.
               while (currentIndex > -1 && currentIndex > dataGrid.Items.Count - 1)
               {
                  currentIndex--;
               }
            }
            currentIndex = Math.Max(currentIndex, 0);
            dataGrid.SelectedIndex = currentIndex;
            dataGrid.ScrollIntoView(dataGrid.Items[currentIndex]);
            if (dataGrid.ItemContainerGenerator.ContainerFromIndex(currentIndex) is DataGridRow row)
            {
               row.IsSelected = true;
               row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
         }
      }

      /// <summary>
      /// Moves the selected prompt item up one row.
      /// </summary>
      /// <param name="paramter"></param>
      private void MovePromptItemUp(object paramter)
      {
         var selectedItem = SelectedPrompt;
         // The index comes from the filtered view but is applied to the stored list. The two match
         // only because CanMoveItem disables this command while a search is active.
         var index = PromptItems.IndexOf(SelectedPrompt);
         // Index 0 is already at the top, and -1 means no prompt is selected; both leave the list
         // unchanged.
         if (index > 0)
         {
            // Swaps the two Order values. For example, with the selection at index 3, the previous
            // row gets Order 3, the selection gets Order 2, and the stored list moves row 3 to row
            // 2. The grid then selects row 2.
            var previousItem = PromptItems[index - 1];
            // Switch the order
            previousItem.Order = index;
            selectedItem.Order = index - 1;
            // Update list
            _promptItems.Move(index, index - 1);
            OnPropertyChanged("PromptItems");
            if (paramter is SortAwareDataGrid dataGrid)
            {
               dataGrid.Focus();
               dataGrid.ForceCursor = true;
               dataGrid.UpdateLayout();
               // The new Order equals the new row index, so it is used to select, scroll to and
               // focus the moved row.
               dataGrid.SelectedIndex = selectedItem.Order;
               dataGrid.ScrollIntoView(dataGrid.Items[selectedItem.Order]);
               dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
               if (dataGrid.ItemContainerGenerator.ContainerFromIndex(selectedItem.Order) is DataGridRow row)
               {
                  row.IsSelected = true;
                  dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[dataGrid.SelectedIndex], dataGrid.Columns[0]);
                  row.Focus();
                  row.ForceCursor = true;
                  Keyboard.Focus(row);
               }
            }
         }
      }

      /// <summary>
      /// Moves the selected prompt item down one row.
      /// </summary>
      /// <param name="paramter"></param>
      private void MovePromptItemDown(object paramter)
      {
         var selectedItem = SelectedPrompt;
         var index = PromptItems.IndexOf(SelectedPrompt);
         // Only moves when a prompt is selected and it is not the last row. For example, index 1
         // of 4 swaps Orders with row 2 and becomes row 2.
         if (index > -1 && index < PromptItems.Count - 1)
         {
            var nextItem = PromptItems[index + 1];
            // Switch the order
            nextItem.Order = index;
            selectedItem.Order = index + 1;
            // Update list
            _promptItems.Move(index, index + 1);
            OnPropertyChanged("PromptItems");
            if (paramter is SortAwareDataGrid dataGrid)
            {
               dataGrid.Focus();
               dataGrid.ForceCursor = true;
               dataGrid.UpdateLayout();
               // As in the upward move, the new Order doubles as the grid row index for
               // reselecting and focusing.
               dataGrid.SelectedIndex = selectedItem.Order;
               dataGrid.ScrollIntoView(dataGrid.Items[selectedItem.Order]);
               dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
               if (dataGrid.ItemContainerGenerator.ContainerFromIndex(selectedItem.Order) is DataGridRow row)
               {
                  row.IsSelected = true;
                  dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[dataGrid.SelectedIndex], dataGrid.Columns[0]);
                  row.Focus();
                  row.ForceCursor = true;
                  Keyboard.Focus(row);
               }
            }
         }
      }

      /// <summary>
      /// Edits the seletected prompt item.
      /// </summary>
      /// <param name="parameter"></param>
      private void MouseDoubleClickPrompt(object parameter)
      {
         // Double-clicking with no selected prompt does nothing.
         if (SelectedPrompt != null)
         {
            OpenAppendPromptItem(SelectedPrompt, true);
         }
      }

      private void OpenAppendPromptItem(ModelPrompt prompt, bool isEditMode)
      {
         // The dialog receives a copy of every stored prompt, including those hidden by a search,
         // along with the prompt to fill in.
         var viewModel = new AppendPromptViewModel(prompt, _promptItems.ToList(), true, isEditMode);
         var promptDialog = new AppendPromptWindow(viewModel);
         var dialogResult = promptDialog.ShowDialog();
         // A closed or cancelled dialog returns false or null, and the lists are left untouched.
         if (dialogResult.HasValue && dialogResult.Value)
         {
            // Save the modal values to the actual list.
            if (isEditMode)
            {
               // Edit mode finds the stored entry by the prompt's Name as it was before the
               // dialog, then copies the edited fields onto that same object, so its Id and Order
               // stay the same.
               var setting = _promptItems.FirstOrDefault(a => a.Name == prompt.Name);
               if (setting != null)
               {
                  setting.Name = viewModel.Name;
                  setting.Text = viewModel.Text;
                  setting.SystemText = viewModel.SystemText;
                  setting.IncludeComment = viewModel.IncludeComment;
                  setting.CommentPrompt = viewModel.CommentPrompt;
               }
            }
            else
            {
               // New prompts get Order equal to the current count, which places them after every
               // existing prompt, and a fresh Id.
               _promptItems.Add(new ModelPrompt
                  {
                     Order = _promptItems.Count,
                     Id = Guid.NewGuid().ToString(),
                     SystemText = viewModel.SystemText,
                     Name = viewModel.Name,
                     Text = viewModel.Text,
                     IncludeComment = viewModel.IncludeComment,
                     CommentPrompt = viewModel.CommentPrompt
                  }
               );
            }
            UpdatePromptOrder(_promptItems);
            // Replaces the collection so the view re-reads it. The stored list is copied, so
            // prompts hidden by an active search are kept in the new list.
            PromptItems = new ObservableCollection<ModelPrompt>(_promptItems);
            OnPropertyChanged("SelectedPrompt");
            OnPropertyChanged("PromptsCount");
         }
      }

      /// <summary>
      /// Brings the stored order in line with the grid's sorted view before saving. While filtered
      /// it only clears the search and returns, so the save that calls it keeps the existing order.
      /// </summary>
      private void UpdatePromptOrder()
      {
         if (!CanUpdateList)
         {
            // We are in a filtered state, so we don't want to lose the ordering
            CanUpdateList = true;
            SearchQuery = string.Empty;
            return;
         }

         if (SortedPromptItems == null)
            return;
         // Get the current selected prompt
         var items = SortedPromptItems.OfType<ModelPrompt>().ToList();
         // Remembers the selected Id so the selection can be restored after the list is cleared
         // and refilled.
         var gridSelectedPromptId = SelectedPrompt?.Id;
         // Reorder items
         PromptItems.Clear();
         // Assigns Order values 0..n-1 in the grid's display order. The selected prompt is picked
         // again when its Id comes up.
         for (int i = 0, j = items.Count; i < j; i++)
         {
            var item = items[i];
            item.Order = i;
            PromptItems.Add(item);
            if (item.Id == gridSelectedPromptId)
            {
               SelectedPrompt = item;
            }
         }
         // Falls back to the first prompt if the previous selection was not in the sorted items,
         // or to null if the list is empty.
         if (SelectedPrompt == null)
         {
            SelectedPrompt = PromptItems.FirstOrDefault();
         }
      }

      /// <summary>
      /// Makes Order values unique and contiguous from 0, in the existing order. For example,
      /// Orders 0, 2, 2, 5 become 0, 2, 1, 5 after the first pass (the duplicate takes the lowest
      /// unused number), then 0, 2, 1, 3 after the second pass renumbers by sorted order. An empty
      /// collection is left as is.
      /// </summary>
      private static void UpdatePromptOrder(IReadOnlyCollection<ModelPrompt> prompts)
      {
         // Note: this order 'should' already be in the correct order. This is just a catch all.
         var counter = new List<int>();
         // OrderBy reads the whole source before yielding, so changing Order inside the loop does
         // not change which prompts this pass visits.
         foreach (var prompt in prompts.OrderBy(a => a.Order))
         {
            if (!counter.Contains(prompt.Order))
            {
               counter.Add(prompt.Order);
            }
            else
            {
               var number = 0;
               while (counter.Contains(number))
               {
                  number++;
               }
               prompt.Order = number;
               counter.Add(number);
            }
         }
         var i = 0; // fix any potential issues.
         // Second pass: sorts again by the repaired values and renumbers in sequence, which
         // removes gaps such as a jump from 2 to 5.
         foreach (var prompt in prompts.OrderBy(a => a.Order))
         {
            prompt.Order = i;
            i++;
         }
      }

      /// <summary>
      /// Adds a new model item.
      /// </summary>
      /// <param name="parameter"></param>
      private void AddModelItem(object parameter)
      {
         // The dialog starts from a blank connection with a fresh Id; when confirmed, the add
         // branch below builds the stored entry.
         OpenAppendModelItem(new ModelConnection { Id = Guid.NewGuid().ToString() }, false);
      }

      /// <summary>
      /// Edits the seletected model item.
      /// </summary>
      /// <param name="parameter"></param>
      private void EditModelItem(object parameter)
      {
         if (SelectedConnection != null)
         {
            OpenAppendModelItem(SelectedConnection, true);
         }
      }

      /// <summary>
      /// Removes the seletected model item.
      /// </summary>
      /// <param name="paramter"></param>
      private void RemoveModelItem(object paramter)
      {
         // Records the Id for removal on save and then selects the first remaining connection, or
         // null when none is left, which blocks saving until a connection is added or chosen.
         if (SelectedConnection != null)
         {
            _removedConnections.Add(SelectedConnection.Id);
            Connections.Remove(SelectedConnection);
            SelectedConnection = Connections.FirstOrDefault();
         }
         OnPropertyChanged("PromptItems");
         OnPropertyChanged("ConnectionsCount");
      }

      private void OpenAppendModelItem(ModelConnection model, bool isEditMode)
      {
         var appendWindow = new AppendModelWindow();
         // The dialog's view model receives the working collection of connections as well as the
         // entry being added or edited.
         var viewModel = new AppendModelViewModel(appendWindow, model, _connections, isEditMode);
         appendWindow.DataContext = viewModel;
         var dialogResult = appendWindow.ShowDialog();
         if (dialogResult.HasValue && dialogResult.Value)
         {
            // Save the modal values to the actual list.
            if (isEditMode)
            {
               // Like prompts, an edited connection is found by its Name before the edit and
               // updated in place, so its Id is kept.
               var setting = _connections.FirstOrDefault(a => a.Name == model.Name);
               if (setting != null)
               {
                  setting.Name = viewModel.Name;
                  setting.Endpoint = viewModel.Endpoint;
                  setting.Model = viewModel.Model;
                  setting.ApiKey = viewModel.ApiKey;
                  setting.Provider = viewModel.Provider;
                  setting.ModelType = viewModel.ModelType;
                  // Temperature is stored as a whole number 100 times the dialog value, rounded
                  // half away from zero. For example, 0.125 becomes 12.5 and then 13.
                  // IsValidConfiguration divides by 100 again for the live test.
                  setting.Temperature = (float)Math.Round(viewModel.Temperature * 100, 0, MidpointRounding.AwayFromZero);
                  setting.ReasoningEffort = viewModel.ReasoningEffort;
                  setting.VerbosityLevel = viewModel.VerbosityLevel;
               }
            }
            else
            {
               var setting = new ModelConnection
               {
                  Id = Guid.NewGuid().ToString(),
                  Name = viewModel.Name,
                  Endpoint = viewModel.Endpoint,
                  Model = viewModel.Model,
                  ApiKey = viewModel.ApiKey,
                  Provider = viewModel.Provider,
                  ModelType = viewModel.ModelType,
                  Temperature = (float)Math.Round(viewModel.Temperature * 100, 0, MidpointRounding.AwayFromZero),
                  ReasoningEffort = viewModel.ReasoningEffort,
                  VerbosityLevel = viewModel.VerbosityLevel
               };
               _connections.Add(setting);
            }

            // The setter assigns the new collection to _connections, so later lookups read the
            // refreshed list.
            Connections = new ObservableCollection<ModelConnection>(_connections);
            // Clearing first makes the setter drop the Selected flag on the previous entry; the
            // entry is then chosen again by its new name from the dialog.
            SelectedConnection = null;
            SelectedConnection = Connections.FirstOrDefault(a => a.Name == viewModel.Name);
            OnPropertyChanged("Connections");
            OnPropertyChanged("SelectedConnection");
            OnPropertyChanged("ConnectionsCount");
         }
      }
      public IEnumerable SortedPromptItems
      {
         get => _sortedPromptItems;
         set
         {
            _sortedPromptItems = value;
            OnPropertyChanged("SortedPromptItems");
         }
      }

      private async void ClearCacheItems(object paramter)
      {
         // Only raises the ClearCache flag and tells the user; nothing is cleared in this method.
         ClearCache = true;
         MessageBox.Show(
            PluginResources.MessageBox_InProcess_chage_will_be_reset,
            PluginResources.Plugin_Name,
            MessageBoxButton.OK,
            MessageBoxImage.Information
         );
      }
      /// <summary>
      /// Runs its checks in order and stops at the first failure, leaving settings unchanged: a
      /// selected connection, a non-empty API key, then a successful live test of that connection.
      /// </summary>
      private async Task SaveChanges(object parameter)
      {
         // Validate the connection details
         if (SelectedConnection == null)
         {
            MessageBox.Show(
               "The selected connection cannot be null!",
               PluginResources.OpenAProvider_Name,
               MessageBoxButton.OK,
               MessageBoxImage.Information
            );
            return;
         }
         if (string.IsNullOrEmpty(SelectedConnection?.ApiKey))
         {
            MessageBox.Show(
               "API key cannot be null!",
               PluginResources.OpenAProvider_Name,
               MessageBoxButton.OK,
               MessageBoxImage.Information
            );
            return;
         }
         var validConnection = await IsValidConfiguration();
         if (!validConnection)
         {
            return;
         }

         // Compare the original details to register changes made for specific values
         UpdatedIncludeTags = !string.Equals(_settings.IncludeTags.ToString(), IncludeTags.ToString(), StringComparison.InvariantCultureIgnoreCase);
         UpdatedUseTerminologyProvider = !string.Equals(_settings.UseTerminologyProvider.ToString(), UseTerminologyProvider.ToString(), StringComparison.InvariantCultureIgnoreCase);
         UpdatedUseCachedResults = !string.Equals(_settings.UseCachedResults.ToString(), UseCachedResults.ToString(), StringComparison.InvariantCultureIgnoreCase);
         // Ids are compared ignoring case; a null initial Id always counts as a change here.
         UpdatedSelectedConnection = !string.Equals(_selectedConnectionOnInit, SelectedConnection.Id, StringComparison.InvariantCultureIgnoreCase);

         // Save the changes to the configure object
         _configurationManager.RemovedPrompts = _removedPrompts;
         _configurationManager.RemovedConnections = _removedConnections;
         _configuration.Connections = Connections.ToList();

         // Ensure the prompts are in order
         UpdatePromptOrder();
         _settings.Prompts = PromptItems.ToList();
         _settings.AutoTranslate = AutoTranslate;
         _settings.UseTerminologyProvider = UseTerminologyProvider;
         _settings.IncludeTags = IncludeTags;
         _settings.IncludeTranslation = IncludeTranslation;
         _settings.IgnoreTranslated = IgnoreTranslated;
         _settings.UseCachedResults = UseCachedResults;
         _settings.TranslationMatchValue = TranslationMatchValue;

         // Save the configuration
         if (!_window.IsActive)
         {
            return;
         }
         _configurationManager.Save();
         // Setting DialogResult reports success to whoever opened the window with ShowDialog.
         _window.DialogResult = true;
         _window?.Close();
      }

      /// <summary>
      /// Tests a throwaway copy of the selected connection with a fresh Id, so the stored entry is
      /// not changed by the test. Returns true only when the provider reports success. Failures and
      /// exceptions are shown to the user and return false.
      /// </summary>
      private async Task<bool> IsValidConfiguration()
      {
         try
         {
            // Shows the wait cursor during the network call. The finally block resets it even if
            // the test throws.
            Mouse.OverrideCursor = Cursors.Wait;

            var connection = new ModelConnection
            {
               Id = Guid.NewGuid().ToString(),
               ApiKey = SelectedConnection.ApiKey,
               Endpoint = SelectedConnection.Endpoint,
               Model = SelectedConnection.Model,
               ModelType = SelectedConnection.ModelType,
               Name = SelectedConnection.Name,
               Provider = SelectedConnection.Provider,
               Selected = true,
               Temperature = Convert.ToSingle(SelectedConnection.Temperature) / 100
            };

            var aiProvider = new AIProvider(connection);
            var result = await aiProvider.TestConfiguration();

            Mouse.OverrideCursor = null;
            if (!result.Successful)
            {
               MessageBox.Show(
                  result.Successful ? "Connection Successful" : $"Connection Failed\n\nCode: {result.Error.Code}\nMessage: {result.Error.Message}",
                  "Test Model Connection",
                  MessageBoxButton.OK,
                  result.Successful ? MessageBoxImage.Information : MessageBoxImage.Warning
               );
            }

            return result.Successful;
         }
         catch (Exception ex)
         {
            // Any exception from building or testing the connection is shown with its message, and
            // the method then falls through to return false.
            MessageBox.Show(
               ex.Message,
               "Test Model Connection",
               MessageBoxButton.OK,
               MessageBoxImage.Stop
            );
         }
         finally
         {
            Mouse.OverrideCursor = null;
         }
         return false;
      }

      #endregion
      #region Sorting/Moving

      /// <summary>
      /// Enables the MoveUp and MoveDown buttons only while the list is not filtered.
      /// </summary>
      /// <param name="sender"></param>
      /// <returns></returns>
      private bool CanMoveItem(object sender)
      {
         // Let's disable the move buttons if we are in a filtered state.
         return CanUpdateList;
      }

      private void PromptOnPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
      }

      public void Dispose()
      {
      }

      #endregion
   }
}
