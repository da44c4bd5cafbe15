/*
 * Backs the provider settings dialog. It loads the saved connections, prompts and current provider
 * options into bindable properties. The user adds, edits and removes connections and prompts
 * through modal dialogs, and the selection setters drop an empty head item from each list and
 * refresh command availability and IsValid. Removed items are tracked by Id in local lists, which
 * go to the configuration manager only on save. Saving checks the selection, tests the connection
 * with a live request, copies the values into the provider options, reads the project's default
 * termbase, persists through the configuration manager and closes the window with a true result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Commands;
using OpenAI.Provider.Extensions;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Model;
using OpenAI.Provider.TranslationProvider.View;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using NLog;
using Drarovex.Terminology.API;
using Drarovex.Terminology.API.Extensions;

namespace OpenAI.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// Option values live in this object's own fields and reach the provider options only when
    /// SaveChanges runs.
    /// </summary>
    public class SettingsViewModel : BaseModel, IDisposable
    {
        #region Fields

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly Window _window;
        /// <summary>
        /// Not readonly because the constructor and SaveChanges replace a null instance with a new
        /// one; when the caller passed an instance, SaveChanges writes into that same object.
        /// </summary>
        private ProviderOptions _providerOptions;
        private readonly AIProviderSettings _settingsProvider;
        private readonly AIConfiguration _configuration;
        private readonly TerminologyProvider _terminologyProvider;
        private readonly IConfigurationManager _configurationManager;
        private string _windowTitle;
        private ObservableCollection<ModelPrompt> _promptItems;
        private ModelPrompt _selectedPrompt;
        private bool _useTerminologyProvider;
        private bool _useCachedResults;
        private bool _includeTags;
        private int _translationMatchValue;
        private bool _includeTranslation;
        private bool _ignoreTranslated;

        private int _termbaseMinimumMatchValue;

        private int _termbaseMaxResultCount;

        /// <summary>
        /// Ids of prompts and connections removed so far, seeded from the configuration manager's
        /// lists and handed back to it only in SaveChanges.
        /// </summary>
        private List<string> _removedPrompts;
        private List<string> _removedConnections;

        /// <summary>
        /// Public backing field; OpenAppendModelItem reads and adds to it directly, bypassing the
        /// Connections setter until it reassigns Connections.
        /// </summary>
        public ObservableCollection<ModelConnection> _connections;
        public ModelConnection _selectedConnection;
        private ICommand _addPromptItemCommand;
        private ICommand _editPromptItemCommand;
        private ICommand _removePromptItemCommand;
        private ICommand _openAISignupCommand;
        private ICommand _saveCommand;
        private ICommand _addModelItemCommand;
        private ICommand _editModelItemCommand;
        private ICommand _removeModelItemCommand;
        private ICommand _clearCacheCommand;
        /// <summary>
        /// Filled in SaveChanges from the projects controller and may stay null when no controller
        /// or project is available.
        /// </summary>
        private FileBasedProject _project;

        #endregion Fields



        #region Constructors

        /// <summary>
        /// providerOptions may be null; every option then falls back to the defaults below, and a
        /// new ProviderOptions is created afterwards.
        /// </summary>
        public SettingsViewModel(Window window, ProviderOptions providerOptions, IConfigurationManager configurationManager, TerminologyProvider terminologyProvider)
        {
            _window = window;
            WindowTitle = PluginResources.WindowTitle_Settings;
            _providerOptions = providerOptions;
            _terminologyProvider = terminologyProvider;
            _configurationManager = configurationManager;
            _configuration = _configurationManager.Configuration;
            _settingsProvider = _configurationManager.AIProviderSettings;
            ClearCache = false;

            // Copies, so removals made in this dialog do not touch the configuration manager's
            // lists unless the user saves.
            _removedConnections = new List<string>(_configurationManager.RemovedConnections);
            _removedPrompts = new List<string>(_configurationManager.RemovedPrompts);

#nullable enable
            Connections = new ObservableCollection<ModelConnection>(_configuration.Connections);

            // Fallback chain: the connection whose Name matches the options' connection, else one
            // flagged Selected, else the first; null when the list is empty.
            ModelConnection? modelConnection = Connections.FirstOrDefault(a => a.Name == providerOptions?.Connection?.Name);
            modelConnection ??= Connections?.FirstOrDefault(a => a.Selected);
            modelConnection ??= Connections?.FirstOrDefault();
            SelectedConnection = modelConnection;


            // When the options' connection Id is listed as removed, a new blank connection is put
            // at index 0 and selected so the removed one is not shown as chosen; the setter then
            // runs UpdateConnectionsList on the list.
            if (providerOptions != null && configurationManager.RemovedConnections.Any(rc => rc == _providerOptions?.Connection?.Id))
            {
                Connections!.Insert(0, new ModelConnection());
                SelectedConnection = Connections!.FirstOrDefault();
            }
            else if (providerOptions != null && configurationManager.GetConnection(_providerOptions?.Connection?.Id) == null)
            {
                Connections!.Add(_providerOptions!.Connection!);
                SelectedConnection = _providerOptions!.Connection;
            }


            // Prompts follow the same steps as connections: match by name, then by Selected, then
            // the first, and handle removed or unknown Ids the same way.
            PromptItems = new ObservableCollection<ModelPrompt>(_settingsProvider.Prompts ?? new List<ModelPrompt>());
            ModelPrompt? prompt = PromptItems.FirstOrDefault(a => a.Name == providerOptions?.Prompt?.Name);
            prompt ??= PromptItems?.FirstOrDefault(a => a.Selected);
            prompt ??= PromptItems?.FirstOrDefault();
            SelectedPrompt = prompt;

            if (providerOptions != null && configurationManager.RemovedPrompts.Any(rp => rp == _providerOptions?.Prompt?.Id))
            {
                var p = new ModelPrompt();
                PromptItems!.Insert(0, p);
                SelectedPrompt = PromptItems!.FirstOrDefault();
            }
            else if (providerOptions != null && configurationManager.GetPrompt(_providerOptions?.Prompt?.Id) == null)
            {
                PromptItems!.Add(_providerOptions!.Prompt!);
                SelectedPrompt = _providerOptions!.Prompt;
            }

#nullable restore

            // Defaults when no options exist: at most 10 termbase results, a minimum term match of
            // 70, translation match 0, cached results, tags and ignore-translated on, terminology
            // and include-translation off.
            TermbaseMaxResultCount = providerOptions?.TermbaseMaxResultCount ?? 10;
            TermbaseMinimumMatchValue = providerOptions?.TermbaseMinimumMatchValue ?? 70;
            TranslationMatchValue = providerOptions?.TranslationMatchValue ?? 0;
            UseTerminologyProvider = _providerOptions?.UseTerminologyProvider ?? false;
            UseCachedResults = _providerOptions?.UseCachedResults ?? true;
            IncludeTags = _providerOptions?.IncludeTags ?? true;
            IncludeTranslation = _providerOptions?.IncludeTranslation ?? false;
            IgnoreTranslated = _providerOptions?.IgnoreTranslated ?? true;

            // Created only after the defaults are read, so the null checks above still see the
            // missing options.
            if (_providerOptions == null)
            {
                _providerOptions = new ProviderOptions();
            }


            // A final pass drops any empty head item from both lists, then IsValid is raised for
            // the initial binding.
            UpdateConnectionsList();
            UpdatePromptList();
            OnPropertyChanged(nameof(IsValid));
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each command is created on first access and cached. The edit and remove commands take a
        /// CanEdit predicate. The selection setters refresh those commands through the cached
        /// fields, so they do nothing until the command has been created.
        /// </summary>
        public ICommand OpenAISignupCommand => _openAISignupCommand ??= new CommandHandler(OpenAISignup);
        public ICommand AddPromptItemCommand => _addPromptItemCommand ??= new CommandHandler(AddPromptItem);
        public ICommand EditPromptItemCommand => _editPromptItemCommand ??= new CommandHandler(EditPromptItem, CanEditPrompt);

        public ICommand RemovePromptItemCommand => _removePromptItemCommand ??= new CommandHandler(RemovePromptItem, CanEditPrompt);
        public ICommand AddModelItemCommand => _addModelItemCommand ??= new CommandHandler(AddModelItem);
        public ICommand EditModelItemCommand => _editModelItemCommand ??= new CommandHandler(EditModelItem, CanEditModel);

        public ICommand RemoveModelItemCommand => _removeModelItemCommand ??= new CommandHandler(RemoveModelItem, CanEditModel);

        /// <summary>
        /// Uses the async handler because SaveChanges awaits the live connection test.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ??= new AsyncCommandHandler(SaveChanges);
        public ICommand ClearCacheCommand => _clearCacheCommand ??= new CommandHandler(ClearCacheItems);

        /// <summary>
        /// Set to true only by ClearCacheItems; it is exposed so the code that opened the dialog
        /// can read it.
        /// </summary>
        public bool ClearCache { get; private set; }

        public bool IncludeTranslation
        {
            get => _includeTranslation;
            set
            {
                _includeTranslation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the collection also raises ConnectionsCount, IsValid and IsConnectionSelected,
        /// which depend on it.
        /// </summary>
        public ObservableCollection<ModelConnection> Connections
        {
            get => _connections;
            set
            {
                _connections = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(ConnectionsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsConnectionSelected));
            }
        }

        /// <summary>
        /// Order in the setter: store the value, drop an empty head connection, re-query the edit
        /// and remove commands, then notify the dependent properties.
        /// </summary>
        public ModelConnection SelectedConnection
        {
            get => _selectedConnection;
            set
            {
                _selectedConnection = value;
                UpdateConnectionsList();

                (_editModelItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_removeModelItemCommand as CommandHandler)?.RaiseCanExecuteChanged();

                OnPropertyChanged();
                OnPropertyChanged(nameof(ConnectionsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsConnectionSelected));
            }
        }

        public int PromptsCount => PromptItems?.Count ?? 0;
        public bool IsConnectionSelected => SelectedConnection is not null;

        public int ConnectionsCount => Connections?.Count ?? 0;

        public ObservableCollection<ModelPrompt> PromptItems
        {
            get => _promptItems;
            set
            {
                _promptItems = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(PromptsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsPromptSelected));
            }
        }

        /// <summary>
        /// Mirrors SelectedConnection, but it refreshes the prompt commands before it cleans the
        /// prompt list.
        /// </summary>
        public ModelPrompt SelectedPrompt
        {
            get => _selectedPrompt;
            set
            {
                _selectedPrompt = value;

                (_editPromptItemCommand as CommandHandler)?.RaiseCanExecuteChanged();
                (_removePromptItemCommand as CommandHandler)?.RaiseCanExecuteChanged();

                UpdatePromptList();
                OnPropertyChanged();
                OnPropertyChanged(nameof(PromptsCount));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(IsPromptSelected));
            }
        }
        public bool IsPromptSelected => SelectedPrompt is not null;
        public int TermbaseMinimumMatchValue
        {
            get => _termbaseMinimumMatchValue;
            set
            {
                _termbaseMinimumMatchValue = value;
                OnPropertyChanged();
            }
        }

        public int TermbaseMaxResultCount
        {
            get => _termbaseMaxResultCount;
            set
            {
                _termbaseMaxResultCount = value;
                OnPropertyChanged();
            }
        }

        public int TranslationMatchValue
        {
            get => _translationMatchValue;
            set
            {
                _translationMatchValue = value;
                OnPropertyChanged();
            }
        }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged();
            }
        }

        public bool UseTerminologyProvider
        {
            get => _useTerminologyProvider;
            set
            {
                _useTerminologyProvider = value;
                OnPropertyChanged();
            }
        }

        public bool IgnoreTranslated
        {
            get => _ignoreTranslated;
            set
            {
                _ignoreTranslated = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// TermbaseSearchDepth and TermbaseUri are set only in SaveChanges, from the
        /// default-termbase lookup.
        /// </summary>
        public int TermbaseSearchDepth { get; private set; }

        public string TermbaseUri { get; private set; }

        public bool UseCachedResults
        {
            get => _useCachedResults;
            set
            {
                _useCachedResults = value;
                OnPropertyChanged();
            }
        }

        public bool IncludeTags
        {
            get => _includeTags;
            set
            {
                _includeTags = value;
                OnPropertyChanged();
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Opens the provider's sign-up page through the shell; the parameter is not used.
        /// </summary>
        private void OpenAISignup(object parameter)
        {
            Process.Start("https://platform.openai.com/signup");
        }

        /// <summary>
        /// This prompt only seeds the dialog. In add mode OpenAppendPromptItem builds and appends
        /// its own new ModelPrompt with a fresh Id.
        /// </summary>
        private void AddPromptItem(object paramter)
        {
            var prompt = new ModelPrompt
            {
                Id = Guid.NewGuid().ToString(),
            };
            OpenAppendPromptItem(prompt, false);

            // When the command parameter is the prompts DataGrid, focus moves to its last row,
            // where the new prompt lands.
            if (paramter is DataGrid dataGrid)
            {
                dataGrid.ForceCursor = true;
                _ = Keyboard.Focus(dataGrid);

                // index is -1 for an empty grid, for example when the first add was cancelled, and
                // then the selection code is skipped.
                var index = dataGrid.Items.Count - 1;
                // UpdateLayout runs before the container lookup so the row for the new item
                // exists. The pattern match covers a row that is still not realized.
                dataGrid.UpdateLayout();
                if (index > -1)
                {
                    dataGrid.SelectedIndex = index;
                    dataGrid.ScrollIntoView(dataGrid.Items[index]);
                    if (dataGrid.ItemContainerGenerator.ContainerFromIndex(index) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        _ = row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }

            // When the selection is an empty placeholder, it moves to the last prompt, which after
            // a confirmed add is the new one.
            if (SelectedPrompt.IsEmpty())
                SelectedPrompt = PromptItems.LastOrDefault();

        }

        /// <summary>
        /// Re-applies the grid's SelectedIndex after the dialog closes, scrolls to that row and
        /// focuses it, because PromptItems was rebound to a new collection.
        /// </summary>
        private void EditPromptItem(object paramter)
        {
            if (SelectedPrompt is not null)
            {
                OpenAppendPromptItem(SelectedPrompt, true);

                if (paramter is DataGrid dataGrid)
                {
                    var selectedIndex = dataGrid.SelectedIndex;
                    dataGrid.ForceCursor = true;
                    _ = Keyboard.Focus(dataGrid);
                    dataGrid.UpdateLayout();
                    if (selectedIndex > -1)
                    {
                        dataGrid.SelectedIndex = selectedIndex;
                        dataGrid.ScrollIntoView(dataGrid.Items[selectedIndex]);
                        if (dataGrid.ItemContainerGenerator.ContainerFromIndex(selectedIndex) is DataGridRow row)
                        {
                            row.IsSelected = true;
                            _ = row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A blank placeholder connection counts as no selection, so Edit and Remove stay disabled
        /// for it.
        /// </summary>
        private bool CanEditModel(object a)
        {
            return SelectedConnection is not null && !SelectedConnection.IsEmpty();
        }

        /// <summary>
        /// Same rule for prompts: a null or empty SelectedPrompt disables Edit and Remove.
        /// </summary>
        private bool CanEditPrompt(object a)
        {
            return SelectedPrompt is not null && !SelectedPrompt.IsEmpty();
        }

        /// <summary>
        /// Acts only when the command parameter is a ComboBox; any other parameter leaves the list
        /// untouched. The removed Id is recorded, the prompt is removed, and Order is renumbered.
        /// </summary>
        private void RemovePromptItem(object paramter)
        {
            if (paramter is ComboBox comboBox)
            {
                var selectedIndex = comboBox.SelectedIndex;

                _removedPrompts.Add(SelectedPrompt.Id);

                _ = _promptItems.Remove(SelectedPrompt);

                UpdatePromptOrder(_promptItems);

                OnPropertyChanged(nameof(PromptItems));
                OnPropertyChanged(nameof(PromptsCount));

                comboBox.ForceCursor = true;
                _ = Keyboard.Focus(comboBox);
                comboBox.UpdateLayout();
                // Clamps the old index to the shortened list. For example, with 3 items and index
                // 2 removed, Count is 2 and the loop steps down to 1. Index 0 stays 0.
                if (comboBox.Items.Count > 0)
                {
                    if (selectedIndex > 0)
                    {
                        while (selectedIndex > -1)
                        {
                            if (selectedIndex <= comboBox.Items.Count - 1)
                                break;
                            selectedIndex--;
                        }
                    }

                    comboBox.SelectedIndex = selectedIndex;

                    if (comboBox.ItemContainerGenerator.ContainerFromIndex(selectedIndex) is DataGridRow row)
                    {
                        row.IsSelected = true;
                        _ = row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }

        /// <summary>
        /// Launch the append prompt dialog.
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="isEditMode"></param>
        private void OpenAppendPromptItem(ModelPrompt prompt, bool isEditMode)
        {
            // The dialog gets a List copy of the current prompts, so it cannot change the bound
            // collection itself.
            var viewModel = new AppendPromptViewModel(prompt, PromptItems.ToList(), false, isEditMode);

            var appendPromptView = new AppendPromptWindow(viewModel);

            var result = appendPromptView.ShowDialog();

            // ShowDialog returns a nullable bool. Only true applies changes; cancel or close
            // leaves the prompts as they were.
            if (result != null && result.Value)
            {
                if (isEditMode)
                {
                    // In edit mode the target is found by the Name of the prompt passed in, and
                    // five fields are copied from the dialog onto it in place.
                    var existingPrompt = PromptItems.FirstOrDefault(a => a.Name == prompt.Name);
                    if (existingPrompt is not null)
                    {
                        existingPrompt.Name = viewModel.Name;
                        existingPrompt.Text = viewModel.Text;
                        existingPrompt.SystemText = viewModel.SystemText;
                        existingPrompt.IncludeComment = viewModel.IncludeComment;
                        existingPrompt.CommentPrompt = viewModel.CommentPrompt;
                    }
                }
                else
                {
                    // Order = Count puts the new prompt last before renumbering; with orders 0 to
                    // 2, it gets 3.
                    var lastItem = new ModelPrompt
                    {
                        Order = _promptItems.Count,
                        Id = Guid.NewGuid().ToString(),
                        SystemText = viewModel.SystemText,
                        Name = viewModel.Name,
                        Text = viewModel.Text,
                        IncludeComment = viewModel.IncludeComment,
                        CommentPrompt = viewModel.CommentPrompt,
                    };
                    _promptItems.Add(lastItem);
                }

                // Renumbering runs after both add and edit, so Order stays a dense 0..n-1
                // sequence.
                UpdatePromptOrder(_promptItems);

                // A new collection instance goes through the setter, which raises PromptItems,
                // PromptsCount, IsValid and IsPromptSelected and makes bound views rebind.
                PromptItems = new ObservableCollection<ModelPrompt>(PromptItems);
                OnPropertyChanged(nameof(SelectedPrompt));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }

        /// <summary>
        /// Two passes. OrderBy sorts when its loop starts, so changing Order in pass one does not
        /// reorder that pass. Pass one gives each repeated Order the smallest unused value; pass
        /// two renumbers 0..n-1 by the updated Order. Example: A0, B2, C2, D5. C gets 1, and pass
        /// two yields A0, C1, B2, D3.
        /// </summary>
        private static void UpdatePromptOrder(IReadOnlyCollection<ModelPrompt> prompts)
        {
            var orderInheritance = new List<int>();
            foreach (var item in prompts.OrderBy(a => a.Order))
            {
                if (orderInheritance.Contains(item.Order))
                {
                    var order = 0;
                    while (orderInheritance.Contains(order))
                    {
                        order++;
                    }
                    item.Order = order;
                    orderInheritance.Add(order);
                }
                else
                {
                    orderInheritance.Add(item.Order);
                }
            }

            var lastOrder = 0;
            foreach (var item in prompts.OrderBy(a => a.Order))
            {
                item.Order = lastOrder;
                lastOrder += 1;
            }
        }

        /// <summary>
        /// As with prompts, this instance only seeds the dialog. A confirmed add appends a separate
        /// ModelConnection with its own Id.
        /// </summary>
        private void AddModelItem(object paramter)
        {
            var model = new ModelConnection
            {
                Id = Guid.NewGuid().ToString(),
            };
            OpenAppendModelItem(model, false);
        }

        private void EditModelItem(object paramter)
        {
            if (SelectedConnection is not null)
            {
                OpenAppendModelItem(SelectedConnection, true);
            }
        }

        /// <summary>
        /// Records the Id, removes the connection and selects the first remaining one, or null. The
        /// notifications below are raised even when nothing was selected.
        /// </summary>
        private void RemoveModelItem(object paramter)
        {
            if (SelectedConnection is not null)
            {
                _removedConnections.Add(SelectedConnection.Id);

                _ = Connections.Remove(SelectedConnection);

                SelectedConnection = Connections.FirstOrDefault();
            }

            OnPropertyChanged(nameof(PromptItems));
            OnPropertyChanged(nameof(ConnectionsCount));
        }

        /// <summary>
        /// Launch the append connection dialog.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isEditMode"></param>
        private void OpenAppendModelItem(ModelConnection model, bool isEditMode)
        {
            // The dialog view model gets the window and the live _connections collection, not a
            // copy.
            var appendModelWindow = new AppendModelWindow();
            var viewModel = new AppendModelViewModel(appendModelWindow, model, _connections, isEditMode);
            appendModelWindow.DataContext = viewModel;
            var result = appendModelWindow.ShowDialog();

            if (result != null && result.Value)
            {
                if (isEditMode)
                {
                    // In edit mode the connection is found by the Name of the one passed in and
                    // updated in place.
                    var existingModel = _connections.FirstOrDefault(a => a.Name == model.Name);
                    if (existingModel is not null)
                    {
                        existingModel.Name = viewModel.Name;
                        existingModel.Endpoint = viewModel.Endpoint;
                        existingModel.Model = viewModel.Model;
                        existingModel.ApiKey = viewModel.ApiKey;
                        existingModel.Provider = viewModel.Provider;
                        existingModel.ModelType = viewModel.ModelType;
                        // Temperature is stored times 100 and rounded to a whole number, away from
                        // zero; 0.7 becomes 70 and 0.125 becomes 13. IsValidConfiguration divides
                        // by 100 again.
                        existingModel.Temperature = (float)Math.Round(viewModel.Temperature * 100, 0, MidpointRounding.AwayFromZero);
                        existingModel.ReasoningEffort = viewModel.ReasoningEffort;
                        existingModel.VerbosityLevel = viewModel.VerbosityLevel;
                    }

                }
                else
                {
                    var lastItem = new ModelConnection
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
                        VerbosityLevel = viewModel.VerbosityLevel,
                    };
                    _connections.Add(lastItem);
                }

                // Rebinds to a new collection, then clears and re-sets the selection so the setter
                // runs for the edited or added item, found by its new Name.
                Connections = new ObservableCollection<ModelConnection>(_connections);
                SelectedConnection = null;
                SelectedConnection = _connections.FirstOrDefault(a => a.Name == viewModel.Name);

                OnPropertyChanged(nameof(Connections));
                OnPropertyChanged(nameof(SelectedConnection));
                OnPropertyChanged(nameof(ConnectionsCount));
            }
        }

        /// <summary>
        /// Only raises the ClearCache flag and shows an information message; no cache is touched
        /// here.
        /// </summary>
        private async void ClearCacheItems(object paramter)
        {
            ClearCache = true;
            _ = MessageBox.Show(PluginResources.MessageBox_InProcess_chage_will_be_reset, PluginResources.Plugin_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// The four guards each show a message and return, which leaves the dialog open. Only a
        /// passing live test lets the values be copied and saved.
        /// </summary>
        private async Task SaveChanges(object parameter)
        {
            if (SelectedConnection is null)
            {
                _ = MessageBox.Show("The selected connection cannot be null!", PluginResources.OpenAProvider_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (string.IsNullOrEmpty(SelectedConnection?.ApiKey))
            {
                _ = MessageBox.Show("API key cannot be null!", PluginResources.OpenAProvider_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (SelectedPrompt is null)
            {
                _ = MessageBox.Show("The selected prompt cannot be null!", PluginResources.OpenAProvider_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (string.IsNullOrEmpty(SelectedPrompt?.Text))
            {
                _ = MessageBox.Show("The prompt text cannot be null!", PluginResources.OpenAProvider_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // A failed or throwing connection test has already shown its own message, so saving
            // stops here without another one.
            var validConnection = await IsValidConfiguration();
            if (!validConnection)
            {
                return;
            }
            
            if (_providerOptions == null)
            {
               _providerOptions = new ProviderOptions();
           }

            _providerOptions.TranslationMatchValue = TranslationMatchValue;
            _providerOptions.IncludeTags = IncludeTags;
            _providerOptions.UseCachedResults = UseCachedResults;
            _providerOptions.UseTerminologyProvider = UseTerminologyProvider;
            _providerOptions.Prompt = SelectedPrompt;
            _providerOptions.Connection = SelectedConnection;
            _providerOptions.IgnoreTranslated = IgnoreTranslated;
            _providerOptions.IncludeTranslation = IncludeTranslation;

            // A null controller or no open project leaves _project null, and that null is passed
            // to the termbase lookup as is.
            _project = GetProjectsController()?.CurrentProject;

            // The URI is null when the lookup returns none. TermbaseMinimumMatchValue is
            // overwritten with the termbase's value, replacing the one loaded in the constructor.
            TermbaseUri = _terminologyProvider.GetDefaultTermbaseUri(_project, out var searchDepth, out var minimumMatchValue)?.AbsoluteUri;
            TermbaseSearchDepth = searchDepth;
            TermbaseMinimumMatchValue = minimumMatchValue;

            _providerOptions.TermbaseUri = TermbaseUri;
            _providerOptions.TermbaseSearchDepth = TermbaseSearchDepth;
            _providerOptions.TermbaseMinimumMatchValue = TermbaseMinimumMatchValue;
            _providerOptions.TermbaseMaxResultCount = TermbaseMaxResultCount;

            // The working lists are written into the configuration objects just before Save,
            // together with the removed Ids.
            _configuration.Connections = Connections.ToList();
            _settingsProvider.Prompts = PromptItems.ToList();

            _configurationManager.RemovedPrompts = _removedPrompts;
            _configurationManager.RemovedConnections = _removedConnections;

            _configurationManager.Save();
            // When the window is not active the settings are still saved, but the dialog result is
            // not set and the window is not closed.
            if (!_window.IsActive)
                return;

            // Setting DialogResult on a window opened with ShowDialog ends the dialog and returns
            // true to its caller.
            _window.DialogResult = true;
            _window?.Close();
        }

        /// <summary>
        /// Any exception from resolving the controller is swallowed and reported as null, so saving
        /// can go on without a project.
        /// </summary>
        private ProjectsController GetProjectsController()
        {
            try
            {
                return TelvoDex.Application.GetController<ProjectsController>();
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Builds a temporary copy of the selected connection with a fresh Id and Selected set.
        /// Temperature is scaled back, 70 to 0.7. ReasoningEffort and VerbosityLevel are not
        /// copied. TestConfiguration then runs against it.
        /// </summary>
        private async Task<bool> IsValidConfiguration()
        {

            try
            {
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
                    Temperature = Convert.ToSingle(SelectedConnection.Temperature / 100)
                };

                var provider = new API.AIProvider(connection);
                var response = await provider.TestConfiguration();
                Mouse.OverrideCursor = null;
                // When the test fails, the message shows the error code and text. The return value
                // passes the test result on to SaveChanges.
                if (!response.Successful)
                {
                    MessageBox.Show(response.Successful ? "Connection Successful" : "Connection Failed" + "\n\nCode: " + response.Error.Code + "\nMessage: " + response.Error.Message, "Test Model Connection", MessageBoxButton.OK, response.Successful ? MessageBoxImage.Information : MessageBoxImage.Warning);
                }
                return response.Successful;

            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(ex.Message, "Test Model Connection", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            return false;
        }

        /// <summary>
        /// The first prompt must have no empty Text, SystemText or Name; these checks compare with
        /// string.Empty only. The selected prompt and the connection's ApiKey are checked with
        /// IsNullOrEmpty, so a null value there also makes the settings invalid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var prompt = PromptItems.FirstOrDefault();
                if (prompt is null || prompt.Text == string.Empty || prompt.SystemText == string.Empty || prompt.Name == string.Empty)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(SelectedPrompt?.Text) || string.IsNullOrEmpty(SelectedPrompt?.Name) || string.IsNullOrEmpty(SelectedPrompt?.SystemText) || string.IsNullOrEmpty(SelectedConnection?.ApiKey))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Removes at most one item, and only at index 0, when IsEmpty reports it blank, such as
        /// the placeholder the constructor inserts.
        /// </summary>
        private void UpdateConnectionsList()
        {
            var item = Connections.FirstOrDefault();
            if (item is not null && item.IsEmpty())
            {
                Connections.RemoveAt(0);
            }
        }

        /// <summary>
        /// Same head-only cleanup for prompts, run from the constructor and from every
        /// SelectedPrompt assignment.
        /// </summary>
        private void UpdatePromptList()
        {
            var item = PromptItems.FirstOrDefault();
            if (item is not null && item.IsEmpty())
            {
                PromptItems.RemoveAt(0);
            }
        }

        #endregion Methods

        #region Disposable
        public void Dispose()
        {
        }
        #endregion
    }
}
