/*
 * Backs a modal settings window. It copies the stored connections, prompts, translation options,
 * tag display type and program participation choice into bindable properties, and lets the user
 * change them through commands. Adding or editing a prompt or connection opens a child dialog;
 * afterwards the view model rebuilds the observable collection and, for prompts, renumbers Order
 * so it runs from zero with no gaps. SaveChanges refuses a missing connection or an empty API key
 * and runs a live connection test. Only then does it record which options changed in the public
 * Updated flags, copy the edited values into the settings objects, write three JSON files and
 * close the window with a true dialog result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NLog;
using OpenAI.Provider.API;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Commands;
using OpenAI.Provider.Controls;
using OpenAI.Provider.Model;
using OpenAI.Provider.Providers;
using OpenAI.Provider.Telemetry.Models;
using OpenAI.Provider.View;
using MessageBox = System.Windows.MessageBox;

namespace OpenAI.Provider.ViewModel
{
    public class SettingsViewModel : BaseModel, IDisposable
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly Window _window;
        /// <summary>
        /// Read in the constructor to seed the properties. SaveChanges compares it with the edited
        /// values before overwriting it, so its fields still hold the old values until that point.
        /// </summary>
        private readonly AIProviderSettings _settings;
        /// <summary>
        /// Its Connections list seeds the Connections collection. SaveChanges replaces that list
        /// with the edited collection before serialising it.
        /// </summary>
        private readonly IAIConfiguration _configuration;
        private readonly CustomerExperienceSettings _customerExperienceSettings;
        private readonly VisualTagTypesProvider _visualTagTypesProvider;
        /// <summary>
        /// Supplies the three file paths that SaveChanges writes JSON to.
        /// </summary>
        private readonly PathInfo _pathInfo;
        private readonly Garletor.ProjectAutomation.FileBased.FileBasedProject _fileBasedProject;
        
        #region private members
        private string _windowTitle;
        private int _selectedPage;
        private ObservableCollection<Prompt> _promptItems;
        private IList _selectedPromptItems;
        private Prompt _selectedPrompt;
        private bool _autoTranslate;
        private bool _includeTags;
        private bool _useCachedResults;
        private bool _displayComparison;
        private bool _joinProgramYes;
        private bool _joinProgramNo;
        private bool _useTerminologyProvider;
        private int _translationMatchValue;
        private bool _includeTranslation;
        private bool _ignoreTranslated;
        /// <summary>
        /// Name of the connection selected when the window opened. It is null when no connection
        /// was flagged as selected, and in that case any connection saved later counts as a changed
        /// selection.
        /// </summary>
        private string _selectedConnectionOnInit;
        private ObservableCollection<ModelConnection> _connections;
        private ModelConnection _selectedConnection;
        private ObservableCollection<VisualTagType> _visualTagTypes;
        private VisualTagType _selectedVisualTagType;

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
        #endregion

        #region implementation
        /// <summary>
        /// The change flags set in SaveChanges compare the stored values with the edited ones
        /// case-insensitively. They are assigned only after validation passes and before the
        /// settings objects are overwritten.
        /// </summary>
        public bool UpdatedJoinProgram;
        public bool UpdatedAPIKey;
        public bool UpdatedSelectedVisualTagType;
        public bool UpdatedIncludeTags;
        public bool UpdatedDisplayComparison;
        public bool UpdatedUseTerminologyProvider;
        public bool UpdatedSelectedConnection;
        public bool UpdatedUseCachedResults;
        
        #endregion
        /// <summary>
        /// Connections must be assigned before SelectedConnection, because the selection is looked
        /// up in that collection. Each scalar option is then copied from settings through its
        /// property, so every binding receives an initial change notification.
        /// </summary>
        public SettingsViewModel(Window window, 
            Garletor.ProjectAutomation.FileBased.FileBasedProject project,
            IAIConfiguration configuration,
            AIProviderSettings settings,
            CustomerExperienceSettings customerExperienceSettings,
            VisualTagTypesProvider visualTagTypesProvider, PathInfo pathInfo)
        {
            _window = window;
            _fileBasedProject = project;
            _pathInfo = pathInfo;
            WindowTitle = PluginResources.WindowTitle_Settings;
            _configuration = configuration;
            _customerExperienceSettings = customerExperienceSettings;
            _visualTagTypesProvider = visualTagTypesProvider;
            _settings = settings;
            ClearCache = false;
            
            Connections = new ObservableCollection<ModelConnection>(configuration.Connections);
            // Only a connection already flagged Selected is picked. With none flagged,
            // SelectedConnection stays null and SaveChanges refuses to save until the user selects
            // one.
            var connection = Connections?.FirstOrDefault(a => a.Selected);
            if (connection != null)
            {
                SelectedConnection = connection;
            }
            // Captured after the selection above so SaveChanges can report whether the user
            // switched connections.
            _selectedConnectionOnInit = SelectedConnection?.Name;
            
            AutoTranslate = settings.AutoTranslate;
            UseTerminologyProvider = settings.UseTerminologyProvider;
            IncludeTags = settings.IncludeTags;
            UseCachedResults = settings.UseCachedResults;
            DisplayComparison = settings.DisplayComparison;
            IncludeTranslation = settings.IncludeTranslation;
            IgnoreTranslated = settings.IgnoreTranslated;

            TranslationMatchValue = settings.TranslationMatchValue;
            
            // The two flags start as complements for a yes/no pair. Only JoinProgramYes is read
            // when saving.
            JoinProgramYes = customerExperienceSettings.JoinProgram;
            JoinProgramNo = !customerExperienceSettings.JoinProgram;
            
            // Assigning through the property subscribes to each prompt's PropertyChanged. The
            // first prompt becomes the target of the edit and move commands, or null when the list
            // is empty.
            PromptItems = new ObservableCollection<Prompt>(_settings.Prompts);
            SelectedPrompt = _promptItems?.FirstOrDefault();

            VisualTagTypes = new ObservableCollection<VisualTagType>(_visualTagTypesProvider.VisualTagTypes);
            // A stored tag type id that is not in the provider's list falls back to the entry with
            // id noTagText. If that entry is missing too, the selection is null.
            var selectedTagType = VisualTagTypes?.FirstOrDefault(a => a.Id == _settings.VisualTagType);
            if (selectedTagType == null)
            {
                selectedTagType = VisualTagTypes?.FirstOrDefault(a => a.Id == "noTagText");
            }
            SelectedVisualTagType = selectedTagType;

            VisualTagTypes = new ObservableCollection<VisualTagType>(_visualTagTypesProvider.VisualTagTypes);
            selectedTagType = VisualTagTypes?.FirstOrDefault(a => a.Id == _settings.VisualTagType);
            if (selectedTagType == null)
            {
                selectedTagType = VisualTagTypes?.FirstOrDefault(a => a.Id == "noTagText");
            }
            SelectedVisualTagType = selectedTagType;
            
            SelectedPage = 0;
        }

        #region commands
        /// <summary>
        /// Each command property creates its CommandHandler on first access and returns the same
        /// instance afterwards, so bindings that read a property repeatedly share one command
        /// object.
        /// </summary>
        public ICommand OpenAISignupCommand
        {
            get
            {
                return _openAISignupCommand ?? (_openAISignupCommand = new CommandHandler(OpenAISignup));
            }
        }

        /// <summary>
        /// Hands the signup page address to Process.Start, which opens it outside the application.
        /// </summary>
        private void OpenAISignup(object parameter)
        {
            var processInfo = new ProcessStartInfo("https://platform.openai.com/signup");
            Process.Start(processInfo);
        }
        
        public ICommand MovePromptItemUpCommand
        {
            get
            {
                return _movePromptItemUpCommand ?? (_movePromptItemUpCommand = new CommandHandler(MovePromptItemUp));
            }
        }
        
        public ICommand MovePromptItemDownCommand
        {
            get
            {
                return _movePromptItemDownCommand ?? (_movePromptItemDownCommand = new CommandHandler(MovePromptItemDown));
            }
        }
        
        public ICommand MouseDoubleClickPromptCommand
        {
            get
            {
                return _mouseDoubleClickCommand ?? (_mouseDoubleClickCommand = new CommandHandler(MouseDoubleClickPrompt));
            }
        }
        
        public ICommand AddPromptItemCommand
        {
            get
            {
                return _addPromptItemCommand ?? (_addPromptItemCommand = new CommandHandler(AddPromptItem));
            }
        }
        
        public ICommand EditPromptItemCommand
        {
            get
            {
                return _editPromptItemCommand ?? (_editPromptItemCommand = new CommandHandler(EditPromptItem));
            }
        }
        
        public ICommand RemovePromptItemCommand
        {
            get
            {
                return _removePromptItemCommand ?? (_removePromptItemCommand = new CommandHandler(RemovePromptItem));
            }
        }
        
        public ICommand AddModelItemCommand
        {
            get
            {
                return _addModelItemCommand ?? (_addModelItemCommand = new CommandHandler(AddModelItem));
            }
        }
        
        public ICommand EditModelItemCommand
        {
            get
            {
                return _editModelItemCommand ?? (_editModelItemCommand = new CommandHandler(EditModelItem));
            }
        }
        
        public ICommand RemoveModelItemCommand
        {
            get
            {
                return _removeModelItemCommand ?? (_removeModelItemCommand = new CommandHandler(RemoveModelItem));
            }
        }
        
        public ICommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new CommandHandler(SaveChanges));
            }
        }
        
        public ICommand ClearCacheCommand
        {
            get
            {
                return _clearCacheCommand ?? (_clearCacheCommand = new CommandHandler(ClearCacheItems));
            }
        }

        /// <summary>
        /// Only ClearCacheItems changes it, setting it to true. Nothing in this class resets it
        /// after the constructor sets it to false.
        /// </summary>
        public bool ClearCache { get; private set; }

        #endregion

        #region props

        public ObservableCollection<ModelConnection> Connections
        {
            get => _connections;
            // Also notifies IsConnectionSelected, so bindings on it re-read after the list is
            // replaced.
            set
            {
                _connections = value;
                OnPropertyChanged(nameof(Connections));
                OnPropertyChanged(nameof(IsConnectionSelected));
            }
        }

        public ModelConnection SelectedConnection
        {
            get => _selectedConnection;
            // Keeps each connection's Selected flag in step with this property. For example,
            // switching from A to B sets A.Selected to false and B.Selected to true. Setting null
            // clears A only, and reassigning the current object leaves its flag true.
            set
            {
                if (_selectedConnection != null && value != _selectedConnection)
                {
                    _selectedConnection.Selected = false;
                }
                _selectedConnection = value;
                if (_selectedConnection != null)
                {
                    _selectedConnection.Selected = true;    
                }
                
                OnPropertyChanged(nameof(SelectedConnection));
                OnPropertyChanged(nameof(IsConnectionSelected));
            }
        }

        public bool IsConnectionSelected => SelectedConnection != null;
        /// <summary>
        /// These counts are computed on every read, so code that changes a collection must raise
        /// PromptsCount or ConnectionsCount itself for bindings to refresh.
        /// </summary>
        public int PromptsCount => PromptItems?.Count ?? 0;
        public int ConnectionsCount => Connections?.Count ?? 0;

        /// <summary>
        /// With no selection list, the lifted comparison null &gt; 0 is false. IsPromptSelected
        /// below behaves the same way, since null == 1 is false.
        /// </summary>
        public bool IsPromptsSelected
        {
            get
            {
                return _selectedPromptItems?.Cast<Prompt>().ToList().Count > 0;
            }
        }
        public bool IsPromptSelected => _selectedPromptItems?.Cast<Prompt>().ToList().Count == 1;

        public int SelectedPage
        {
            get => _selectedPage;
            set
            {
                if (_selectedPage == value) return;
                _selectedPage = value;
                OnPropertyChanged(nameof(SelectedPage));
            }
        }

        public ObservableCollection<Prompt> PromptItems {
            get => _promptItems;
            // Detaches the handler from the old items before attaching it to the new ones.
            // OpenAppendPromptItem reassigns a collection holding the same prompt objects, so
            // without this step each prompt would gain one more subscription on every add or edit.
            set
            {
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
                
                OnPropertyChanged(nameof(PromptItems));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }

        public IList SelectedPromptItems {
            get => _selectedPromptItems;
            // The first selected prompt becomes the target of the edit and move commands. It is
            // written to the backing field directly, so no SelectedPrompt notification is raised
            // here. The selection flags are notified because they derive from this list.
            set
            {
                _selectedPromptItems = value;
                OnPropertyChanged(nameof(SelectedPromptItems));
                _selectedPrompt = _selectedPromptItems?.Cast<Prompt>().ToList().FirstOrDefault();
                OnPropertyChanged(nameof(IsPromptsSelected));
                OnPropertyChanged(nameof(IsPromptSelected));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }

        public Prompt SelectedPrompt {
            get => _selectedPrompt;
            set
            {
                _selectedPrompt = value;
                OnPropertyChanged(nameof(SelectedPrompt));
                OnPropertyChanged(nameof(IsPromptsSelected));
                OnPropertyChanged(nameof(IsPromptSelected));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }

        public int TranslationMatchValue
        {
            get => _translationMatchValue;
            set
            {
                _translationMatchValue = value;
                OnPropertyChanged(nameof(TranslationMatchValue));
            }
        }

        public ObservableCollection<VisualTagType> VisualTagTypes
        {
            get => _visualTagTypes;
            set
            {
                _visualTagTypes = value;
                OnPropertyChanged(nameof(VisualTagTypes));
            }
        }

        public VisualTagType SelectedVisualTagType
        {
            get => _selectedVisualTagType;
            set
            {
                _selectedVisualTagType = value;
                OnPropertyChanged(nameof(SelectedVisualTagType));
            }
        }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged(nameof(WindowTitle));
            }
        }
        public bool AutoTranslate
        {
            get => _autoTranslate;
            set
            {
                _autoTranslate = value;
                OnPropertyChanged(nameof(AutoTranslate));
            }
        }
        
        public bool IncludeTranslation
        {
            get => _includeTranslation;
            set
            {
                _includeTranslation = value;
                OnPropertyChanged(nameof(IncludeTranslation));
            }
        }

        public bool IgnoreTranslated
        {
            get => _ignoreTranslated;
            set
            {
                _ignoreTranslated = value;
                OnPropertyChanged(nameof(IgnoreTranslated));
            }
        }
        
        public bool UseTerminologyProvider
        {
            get => _useTerminologyProvider;
            set
            {
                _useTerminologyProvider = value;
                OnPropertyChanged(nameof(UseTerminologyProvider));
            }
        }
        
        public bool DisplayComparison
        {
            get => _displayComparison;
            set
            {
                _displayComparison = value;
                OnPropertyChanged(nameof(DisplayComparison));
            }
        }
        
        public bool IncludeTags
        {
            get => _includeTags;
            set
            {
                _includeTags = value;
                OnPropertyChanged(nameof(IncludeTags));
            }
        }
        
        public bool UseCachedResults
        {
            get => _useCachedResults;
            set
            {
                _useCachedResults = value;
                OnPropertyChanged(nameof(UseCachedResults));
            }
        }
        
        public bool JoinProgramYes
        {
            get => _joinProgramYes;
            set
            {
                _joinProgramYes = value;
                OnPropertyChanged(nameof(JoinProgramYes));
            }
        }
        
        public bool JoinProgramNo
        {
            get => _joinProgramNo;
            set
            {
                _joinProgramNo = value;
                OnPropertyChanged(nameof(JoinProgramNo));
            }
        }
        #endregion
        
        #region actions
        /// <summary>
        /// Opens the dialog with a blank prompt in add mode, then moves focus and selection to the
        /// grid's last row, where OpenAppendPromptItem appends a confirmed prompt. If the dialog is
        /// cancelled, the last existing row is selected instead.
        /// </summary>
        private void AddPromptItem(object paramter)
        {
            OpenAppendPromptItem(new Prompt(), false);

            if (paramter is DataGrid dataGrid)
            {
                dataGrid.ForceCursor = true;
                Keyboard.Focus(dataGrid);
                
                // For example, three rows after adding gives index 2. An empty grid gives -1,
                // which skips the selection step.
                var newRowIndex = dataGrid.Items.Count - 1;
                // Forces row generation so that ContainerFromIndex below can return a container
                // for the row just scrolled to.
                dataGrid.UpdateLayout();

                if (newRowIndex > -1)
                {
                    dataGrid.SelectedIndex = newRowIndex;
                    dataGrid.ScrollIntoView(dataGrid.Items[newRowIndex]);
                    // ContainerFromIndex returns null for rows that are not realised, so the row
                    // is only focused when a DataGridRow actually exists.
                    if (dataGrid.ItemContainerGenerator.ContainerFromIndex(newRowIndex) is DataGridRow dgr)
                    {
                        dgr.IsSelected = true;
                        dgr.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }
        
        /// <summary>
        /// Edits the current target prompt through the dialog, then restores the grid's previous
        /// selected row and moves keyboard focus into it.
        /// </summary>
        private void EditPromptItem(object paramter)
        {
            if (SelectedPrompt == null) return;
            OpenAppendPromptItem(SelectedPrompt, true);
            
            if (paramter is DataGrid dataGrid)
            {
                var currentRowIndex = dataGrid.SelectedIndex;
                dataGrid.ForceCursor = true;
                Keyboard.Focus(dataGrid);
                
                dataGrid.UpdateLayout();
                if (currentRowIndex > -1)
                {
                    dataGrid.SelectedIndex = currentRowIndex;
                    dataGrid.ScrollIntoView(dataGrid.Items[currentRowIndex]);
                    if (dataGrid.ItemContainerGenerator.ContainerFromIndex(currentRowIndex) is DataGridRow dgr)
                    {
                        dgr.IsSelected = true;
                        dgr.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }
        
        /// <summary>
        /// Needs the grid as its parameter. It removes every selected prompt, renumbers the rest,
        /// and reselects a row near the one that was selected.
        /// </summary>
        private void RemovePromptItem(object paramter)
        {
            if (paramter is not DataGrid dataGrid) return;
            var currentRowIndex = dataGrid.SelectedIndex;
            // ToList takes a snapshot of the selection before any removal, so the loop does not
            // depend on the selection list while rows disappear. Each prompt is matched by name,
            // and the first prompt with that name is removed.
            var ids = _selectedPromptItems?.Cast<Prompt>().ToList().Select(a => a.Name);
            if (ids != null)
                foreach (var id in ids)
                {
                    var prompt = _promptItems?.FirstOrDefault(a => a.Name == id);
                    if (prompt != null)
                    {
                        prompt.PropertyChanged -= PromptOnPropertyChanged;
                        _promptItems?.Remove(prompt);
                    }
                }

            // Closes the gaps that removal leaves. For example, Orders 0, 2 and 3 become 0, 1 and
            // 2.
            UpdatePromptOrder(_promptItems);
            
            OnPropertyChanged(nameof(PromptItems));
            OnPropertyChanged(nameof(PromptsCount));
            
            dataGrid.ForceCursor = true;
            Keyboard.Focus(dataGrid);
            dataGrid.UpdateLayout();
            
            if (dataGrid.Items.Count > 0)
            {
                if (currentRowIndex > 0)
                {
                    // Clamps the old index to the new last row. For example, with row 4 of 5
                    // selected and removed, 4 rows remain and the index drops to 3.
                    while (currentRowIndex > -1 && currentRowIndex > dataGrid.Items.Count - 1)
                    {
                        currentRowIndex--;
                    }
                }
                dataGrid.SelectedIndex = currentRowIndex;
                dataGrid.ScrollIntoView(dataGrid.Items[currentRowIndex]);
                if (dataGrid.ItemContainerGenerator.ContainerFromIndex(currentRowIndex) is DataGridRow dgr)
                {
                    dgr.IsSelected = true;
                    dgr.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
        
        /// <summary>
        /// Swaps the Order values of the target prompt and the prompt above it, then moves the
        /// target one position up. For example, at index 2 the prompt above gets Order 2, the
        /// target gets Order 1, and Move(2, 1) follows.
        /// </summary>
        private void MovePromptItemUp(object paramter)
        {
            var prompt = SelectedPrompt;
            var index = PromptItems.IndexOf(SelectedPrompt);
            // Index 0 is already at the top, and -1 means the target is not in the list. Both
            // cases leave the list unchanged.
            if (index <= 0) return;

            var promptFirst = PromptItems[index-1];
            promptFirst.Order = index;
            prompt.Order = index - 1;


            _promptItems.Move(index, index - 1);
            
            OnPropertyChanged(nameof(PromptItems));
            
            if (paramter is not SortAwareDataGrid dataGrid) return;
            dataGrid.Focus();
            dataGrid.ForceCursor = true;
            dataGrid.UpdateLayout();
            
            // Uses the prompt's new Order as the grid row index. This only matches the row
            // position while Order values mirror positions in the collection.
            dataGrid.SelectedIndex = prompt.Order;
            dataGrid.ScrollIntoView(dataGrid.Items[prompt.Order]);
            dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            
            // The braced block after this check runs only when the row container exists. It makes
            // the first cell current and puts keyboard focus on the row.
            if (dataGrid.ItemContainerGenerator.ContainerFromIndex(prompt.Order) is not DataGridRow dgr) return;
            {
                dgr.IsSelected = true;
                dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[dataGrid.SelectedIndex], dataGrid.Columns[0]);
                dgr.Focus();
                dgr.ForceCursor = true;
                Keyboard.Focus(dgr);
            }
        }
        
        private void MovePromptItemDown(object paramter)
        {
            var prompt = SelectedPrompt;
            var index = PromptItems.IndexOf(SelectedPrompt);
            // The last item, or a prompt not found (-1), cannot move down.
            if (index < 0 || index >= PromptItems.Count - 1) return;

            // Mirrors MovePromptItemUp. For example, at index 1 the next prompt gets Order 1, the
            // target gets Order 2, and Move(1, 2) follows.
            var promptSecond = PromptItems[index+1];
            promptSecond.Order = index;
            prompt.Order = index + 1;

            _promptItems?.Move(index, index + 1);
            
            OnPropertyChanged(nameof(PromptItems));
            
            if (paramter is not SortAwareDataGrid dataGrid) return;
            dataGrid.Focus();
            dataGrid.ForceCursor = true;
            dataGrid.UpdateLayout();

            dataGrid.SelectedIndex = prompt.Order;
            dataGrid.ScrollIntoView(dataGrid.Items[prompt.Order]);
            
            dataGrid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            if (dataGrid.ItemContainerGenerator.ContainerFromIndex(prompt.Order) is not DataGridRow dgr) return;
            {
                dgr.IsSelected = true;
                dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[dataGrid.SelectedIndex], dataGrid.Columns[0]);
                dgr.Focus();
                dgr.ForceCursor = true;
                Keyboard.Focus(dgr);
            }
        }

        private void MouseDoubleClickPrompt(object parameter)
        {
            if (SelectedPrompt == null) return;
            OpenAppendPromptItem(SelectedPrompt, true);
        }
        
        /// <summary>
        /// Shows the prompt dialog modally with a list copy of the current prompts. Changes apply
        /// only when ShowDialog returns true; false or null leaves everything unchanged.
        /// </summary>
        private void OpenAppendPromptItem(Prompt prompt, bool isEditMode)
        {
            var appendPromptViewModel = new AppendPromptViewModel(prompt, _promptItems.ToList(), true, isEditMode);
            var window = new AppendPromptWindow(appendPromptViewModel, null);
            var result = window.ShowDialog();
            if (result == true)
            {
                if (isEditMode)
                {
                    // Looks up the prompt by the name the passed object holds after the dialog,
                    // and copies the dialog's four fields onto the first prompt with that name.
                    var fistPrompt = _promptItems.FirstOrDefault(a => a.Name == prompt.Name);
                    if (fistPrompt != null)
                    {
                        fistPrompt.Name = appendPromptViewModel.Name;
                        fistPrompt.Text = appendPromptViewModel.Text;
                        fistPrompt.IncludeComment = appendPromptViewModel.IncludeComment;
                        fistPrompt.CommentPrompt = appendPromptViewModel.CommentPrompt;
                    }
                }
                else
                {
                    // Order equal to the count places the new prompt after the existing ones. For
                    // example, three prompts with Orders 0 to 2 give the new prompt Order 3.
                    _promptItems.Add(new Prompt
                    {
                        Order = _promptItems.Count,
                        Name = appendPromptViewModel.Name,
                        Text = appendPromptViewModel.Text,
                        IncludeComment = appendPromptViewModel.IncludeComment,
                        CommentPrompt = appendPromptViewModel.CommentPrompt
                    });
                }
                
                UpdatePromptOrder(_promptItems);
                
                // A new collection over the same prompt objects goes through the PromptItems
                // setter. That re-subscribes the handlers and raises PromptItems and PromptsCount,
                // so bindings reload the list.
                PromptItems = new ObservableCollection<Prompt>(PromptItems);

                OnPropertyChanged(nameof(SelectedPrompt));
                OnPropertyChanged(nameof(PromptsCount));
            }
        }
        
        /// <summary>
        /// Renumbers Order values without changing positions in the collection. The first pass
        /// gives each duplicate the smallest unused value, and the second pass renumbers 0, 1, 2 in
        /// Order sequence. For example, A 0, B 2, C 2, D 5: C becomes 1, so the final values are A
        /// 0, C 1, B 2, D 3.
        /// </summary>
        private static void UpdatePromptOrder(IReadOnlyCollection<Prompt> prompts)
        {
            List<int> usedUpPriorities = new List<int>();
            // OrderBy buffers and sorts its source before yielding the first item, so changing
            // Order inside the loop does not change the iteration order.
            foreach (var existingPrompt in prompts.OrderBy(a => a.Order))
            {
                if (!usedUpPriorities.Contains(existingPrompt.Order))
                {
                    usedUpPriorities.Add(existingPrompt.Order);
                }
                else
                {
                    var freePriorityIndex = 0;
                    while (usedUpPriorities.Contains(freePriorityIndex))
                    {
                        freePriorityIndex += 1;
                    }
                    existingPrompt.Order = freePriorityIndex;
                    usedUpPriorities.Add(freePriorityIndex);
                }
            }
            
            var order = 0;
            foreach (var existingPrompt in prompts.OrderBy(a => a.Order))
            {
                existingPrompt.Order = order;
                order += 1;
            }

        }

        private void AddModelItem(object paramter)
        {
            OpenAppendModelItem(new ModelConnection(), false);
        }
        
        private void EditModelItem(object paramter)
        {
            if (SelectedConnection == null) return;
            OpenAppendModelItem(SelectedConnection, true);
        }
        
        /// <summary>
        /// After removal the first remaining connection becomes selected, or none if the list is
        /// now empty. That selection goes through the setter, so Selected flags are updated.
        /// </summary>
        private void RemoveModelItem(object paramter)
        {
            if (SelectedConnection != null)
            {
                Connections.Remove(SelectedConnection);
                SelectedConnection = Connections.FirstOrDefault();
            }
            OnPropertyChanged(nameof(PromptItems));
            OnPropertyChanged(nameof(ConnectionsCount));
        }
        
        /// <summary>
        /// The dialog receives the live connection collection and a model to fill. Changes are
        /// copied back only when ShowDialog returns true.
        /// </summary>
        private void OpenAppendModelItem(ModelConnection model, bool isEditMode)
        {
            var openSettingsWindow = new AppendModelWindow(null);
            var viewModel = new AppendModelViewModel(openSettingsWindow, model, _connections, isEditMode);
            openSettingsWindow.DataContext = viewModel;
            var result = openSettingsWindow.ShowDialog();
            if(result == true)
            {
                if (isEditMode)
                {
                    var fistPrompt = _connections.FirstOrDefault(a => a.Name == model.Name);
                    if (fistPrompt != null)
                    {
                        fistPrompt.Name = viewModel.Name;
                        fistPrompt.Endpoint = viewModel.Endpoint;
                        fistPrompt.Model = viewModel.Model;
                        fistPrompt.ApiKey = viewModel.ApiKey;
                        fistPrompt.Provider = viewModel.Provider;
                        fistPrompt.ModelType = viewModel.ModelType;
                        // Stores the dialog's temperature multiplied by 100 and rounded. For
                        // example, 0.7 is stored as 70, and 0.125 gives 12.5, which rounds to 13
                        // away from zero. IsValidConfiguration divides by 100 again.
                        fistPrompt.Temperature = (float)Math.Round(viewModel.Temperature * 100, 0, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    var item = new ModelConnection
                    {
                        Name = viewModel.Name,
                        Endpoint = viewModel.Endpoint,
                        Model = viewModel.Model,
                        ApiKey = viewModel.ApiKey,
                        Provider = viewModel.Provider,
                        ModelType = viewModel.ModelType,
                        Temperature = (float)Math.Round(viewModel.Temperature * 100, 0, MidpointRounding.AwayFromZero)
                    };
                    _connections.Add(item);
                }
                // Rebuilding the collection notifies Connections and IsConnectionSelected through
                // the setter.
                Connections = new ObservableCollection<ModelConnection>(_connections);
                // Passing through null makes the setter clear the old connection's Selected flag
                // before the saved connection is looked up by its new name and marked. When
                // several connections share that name, the first one is chosen.
                SelectedConnection = null;
                SelectedConnection = _connections.FirstOrDefault(a => a.Name == viewModel.Name);
                OnPropertyChanged(nameof(Connections));
                OnPropertyChanged(nameof(SelectedConnection));
                OnPropertyChanged(nameof(ConnectionsCount));
            }
        }
        
        /// <summary>
        /// Only records the request in ClearCache and shows an information message. No cache data
        /// is touched in this class.
        /// </summary>
        private async void ClearCacheItems(object paramter)
        {
            ClearCache = true;
            MessageBox.Show(PluginResources.MessageBox_InProcess_chage_will_be_reset,
                PluginResources.Plugin_Name, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        
        /// <summary>
        /// Runs its steps in a fixed order: refuse a null connection, refuse an empty API key, test
        /// the connection, compute the change flags, copy the values, write the files, then close.
        /// Any failed check returns early and keeps the window open with nothing written.
        /// </summary>
        private async void SaveChanges(object parameter)
        {
            if (SelectedConnection == null)
            {
                MessageBox.Show("The selected connection cannot be null!", PluginResources.OpenAProvider_Name,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            
            if (string.IsNullOrEmpty(SelectedConnection?.ApiKey))
            {
                MessageBox.Show("API key cannot be null!", PluginResources.OpenAProvider_Name,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // A failed test or an exception has already been reported to the user inside
            // IsValidConfiguration, so this path simply returns.
            var validConnection = await IsValidConfiguration();
            if (!validConnection)
                return;
            
            // These comparisons must run before the assignments below, which overwrite the stored
            // values they read. The bool options are compared as their True or False strings, so
            // each flag is true exactly when the stored and edited values differ.
            UpdatedSelectedVisualTagType = string.Compare(_settings.VisualTagType, SelectedVisualTagType.Id, StringComparison.InvariantCultureIgnoreCase) != 0;
            UpdatedDisplayComparison = string.Compare(_settings.DisplayComparison.ToString(), DisplayComparison.ToString(), StringComparison.InvariantCultureIgnoreCase) != 0;
            UpdatedIncludeTags = string.Compare(_settings.IncludeTags.ToString(), IncludeTags.ToString(), StringComparison.InvariantCultureIgnoreCase) != 0;
            UpdatedUseTerminologyProvider = string.Compare(_settings.UseTerminologyProvider.ToString(), UseTerminologyProvider.ToString(), StringComparison.InvariantCultureIgnoreCase) != 0;
            UpdatedUseCachedResults = string.Compare(_settings.UseCachedResults.ToString(), UseCachedResults.ToString(), StringComparison.InvariantCultureIgnoreCase) != 0;
            // When no connection was selected at open, the initial name is null, and comparing
            // null with a name is nonzero, so this flag becomes true.
            UpdatedSelectedConnection = string.Compare(_selectedConnectionOnInit, SelectedConnection.Name, StringComparison.InvariantCultureIgnoreCase) != 0;
            
            _configuration.Connections = Connections.ToList();
            _settings.Prompts = PromptItems.ToList();
            _settings.AutoTranslate = AutoTranslate;
            _settings.UseTerminologyProvider = UseTerminologyProvider;
            _settings.IncludeTags = IncludeTags;
            _settings.DisplayComparison = DisplayComparison;
            _settings.VisualTagType = SelectedVisualTagType.Id;
            _settings.IncludeTranslation = IncludeTranslation;
            _settings.IgnoreTranslated = IgnoreTranslated;
            _settings.UseCachedResults = UseCachedResults;
            _settings.TranslationMatchValue = TranslationMatchValue;
            // As with the flags above, this comparison is taken before JoinProgram is overwritten
            // on the next line.
            UpdatedJoinProgram = _customerExperienceSettings.JoinProgram != JoinProgramYes;
            _customerExperienceSettings.JoinProgram = JoinProgramYes;
            // Each call overwrites the whole file with the current state of its object:
            // connections, provider settings, then the program choice.
            File.WriteAllText(_pathInfo.ConnectionsFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(_configuration));
            File.WriteAllText(_pathInfo.ProviderSettingsFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(_settings));
            File.WriteAllText(_pathInfo.CustomerExperienceFilePath, Newtonsoft.Json.JsonConvert.SerializeObject(_customerExperienceSettings));

            // Setting DialogResult makes ShowDialog return true to the code that opened the
            // window.
            _window.DialogResult = true;
            _window?.Close();
        }
        
        /// <summary>
        /// Tests a copy of the selected connection with a wait cursor shown. It returns true only
        /// when the provider reports success. A failure shows the error code and message, and an
        /// exception shows its message; both return false.
        /// </summary>
        private async Task<bool> IsValidConfiguration()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The copy converts the stored temperature back to the provider scale. For
                // example, 70 becomes 0.7.
                var connection = new ModelConnection
                {
                    ApiKey = SelectedConnection.ApiKey,
                    Endpoint = SelectedConnection.Endpoint,
                    Model = SelectedConnection.Model,
                    ModelType = SelectedConnection.ModelType,
                    Name = SelectedConnection.Name,
                    Provider = SelectedConnection.Provider,
                    Selected = true,
                    Temperature = Convert.ToSingle(SelectedConnection.Temperature) / 100f
                };
                
                var provider = new AIProvider( connection);
                var response = await provider.TestConfiguration();

                // The cursor is reset here, before any message box appears. The finally block
                // resets it again on the exception path.
                Mouse.OverrideCursor = null;   

                if (!response.Successful)
                {
                    MessageBox.Show(response.Successful
                            ? "Connection Successful"
                            : $"Connection Failed\n\nCode: {response.Error.Code}\nMessage: {response.Error.Message}",
                        "Test Model Connection",
                        MessageBoxButton.OK,
                        response.Successful ? MessageBoxImage.Information : MessageBoxImage.Warning);
                }

                return response.Successful;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message,
                    "Test Model Connection",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            finally
            {
                Mouse.OverrideCursor = null;   
            }

            // Reached only after an exception has been caught and shown.
            return false;
        }
        #endregion
        
        #region events
        private void PromptOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }
        #endregion

        public void Dispose()
        {
        }
    }
}
