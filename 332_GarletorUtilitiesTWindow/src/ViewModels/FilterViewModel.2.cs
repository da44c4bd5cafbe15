/*
 * Backs a dialog that builds a translation-memory filter as a flat list of atomic conditions. Each
 * condition carries a negation flag, parentheses counts and an And/Or operator that joins it to
 * the next one. Configure fills the list, either empty or rebuilt from an existing filter's
 * expression tree by ParthFilter. The condition dialogs opened by the commands send their results
 * back through Mediator messages, and each change recomputes the readable Condition text. On OK
 * the list is serialized to the parser's text syntax and parsed against the field definitions of
 * all translation-memory providers. The resulting filter is then broadcast as added or edited
 * before the window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.Views;

using GARLETORDrarovexTranslationMemory = Garletor.LanguagePlatform.TranslationMemory;
using GARLETORDrarovexTranslationMemoryApi = Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// ViewModel for filters manipulation.
    /// It is used for configuring filters for translation memories and concordance search of translation memory providers. 
    /// </summary>
    public class FilterViewModel : DependencyObject
    {
        #region Private members

        /// <summary>
        /// Action to be taken while configuring filters.
        /// </summary>
        private FilterAction action = FilterAction.Add;

        #endregion

        #region Constructors

        public FilterViewModel()
        {
            // Listeners must be registered before the provider request on the next lines: a reply
            // sent on the dispatcher thread runs at once, and
            // OnTranslationProvidersCollectionChanged has to be registered by then to store it.
            InitializeCommands();
            InitializeListeners();
            // TranslationProviders stays null until a mediator reply arrives, and
            // GetFilterDefinitions relies on it being set by the time OK is pressed.
            InitializeTranslationProviders();
        }

        #endregion

        #region Dependency properties

        /// <summary>
        /// Filter window.
        /// </summary>
        public FilterWindow Window { get; set; }

        /// <summary>
        /// Penalty.
        /// </summary>
        public int Penalty
        {
            get { return (int)GetValue(PenaltyProperty); }
            set { SetValue(PenaltyProperty, value); }
        }
        /// <summary>
        /// Changing Penalty recomputes Condition, although the penalty does not appear in the text;
        /// this keeps every edit path going through UpdateCondition. OKImplementation clamps the
        /// value to 0..20 only when the filter is built.
        /// </summary>
        public static readonly DependencyProperty PenaltyProperty = DependencyProperty.Register("Penalty",
            typeof(int),
            typeof(FilterViewModel),
            new PropertyMetadata(0, (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// Filter name.
        /// </summary>
        public string FilterName
        {
            get { return (string)GetValue(FilterNameProperty); }
            set { SetValue(FilterNameProperty, value); }
        }
        /// <summary>
        /// Spaces in the name are kept while editing and turned into underscores only in
        /// OKImplementation.
        /// </summary>
        public static readonly DependencyProperty FilterNameProperty = DependencyProperty.Register("FilterName",
            typeof(string),
            typeof(FilterViewModel),
            new PropertyMetadata(string.Empty, (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// Filter condition.
        /// </summary>
        public string Condition
        {
            get { return (string)GetValue(ConditionProperty); }
            set { SetValue(ConditionProperty, value); }
        }
        /// <summary>
        /// The callback also fires when UpdateCondition itself assigns Condition. The second pass
        /// builds the same string, so the value no longer changes and the dependency property
        /// system raises no further callback.
        /// </summary>
        public static readonly DependencyProperty ConditionProperty = DependencyProperty.Register("Condition",
            typeof(string),
            typeof(FilterViewModel),
            new PropertyMetadata(string.Empty, (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// Collection of filter expressions.
        /// </summary>
        public ObservableCollection<AtomicContainer> Expressions
        {
            get { return (ObservableCollection<AtomicContainer>)GetValue(ExpressionsProperty); }
            set { SetValue(ExpressionsProperty, value); }
        }
        /// <summary>
        /// The callback fires only when the whole collection is replaced, as Configure does, and
        /// not when items are added or removed. That is why the mediator handlers call
        /// UpdateCondition themselves after changing the list.
        /// </summary>
        public static readonly DependencyProperty ExpressionsProperty = DependencyProperty.Register("Expressions",
            typeof(ObservableCollection<AtomicContainer>),
            typeof(FilterViewModel),
            new PropertyMetadata(new ObservableCollection<AtomicContainer>(), (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// List of filter operators.
        /// </summary>
        public ObservableCollection<Operator> Operators
        {
            get { return (ObservableCollection<Operator>)GetValue(OperatorsProperty); }
            set { SetValue(OperatorsProperty, value); }
        }
        /// <summary>
        /// Offers the two join operators that the view can assign to a condition; SerializeFilter
        /// writes And as '&amp;' and any other value as '|'.
        /// </summary>
        public static readonly DependencyProperty OperatorsProperty = DependencyProperty.Register("Operators",
            typeof(ObservableCollection<Operator>),
            typeof(FilterViewModel),
            new PropertyMetadata(new ObservableCollection<Operator> { Operator.And, Operator.Or }, (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// Selected expression.
        /// </summary>
        public AtomicContainer SelectedExpression
        {
            get { return (AtomicContainer)GetValue(SelectedExpressionProperty); }
            set { SetValue(SelectedExpressionProperty, value); }
        }
        /// <summary>
        /// Insert, Edit and Delete are enabled only while this is non-null, and edits and insert
        /// positions are applied relative to it.
        /// </summary>
        public static readonly DependencyProperty SelectedExpressionProperty = DependencyProperty.Register("SelectedExpression",
            typeof(AtomicContainer),
            typeof(FilterViewModel),
            new PropertyMetadata(null, (sender, args) => (sender as FilterViewModel).UpdateCondition()));

        /// <summary>
        /// List of parentheses.
        /// </summary>
        public ObservableCollection<int> Parentheses
        {
            get { return (ObservableCollection<int>)GetValue(ParenthesesProperty); }
            set { SetValue(ParenthesesProperty, value); }
        }
        /// <summary>
        /// The choices 0 to 4 match the cases SerializeFilter handles; a count outside that range
        /// adds no parentheses there.
        /// </summary>
        public static readonly DependencyProperty ParenthesesProperty = DependencyProperty.Register("Parentheses",
            typeof(ObservableCollection<int>),
            typeof(FilterViewModel),
            new PropertyMetadata(new ObservableCollection<int> { 0, 1, 2, 3, 4 }));

        /// <summary>
        /// Parentheses.
        /// </summary>
        public bool UseParentheses
        {
            get { return (bool)GetValue(UseParenthesesProperty); }
            set { SetValue(UseParenthesesProperty, value); }
        }
        public static readonly DependencyProperty UseParenthesesProperty = DependencyProperty.Register("UseParentheses",
            typeof(bool),
            typeof(FilterViewModel),
            new PropertyMetadata(false));

        /// <summary>
        /// Translation providers.
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> TranslationProviders { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Ok.
        /// </summary>
        public ICommand OK { get; private set; }

        /// <summary>
        /// Cancel.
        /// </summary>
        public ICommand Cancel { get; private set; }

        /// <summary>
        /// AddFilterExpression.
        /// </summary>
        public ICommand AddFilterExpression { get; private set; }

        /// <summary>
        /// InsertFilterExpression.
        /// </summary>
        public ICommand InsertFilterExpression { get; private set; }

        /// <summary>
        /// EditFilterExpression.
        /// </summary>
        public ICommand EditFilterExpression { get; private set; }

        /// <summary>
        /// DeleteFilterExpression.
        /// </summary>
        public ICommand DeleteFilterExpression { get; private set; }

        #endregion

        #region Dependency methods

        /// <summary>
        /// Update condition when dependency property changes.
        /// </summary>
        public void UpdateCondition()
        {
            // An empty or null list returns early, so Condition keeps its previous text.
            if (Expressions == null || Expressions.Count == 0) return;

            StringBuilder sb = new StringBuilder();

            // With a single expression only its bracketed name is written, e.g. "[Origin]".
            if (Expressions.Count == 1)
            {
                sb.Append($"[{Expressions[0].Expression.Value.Name}]");
            }
            else
            {
                // Every expression except the last is written with its operator after it; the last
                // one is written without an operator. For A, negated B and C with operators And
                // and Or this gives "[A] And Not [B] Or [C]", taking the operator text from its
                // ToString.
                int count = Expressions.Count;

                for (int i = 0; i < count - 1; i++)
                {
                    if (Expressions[i].IsNegated)
                    {
                        sb.Append($"Not [{Expressions[i].Expression.Value.Name}] {Expressions[i].Operator} ");
                    }
                    else
                    {
                        sb.Append($"[{Expressions[i].Expression.Value.Name}] {Expressions[i].Operator} ");
                    }
                }

                if (Expressions[count - 1].IsNegated)
                {
                    sb.Append($"Not [{Expressions[count - 1].Expression.Value.Name}]");
                }
                else
                {
                    sb.Append($"[{Expressions[count - 1].Expression.Value.Name}]");
                }
            }

            // Assigning Condition triggers the Condition callback and so one more UpdateCondition
            // pass, which finds the text unchanged.
            Condition = sb.ToString();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Set up the view model.
        /// </summary>
        /// <param name="action">Filter action to be taken.</param>
        /// <param name="filter">Filter.</param>
        public void Configure(FilterAction action, GARLETORDrarovexTranslationMemory.Filter filter)
        {
            // Any action other than Edit, including Insert, starts from an empty list and keeps
            // the current FilterName and Penalty. Edit requires a non-null filter.
            if (action != FilterAction.Edit)
            {
                Expressions = new ObservableCollection<AtomicContainer>();
            }
            else
            {
                // Name and penalty are set before Expressions is replaced, so their callbacks
                // briefly recompute Condition from the previous list.
                FilterName = filter.Name;
                Penalty = filter.Penalty;

                Expressions = new ObservableCollection<AtomicContainer>();
                GARLETORDrarovexTranslationMemory.FilterExpression filterExpression = filter.FilterExpression;

                // A filter that is a single atomic expression becomes one container with default
                // negation and operator.
                if (filterExpression is GARLETORDrarovexTranslationMemory.AtomicExpression)
                {
                    GARLETORDrarovexTranslationMemory.AtomicExpression expression = filterExpression as GARLETORDrarovexTranslationMemory.AtomicExpression;

                    AtomicContainer atomicContainer = new AtomicContainer
                    {
                        Expression = expression
                    };

                    Expressions.Add(atomicContainer);
                }

                // A composed tree is flattened into a left-to-right list of leaves, each given the
                // operator that ParthFilter assigns from the shared stack.
                if (filterExpression is GARLETORDrarovexTranslationMemory.ComposedExpression)
                {
                    GARLETORDrarovexTranslationMemory.ComposedExpression expression = filterExpression as GARLETORDrarovexTranslationMemory.ComposedExpression;

                    // The linked list collects leaves in the order ParthFilter visits them; they
                    // are then copied into the new Expressions collection one by one.
                    LinkedList<AtomicContainer> atomicContainers = new LinkedList<AtomicContainer>();
                    Stack<GARLETORDrarovexTranslationMemory.ComposedExpression.Operator> stack = new Stack<GARLETORDrarovexTranslationMemory.ComposedExpression.Operator>();

                    ParthFilter(atomicContainers, filterExpression, stack);

                    foreach (var ac in atomicContainers)
                    {
                        Expressions.Add(ac);
                    }
                }
            }

            // The stored action decides later in OKImplementation whether the result is announced
            // as edited or added.
            this.action = action;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initialize commands.
        /// </summary>
        private void InitializeCommands()
        {
            // OK, Cancel and Add can always run; Insert, Edit and Delete depend on a selected
            // expression.
            OK = new Command(OKImplementation, OKCanExecute);
            Cancel = new Command(CancelImplementation, CancelCanExecute);
            AddFilterExpression = new Command(AddFilterExpressionImplementation, AddFilterExpressionCanExecute);
            EditFilterExpression = new Command(EditFilterExpressionImplementation, EditFilterExpressionCanExecute);
            InsertFilterExpression = new Command(InsertFilterExpressionImplementation, InsertFilterExpressionCanExecute);
            DeleteFilterExpression = new Command(DeleteFilterExpressionImplementation, DeleteFilterExpressionCanExecute);
        }

        /// <summary>
        /// Initialize listeners.
        /// </summary>
        private void InitializeListeners()
        {
            // These handlers receive the results of the condition dialogs opened by the Add, Edit
            // and Insert commands. CancelImplementation unregisters them again.
            Mediator.Instance.Register(OnFilterExpressionAdded, ViewModelMessages.FilterExpressionAdded);
            Mediator.Instance.Register(OnFilterExpressionEdited, ViewModelMessages.FilterExpressionEdited);
            Mediator.Instance.Register(OnFilterExpressionInserted, ViewModelMessages.FilterExpressionInserted);
            Mediator.Instance.Register(OnTranslationProvidersCollectionChanged, ViewModelMessages.TranslationProvidersCollectionChanged);
        }

        /// <summary>
        /// Retrieve translation providers.
        /// </summary>
        private void InitializeTranslationProviders()
        {
            // This only sends the request; the provider collection comes back as the
            // TranslationProvidersCollectionChanged message.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.GetTranslationProviders, null);
        }

        /// <summary>
        /// OK.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void OKImplementation(object param)
        {
            // The checks run in a fixed order: an empty list, then a failed parse, then an empty
            // name. Each shows a message box and leaves the window open.
            if (Expressions == null || Expressions.Count == 0)
            {
                MessageBox.Show("Please, specify a condition.",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Any parse failure reaches this branch, whatever its cause, because TryParseFilter
            // catches every exception.
            if (!TryParseFilter(out var filterExpression))
            {
                MessageBox.Show("Filter expression contains imbalanced parentheses.",
                    "Error",
                     MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            if (string.IsNullOrEmpty(FilterName))
            {
                MessageBox.Show("Filter name should not be empty.",
                    $"Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Name normalization happens only here, e.g. "my filter" becomes "my_filter", and the
            // new value is written back to the bound property.
            FilterName = FilterName.Replace(' ', '_');

            // The penalty is clamped to the range 0..20, e.g. -3 becomes 0 and 25 becomes 20, and
            // the clamped value is also written back.
            if (Penalty < 0)
            {
                Penalty = 0;
            }

            if (Penalty > 20)
            {
                Penalty = 20;
            }

            GARLETORDrarovexTranslationMemory.Filter filter = new GARLETORDrarovexTranslationMemory.Filter(filterExpression, FilterName, Penalty);

            // Edit publishes FilterEdited; Add, Insert and any other action fall through to
            // FilterAdded.
            switch (action)
            {
                case FilterAction.Edit:
                    Mediator.Instance.NotifyColleagues(ViewModelMessages.FilterEdited, filter);
                    break;

                case FilterAction.Add:
                default:
                    Mediator.Instance.NotifyColleagues(ViewModelMessages.FilterAdded, filter);
                    break;
            }

            // Runs the Cancel command to close the dialog, which also unregisters the
            // condition-dialog handlers.
            Cancel.Execute(0);
        }

        /// <summary>
        /// OKCanExecute.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>True.</returns>
        private bool OKCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// CancelImplementation.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void CancelImplementation(object param)
        {
            // Unregistering matches both the method and this instance as target, so other open
            // filter view models keep their own registrations.
            Mediator.Instance.Unregister(OnFilterExpressionAdded, ViewModelMessages.FilterExpressionAdded);
            Mediator.Instance.Unregister(OnFilterExpressionEdited, ViewModelMessages.FilterExpressionEdited);
            Mediator.Instance.Unregister(OnFilterExpressionInserted, ViewModelMessages.FilterExpressionInserted);

            // Window must have been assigned before Cancel or OK runs.
            Window.Close();
        }

        /// <summary>
        /// CancelCanExecute.
        /// </summary>
        /// <param name="param">Parametr</param>
        /// <returns>True</returns>
        private bool CancelCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// AddExpressionImplementation.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void AddFilterExpressionImplementation(object param)
        {
            // The dialog result is not read here; a confirmed condition arrives through the
            // FilterExpressionAdded message and is handled in OnFilterExpressionAdded.
            FilterExpressionWindow window = new FilterExpressionWindow(FilterAction.Add, null);
            window.ShowDialog();
        }

        /// <summary>
        /// AddExpressionCanExecute.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>True.</returns>
        private bool AddFilterExpressionCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// InsertExpressionImplementation.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void InsertFilterExpressionImplementation(object param)
        {
            // The new condition arrives as FilterExpressionInserted and is placed at the index of
            // the selected expression.
            FilterExpressionWindow window = new FilterExpressionWindow(FilterAction.Insert, null);
            window.ShowDialog();
        }

        /// <summary>
        /// InsertExpressionCanExecute.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>True if an expression is selected.</returns>
        private bool InsertFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        /// <summary>
        /// EditExpressionImplementation.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void EditFilterExpressionImplementation(object param)
        {
            // The CanExecute guard makes sure SelectedExpression is non-null here. The dialog
            // starts from the selected condition, and the changed one comes back as
            // FilterExpressionEdited.
            FilterExpressionWindow window = new FilterExpressionWindow(FilterAction.Edit, SelectedExpression.Expression);
            window.ShowDialog();
        }

        /// <summary>
        /// EditExpressionCanExecute.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>True if an expression is selected.</returns>
        private bool EditFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        /// <summary>
        /// DeleteExpressionImplementation.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void DeleteFilterExpressionImplementation(object param)
        {
            // Removing the item does not replace the collection, so the Expressions property
            // callback is not raised by this change.
            if (SelectedExpression != null)
            {
                Expressions.Remove(SelectedExpression);
            }
        }

        /// <summary>
        /// DeleteExpressionCanExecute.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>True if an expression is selected.</returns>
        private bool DeleteFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        /// <summary>
        /// Process new filter expression.
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        private void OnFilterExpressionAdded(object filterExpression)
        {
            // Payloads that are not atomic expressions add nothing, but Condition is still
            // recomputed.
            GARLETORDrarovexTranslationMemory.AtomicExpression expression = filterExpression as GARLETORDrarovexTranslationMemory.AtomicExpression;

            if (expression != null)
            {
                AtomicContainer atomicContainer = new AtomicContainer
                {
                    Expression = expression,
                    IsNegated = false,
                    Operator = Operator.And
                };

                // New conditions are appended at the end, not negated and joined with And.
                Expressions.Add(atomicContainer);
            }

            // Needed because adding to the collection does not raise the Expressions property
            // callback.
            UpdateCondition();
        }

        /// <summary>
        /// Process filter expression.
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        private void OnFilterExpressionEdited(object filterExpression)
        {
            GARLETORDrarovexTranslationMemory.AtomicExpression expression = filterExpression as GARLETORDrarovexTranslationMemory.AtomicExpression;

            if (expression != null)
            {
                // The existing container keeps its negation, operator and parentheses counts; only
                // its expression is swapped.
                SelectedExpression.Expression = expression;
                // Changing a property of an item does not raise a collection change, so the grid
                // is refreshed to show the new expression.
                Window.filterGrid.Items.Refresh();
            }

            UpdateCondition();
        }

        /// <summary>
        /// Process new filter expression insertion..
        /// </summary>
        /// <param name="filterExpression">Filter expression.</param>
        private void OnFilterExpressionInserted(object filterExpression)
        {
            GARLETORDrarovexTranslationMemory.AtomicExpression expression = filterExpression as GARLETORDrarovexTranslationMemory.AtomicExpression;

            if (expression != null)
            {
                AtomicContainer atomicContainer = new AtomicContainer
                {
                    Expression = expression,
                    IsNegated = false,
                    Operator = Operator.And
                };

                // The new container goes in front of the selected one, e.g. with the selection at
                // index 2 the new item takes index 2 and the selected item moves to 3.
                Expressions.Insert(GetSelectedExpressionIndex(), atomicContainer);
            }

            UpdateCondition();
        }

        /// <summary>
        /// Get index of the selected expression.
        /// </summary>
        /// <returns>Index.</returns>
        private int GetSelectedExpressionIndex()
        {
            // Items are compared by reference, so the exact selected container instance is found
            // even if another container has an equal expression.
            for (int i = 0; i < Expressions.Count; i++)
            {
                if (Expressions[i] == SelectedExpression)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Try to parse fitler from its string representation.
        /// </summary>
        /// <param name="filterExpression">Filter expression to be created.</param>
        /// <returns>
        /// True: Filter has been successfully parsed, and filter expression the output of parsing.<para />
        /// False: Otherwise, and filter expression is null.
        /// </returns>
        private bool TryParseFilter(out GARLETORDrarovexTranslationMemory.FilterExpression filterExpression)
        {
            // The list is turned into the parser's text syntax first, then checked against the
            // fields that the connected translation memories define.
            string serializedFilter = SerializeFilter();
            GARLETORDrarovexTranslationMemoryApi.FieldDefinitionCollection fieldDefinitions = GetFilterDefinitions();

            try
            {
                // Parsing resolves field names against the merged definitions, so a condition on a
                // field that none of the memories defines makes parsing fail.
                filterExpression = GARLETORDrarovexTranslationMemory.FilterExpressionParser.Parse(serializedFilter, fieldDefinitions);
                return true;
            }
            catch (Exception)
            {
                // Every exception is mapped to false with a null expression, so the caller cannot
                // tell the cause of the failure.
                filterExpression = null;
                return false;
            }
        }

        /// <summary>
        /// Serialize filter in its string representation.
        /// </summary>
        /// <returns>String representation of filter.</returns>
        private string SerializeFilter()
        {
            // Each item is written as: opening parentheses before the negation, '!', opening
            // parentheses before the expression, the expression text, closing parentheses, and
            // then the join operator. For example, one item with one outer parenthesis, negation,
            // one closing parenthesis and Or, followed by a plain item B, gives "(!A)|B".
            StringBuilder sb = new StringBuilder();
            int count = Expressions.Count;

            for (int i = 0; i < count; i++)
            {
                // Only counts 0 to 4 write anything; other values fall through the switch and add
                // nothing.
                switch (Expressions[i].PreNotParenthesesCount)
                {
                    case 0:
                        sb.Append(string.Empty);
                        break;

                    case 1:
                        sb.Append("(");
                        break;

                    case 2:
                        sb.Append("((");
                        break;

                    case 3:
                        sb.Append("(((");
                        break;

                    case 4:
                        sb.Append("((((");
                        break;
                }

                // Placing '!' after PreNotParenthesesCount and before PreExpressionParethesesCount
                // decides whether the negation applies to the whole group or only inside it.
                sb.Append(Expressions[i].IsNegated ? "!" : string.Empty);

                switch (Expressions[i].PreExpressionParethesesCount)
                {
                    case 0:
                        sb.Append(string.Empty);
                        break;

                    case 1:
                        sb.Append("(");
                        break;

                    case 2:
                        sb.Append("((");
                        break;

                    case 3:
                        sb.Append("(((");
                        break;

                    case 4:
                        sb.Append("((((");
                        break;
                }

                // The expression's ToString output must be in the syntax FilterExpressionParser
                // accepts, because it is inserted into the text unchanged.
                sb.Append(Expressions[i].Expression.ToString());

                switch (Expressions[i].PostExpressionParenthesesCount)
                {
                    case 0:
                        sb.Append(string.Empty);
                        break;

                    case 1:
                        sb.Append(")");
                        break;

                    case 2:
                        sb.Append("))");
                        break;

                    case 3:
                        sb.Append(")))");
                        break;

                    case 4:
                        sb.Append("))))");
                        break;
                }

                // Only the last item's operator is skipped; every earlier item is followed by '&'
                // for And or '|' for anything else, with no spaces added.
                if (i != count - 1)
                {
                    sb.Append(Expressions[i].Operator == Operator.And ? '&' : '|');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Composes field definitions collection of all translation memory providers.
        /// </summary>
        /// <returns>Field definitions collection.</returns>
        private GARLETORDrarovexTranslationMemoryApi.FieldDefinitionCollection GetFilterDefinitions()
        {
            // Definitions from every memory-type provider are added to one new collection, so
            // fields from several memories can be used in one filter.
            GARLETORDrarovexTranslationMemoryApi.FieldDefinitionCollection fieldDefinitions = new GARLETORDrarovexTranslationMemoryApi.FieldDefinitionCollection();

            // Requires TranslationProviders to have been delivered by the mediator reply;
            // providers of other types are skipped.
            foreach (TranslationProviderContainer tp in TranslationProviders)
            {
                if (tp.ProviderType == TranslationProviderContainer.ProviderTypes.TranslationMemory ||
                    tp.ProviderType == TranslationProviderContainer.ProviderTypes.CombinedTranslationMemory)
                {
                    // Plain and combined translation-memory providers are both read through the
                    // ITranslationMemory interface for their FieldDefinitions.
                    GARLETORDrarovexTranslationMemoryApi.ITranslationMemory translationMemory =
                    tp.TranslationProvider as GARLETORDrarovexTranslationMemoryApi.ITranslationMemory;

                    foreach (GARLETORDrarovexTranslationMemoryApi.FieldDefinition fd in translationMemory.FieldDefinitions)
                    {
                        fieldDefinitions.Add(fd);
                    }
                }
            }

            return fieldDefinitions;
        }

        /// <summary>
        /// Validates filter expression parentheses count (it should be equal to zero).
        /// </summary>
        /// <returns>True if validation passes, false otherwise.</returns>
        private bool ValidateParenthesesCount()
        {
            int parenthesesBalance = 0;

            foreach (AtomicContainer atomicContainer in Expressions)
            {
                parenthesesBalance += atomicContainer.PreExpressionParethesesCount;
                parenthesesBalance += atomicContainer.PreNotParenthesesCount;
                parenthesesBalance -= atomicContainer.PostExpressionParenthesesCount;
            }

            return parenthesesBalance == 0;
        }

        /// <summary>
        /// Reconstruct filter expression visually in filter window.
        /// </summary>
        /// <param name="list">List to store filter expressions.</param>
        /// <param name="filterExpression">Filter expression of the filter.</param>
        /// <param name="stack">Stack to store filter operators.</param>
        private void ParthFilter(LinkedList<AtomicContainer> list, GARLETORDrarovexTranslationMemory.FilterExpression filterExpression, Stack<GARLETORDrarovexTranslationMemory.ComposedExpression.Operator> stack)
        {
            // Visits the tree in pre-order: each composed node pushes its operator and then visits
            // its left and right operands. Each atomic leaf is appended in left-to-right order. A
            // null operand matches neither type check and adds nothing.
            if (filterExpression is GARLETORDrarovexTranslationMemory.AtomicExpression)
            {
                AtomicContainer atomicContainer = new AtomicContainer
                {
                    Expression = filterExpression as GARLETORDrarovexTranslationMemory.AtomicExpression
                };

                // One stacked operator is popped for each atomic expression in left-to-right
                // order. A Not operator sets negation and then takes the next stacked And/Or, if
                // any, as the operator.
                if (stack.Count != 0)
                {
                    // Example: the tree Or(And(A, B), C) pushes Or and then And. A pops And, B
                    // pops Or, and C finds the stack empty and keeps the container's default
                    // operator. The list is then A And, B Or, C, which reads as "A And B Or C".
                    GARLETORDrarovexTranslationMemory.ComposedExpression.Operator op = stack.Pop();

                    if (op == GARLETORDrarovexTranslationMemory.ComposedExpression.Operator.Not)
                    {
                        atomicContainer.IsNegated = true;

                        // A Not directly followed by another Not on the stack is not paired with
                        // that next operator; the second Not is left for the following leaf.
                        if (stack.Count != 0 && stack.Peek() != GARLETORDrarovexTranslationMemory.ComposedExpression.Operator.Not)
                        {
                            op = stack.Pop();
                        }
                    }
                    // Any other operator value leaves the container's default operator in place.
                    if (op == GARLETORDrarovexTranslationMemory.ComposedExpression.Operator.Or)
                    {
                        atomicContainer.Operator = Operator.Or;
                    }
                    if (op == GARLETORDrarovexTranslationMemory.ComposedExpression.Operator.And)
                    {
                        atomicContainer.Operator = Operator.And;
                    }
                }

                list.AddLast(atomicContainer);
            }

            // Both checks run, but a node matches at most one of them, so each node is handled
            // once.
            if (filterExpression is GARLETORDrarovexTranslationMemory.ComposedExpression)
            {
                GARLETORDrarovexTranslationMemory.ComposedExpression exp = filterExpression as GARLETORDrarovexTranslationMemory.ComposedExpression;

                // The operator is pushed before the operands are visited, so it is consumed by a
                // leaf that comes later in the visiting order, not necessarily by one of its own
                // operands.
                stack.Push(exp.Op);

                ParthFilter(list, exp.LeftOperand, stack);
                ParthFilter(list, exp.RightOperand, stack);
            }
        }

        /// <summary>
        /// Process translation providers collection changed event.
        /// </summary>
        /// <param name="param">Translation providers collection.</param>
        private void OnTranslationProvidersCollectionChanged(object param)
        {
            // A payload that is not this collection type gives null, which clears
            // TranslationProviders.
            ObservableCollection<TranslationProviderContainer> translationProviders = param as ObservableCollection<TranslationProviderContainer>;
            TranslationProviders = translationProviders;
        }

        #endregion
    }
}
