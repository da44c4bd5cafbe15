/*
 * Backs a dialog that builds a translation-memory filter as a flat, ordered list of atomic
 * conditions. Each condition carries a negation flag, an And/Or operator that joins it to the next
 * one, and opening and closing parenthesis counts. Configure must run first: it either loads an
 * existing filter into the list, flattening its expression tree, or starts with an empty list, and
 * it records whether OK will report an edit or an add. The sub-dialogs for adding, inserting and
 * editing conditions reply through the Mediator, and those callbacks change the list and rebuild
 * the readable Condition text. On OK the list is written out in the parser's syntax, parsed
 * against the field definitions of the local and remote translation memories, and published as a
 * Filter before the window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.Views;
using Controls = System.Windows.Controls;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// All state the view binds to is held in dependency properties, so bindings see changes
    /// without a separate notification interface.
    /// </summary>
    public class FilterViewModel : DependencyObject
    {
        /// <summary>
        /// Penalty, FilterName, Condition, Expressions, Operators and SelectedExpression all rerun
        /// UpdateCondition when their value changes. Parentheses and UseParentheses have no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty PenaltyProperty = DependencyProperty.Register(
            "Penalty", typeof (int), typeof (FilterViewModel),
            new PropertyMetadata(0, (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        public static readonly DependencyProperty FilterNameProperty = DependencyProperty.Register(
            "FilterName", typeof (string), typeof (FilterViewModel),
            new PropertyMetadata(string.Empty, (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        /// <summary>
        /// UpdateCondition assigns Condition, which reruns UpdateCondition once more. That second
        /// run produces the same string, and assigning an equal value raises no further change, so
        /// the loop ends.
        /// </summary>
        public static readonly DependencyProperty ConditionProperty = DependencyProperty.Register(
            "Condition", typeof (string), typeof (FilterViewModel),
            new PropertyMetadata(string.Empty, (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        /// <summary>
        /// This callback fires only when a different collection instance is assigned, not on Add,
        /// Insert or Remove. That is why the add, edit and insert handlers call UpdateCondition
        /// themselves.
        /// </summary>
        public static readonly DependencyProperty ExpressionsProperty = DependencyProperty.Register(
            "Expressions", typeof (ObservableCollection<AtomicContainer>), typeof (FilterViewModel),
            new PropertyMetadata(new ObservableCollection<AtomicContainer>(),
                (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        public static readonly DependencyProperty OperatorsProperty = DependencyProperty.Register(
            "Operators", typeof (ObservableCollection<Operator>), typeof (FilterViewModel),
            new PropertyMetadata(new ObservableCollection<Operator> {Operator.And, Operator.Or},
                (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        public static readonly DependencyProperty SelectedExpressionProperty = DependencyProperty.Register(
            "SelectedExpression", typeof (AtomicContainer), typeof (FilterViewModel),
            new PropertyMetadata(null, (sender, args) => (sender as FilterViewModel).UpdateCondition()));
        /// <summary>
        /// The choices 0 to 4 match the cases that SerializeFilter writes out for each parenthesis
        /// count.
        /// </summary>
        public static readonly DependencyProperty ParenthesesProperty = DependencyProperty.Register(
            "Parentheses", typeof (ObservableCollection<int>), typeof (FilterViewModel),
            new PropertyMetadata(new ObservableCollection<int> {0, 1, 2, 3, 4}));
        public static readonly DependencyProperty UseParenthesesProperty = DependencyProperty.Register(
            "UseParentheses", typeof (bool), typeof (FilterViewModel), new PropertyMetadata(false));

        /// <summary>
        /// Set by Configure. OKImplementation reads it to choose between the FilterEdited and
        /// FilterAdded messages.
        /// </summary>
        private FilterAction action;

        /// <summary>
        /// Listeners are registered before GetTranslationProviders is sent. A reply delivered
        /// during that notification therefore already finds OnTranslationProvidersCollectionChanged
        /// registered.
        /// </summary>
        public FilterViewModel()
        {
            InitializeCommands();
            InitializeListeners();
            InitializeTranslationProviders();
        }

        /// <summary>
        /// Must be assigned before Cancel runs, because Cancel closes it, and before an edit reply
        /// arrives, because OnFilterExpressionEdited refreshes its grid.
        /// </summary>
        public FilterWindow Window { get; set; }
        public int Penalty
        {
            get { return (int) GetValue(PenaltyProperty); }
            set { SetValue(PenaltyProperty, value); }
        }
        public string FilterName
        {
            get { return (string) GetValue(FilterNameProperty); }
            set { SetValue(FilterNameProperty, value); }
        }
        public string Condition
        {
            get { return (string) GetValue(ConditionProperty); }
            set { SetValue(ConditionProperty, value); }
        }
        public AtomicContainer SelectedExpression
        {
            get { return (AtomicContainer) GetValue(SelectedExpressionProperty); }
            set { SetValue(SelectedExpressionProperty, value); }
        }
        public ObservableCollection<AtomicContainer> Expressions
        {
            get { return (ObservableCollection<AtomicContainer>) GetValue(ExpressionsProperty); }
            set { SetValue(ExpressionsProperty, value); }
        }
        public ObservableCollection<Operator> Operators
        {
            get { return (ObservableCollection<Operator>) GetValue(OperatorsProperty); }
            set { SetValue(OperatorsProperty, value); }
        }
        public ObservableCollection<int> Parentheses
        {
            get { return (ObservableCollection<int>) GetValue(ParenthesesProperty); }
            set { SetValue(ParenthesesProperty, value); }
        }
        public bool UseParentheses
        {
            get { return (bool) GetValue(UseParenthesesProperty); }
            set { SetValue(UseParenthesesProperty, value); }
        }
        /// <summary>
        /// Assigned from the TranslationProvidersCollectionChanged message and read by
        /// GetFilterDefinitions when OK parses the filter.
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> TranslationProviders { get; set; }

        public ICommand OK { get; private set; }
        public ICommand Cancel { get; private set; }
        public ICommand AddFilterExpression { get; private set; }
        public ICommand InsertFilterExpression { get; private set; }
        public ICommand EditFilterExpression { get; private set; }
        public ICommand DeleteFilterExpression { get; private set; }

        /// <summary>
        /// Builds the display text from each condition's field name, its operator and a "Not"
        /// prefix when negated. Parentheses and values are not shown, and the last entry's operator
        /// is ignored. For example, A (negated, Or), B (And) and C give "Not [A] Or [B] And [C]".
        /// An empty or null list leaves the previous text unchanged.
        /// </summary>
        public void UpdateCondition()
        {
            if (Expressions == null || Expressions.Count == 0)
            {
                return;
            }

            var builder = new StringBuilder();

            // With a single entry only "[name]" is written, and IsNegated is not consulted.
            if (Expressions.Count == 1)
            {
                builder.Append(string.Format("[{0}]", Expressions[0].Expression.Value.Name));
            }
            else
            {
                var expressionsCount = Expressions.Count;

                for (int i = 0; i < expressionsCount - 1; i++)
                {
                    if (Expressions[i].IsNegated)
                    {
                        builder.Append(string.Format("Not [{0}] {1} ", Expressions[i].Expression.Value.Name, Expressions[i].Operator));
                    }
                    else
                    {
                        builder.Append(string.Format("[{0}] {1} ", Expressions[i].Expression.Value.Name, Expressions[i].Operator));
                    }
                }

                if (Expressions[expressionsCount - 1].IsNegated)
                {
                    builder.Append(string.Format("Not [{0}]", Expressions[expressionsCount - 1].Expression.Value.Name));
                }
                else
                {
                    builder.Append(string.Format("[{0}]", Expressions[expressionsCount - 1].Expression.Value.Name));
                }
            }

            Condition = builder.ToString();
        }

        /// <summary>
        /// For Edit, the name and penalty are copied and the list is rebuilt from the filter's
        /// expression. A lone atomic expression becomes one container with default flags, and a
        /// composed one is flattened by ParthFilter. Any other action starts an empty list.
        /// Assigning a new collection fires the Expressions callback while it is still empty, so
        /// Condition is not rebuilt from the loaded items here.
        /// </summary>
        public void Configure(FilterAction action, Filter filter)
        {
            if (action == FilterAction.Edit)
            {
                FilterName = filter.Name;
                Penalty = filter.Penalty;
                Expressions = new ObservableCollection<AtomicContainer>();

                var expression = filter.FilterExpression;

                if (expression is AtomicExpression)
                {
                    var atomicExpr = expression as AtomicExpression;
                    var atomicCont = new AtomicContainer
                    {
                        Expression = atomicExpr
                    };
                    Expressions.Add(atomicCont);
                }

                if (expression is ComposedExpression)
                {
                    // The linked list gathers leaves in walk order. The stack carries pending
                    // operators from composed nodes down to the leaves.
                    var expressionList = new LinkedList<AtomicContainer>();
                    var stack = new System.Collections.Generic.Stack<ComposedExpression.Operator>();

                    ParthFilter(expressionList, expression, stack);

                    foreach (var expr in expressionList)
                    {
                        Expressions.Add(expr);
                    }
                }
            }
            else
            {
                Expressions = new ObservableCollection<AtomicContainer>();
            }

            this.action = action;
        }

        private void InitializeCommands()
        {
            OK = new Command(OKImplementation, OKCanExecute);
            Cancel = new Command(CancelImplementation, CancelCanExecute);
            AddFilterExpression = new Command(AddFilterExpressionImplementation, AddFilterExpressionCanExecute);
            EditFilterExpression = new Command(EditFilterExpressionImplementation, EditFilterExpressionCanExecute);
            InsertFilterExpression = new Command(InsertFilterExpressionImplementation, InsertFilterExpressionCanExecute);
            DeleteFilterExpression = new Command(DeleteFilterExpressionImplementation, DeleteFilterExpressionCanExecute);
        }

        private void InitializeListeners()
        {
            // Four subscriptions are made, and CancelImplementation removes the first three. The
            // Mediator keeps only weak references to this instance in any case.
            Mediator.Instance.Register(OnFilterExpressionAdded, ViewModelMessages.FilterExpressionAdded);
            Mediator.Instance.Register(OnFilterExpressionEdited, ViewModelMessages.FilterExpressionEdited);
            Mediator.Instance.Register(OnFilterExpressionInserted, ViewModelMessages.FilterExpressionInserted);
            Mediator.Instance.Register(OnTranslationProvidersCollectionChanged,
                ViewModelMessages.TranslationProvidersCollectionChanged);
        }

        private void InitializeTranslationProviders()
        {
            Mediator.Instance.NotifyColleagues(ViewModelMessages.GetTranslationProviders, null);
        }

        /// <summary>
        /// The checks run in this order: a non-empty list, then a successful parse, then a
        /// non-empty name. The first failing check shows its message and leaves the dialog open.
        /// </summary>
        private void OKImplementation(object param)
        {
            if (Expressions == null || Expressions.Count == 0)
            {
                MessageBox.Show("Please, specify a condition.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // TryParseFilter returns false for any exception the parser throws, and each such
            // failure is reported with the parentheses message below.
            FilterExpression filterExpression;

            if (!TryParseFilter(out filterExpression))
            {
                MessageBox.Show("Filter expression contains imbalanced parentheses.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            if (string.IsNullOrEmpty(FilterName))
            {
                MessageBox.Show("Filter name should not be empty.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Filter names cannot contain spaces
            FilterName = FilterName.Replace(' ', '_');

            // Adjust invalid penalty values.
            if (Penalty < 0) Penalty = 0;
            // Penalty is clamped to 0..20, for example -3 becomes 0 and 25 becomes 20. Each
            // adjustment is a property change, so it also reruns UpdateCondition.
            if (Penalty > 20) Penalty = 20;

            var filter = new Filter(filterExpression, FilterName, Penalty);
            var message = (action == FilterAction.Edit) ? ViewModelMessages.FilterEdited : ViewModelMessages.FilterAdded;
            Mediator.Instance.NotifyColleagues(message, filter);
            // Reuses the Cancel path so the listeners are unregistered and the window closes once
            // the filter has been published.
            Cancel.Execute(0);
        }

        private bool OKCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Unregistering stops later expression-dialog replies from reaching this closed instance.
        /// The provider listener stays registered.
        /// </summary>
        private void CancelImplementation(object param)
        {
            Mediator.Instance.Unregister(OnFilterExpressionAdded, ViewModelMessages.FilterExpressionAdded);
            Mediator.Instance.Unregister(OnFilterExpressionEdited, ViewModelMessages.FilterExpressionEdited);
            Mediator.Instance.Unregister(OnFilterExpressionInserted, ViewModelMessages.FilterExpressionInserted);

            Window.Close();
        }

        private bool CancelCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Opens the sub-dialog modally. The new condition comes back through the
        /// FilterExpressionAdded message, handled by OnFilterExpressionAdded, not through a return
        /// value.
        /// </summary>
        private void AddFilterExpressionImplementation(object param)
        {
            var window = new FilterExpressionWindow(FilterAction.Add, null);
            window.ShowDialog();
        }

        private bool AddFilterExpressionCanExecute(object param)
        {
            return true;
        }

        private void InsertFilterExpressionImplementation(object param)
        {
            // The reply arrives as FilterExpressionInserted and is placed at the selected row's
            // position.
            var window = new FilterExpressionWindow(FilterAction.Insert, null);
            window.ShowDialog();
        }

        private bool InsertFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        private void EditFilterExpressionImplementation(object param)
        {
            // Passes the selected atomic expression so the dialog can show it for editing. The
            // command is enabled only while a row is selected.
            var window = new FilterExpressionWindow(FilterAction.Edit, SelectedExpression.Expression);
            window.ShowDialog();
        }

        private bool EditFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        private void DeleteFilterExpressionImplementation(object param)
        {
            // Removes the selected container by reference. Removal does not fire the Expressions
            // property callback.
            if (SelectedExpression != null)
            {
                Expressions.Remove(SelectedExpression);
            }
        }

        private bool DeleteFilterExpressionCanExecute(object param)
        {
            return SelectedExpression != null;
        }

        private void OnFilterExpressionAdded(object filterExpression)
        {
            var expression = filterExpression as AtomicExpression;

            if (expression != null)
            {
                // New conditions start un-negated with And as their joining operator and are
                // appended at the end. A payload that is not an AtomicExpression adds nothing, but
                // Condition is still rebuilt.
                var item = new AtomicContainer { Expression = expression, IsNegated = false, Operator = Operator.And };
                Expressions.Add(item);
            }

            UpdateCondition();
        }

        private void OnFilterExpressionEdited(object filterExpression)
        {
            var expression = filterExpression as AtomicExpression;

            if (expression != null)
            {
                // The expression is replaced inside the existing container, so its negation,
                // operator and parenthesis counts are kept. Because the collection itself does not
                // change, the grid is refreshed explicitly.
                SelectedExpression.Expression = expression;
                Window.filterGrid.Items.Refresh();
            }

            UpdateCondition();
        }

        private void OnFilterExpressionInserted(object filterExpression)
        {
            var expression = filterExpression as AtomicExpression;

            if (expression != null)
            {
                var item = new AtomicContainer { Expression = expression, IsNegated = false, Operator = Operator.And };
                // Inserting at the selected index puts the new item before the selection. For
                // example, A, B, C with B selected (index 1) becomes A, new, B, C.
                Expressions.Insert(GetSelectedExpressionIndex(), item);
            }

            UpdateCondition();
        }

        /// <summary>
        /// Compares by reference and returns -1 when nothing matches, including when
        /// SelectedExpression is null.
        /// </summary>
        private int GetSelectedExpressionIndex()
        {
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
        /// Any exception from FilterExpressionParser.Parse gives false with a null expression.
        /// Field definitions are gathered anew on each call.
        /// </summary>
        private bool TryParseFilter(out FilterExpression filterExpression)
        {
            var filterString = SerializeFilter();
            var fieldDefs = GetFilterDefinitions();

            try
            {
                filterExpression = FilterExpressionParser.Parse(filterString, fieldDefs.ToFieldDefinitions());
                return true;
            }
            catch (Exception)
            {
                filterExpression = null;
                return false; // imbalanced parentheses
            }
        }

        /// <summary>
        /// For each entry the output is: opening parentheses before the NOT, "!" when negated,
        /// opening parentheses before the expression, the expression's ToString, closing
        /// parentheses, and then "&amp;" or "|" unless it is the last entry. For example, A (PreNot
        /// 1, negated, Or) and B (Post 1) give "(!A|B)". Counts outside 0..4 match no case and
        /// write nothing.
        /// </summary>
        private string SerializeFilter()
        {
            var builder = new StringBuilder();
            var n = Expressions.Count;

            for (int i = 0; i < n; i++)
            {
                // Parentheses before NOT operator.
                switch (Expressions[i].PreNotParenthesesCount)
                {
                    case 0: builder.Append(string.Empty); break;
                    case 1: builder.Append("("); break;
                    case 2: builder.Append("(("); break;
                    case 3: builder.Append("((("); break;
                    case 4: builder.Append("(((("); break;
                }

                // NOT operator
                builder.Append(Expressions[i].IsNegated ? "!" : string.Empty);

                // Parentheses before the atomic expression
                switch (Expressions[i].PreExpressionParethesesCount)
                {
                    case 0: builder.Append(string.Empty); break;
                    case 1: builder.Append("("); break;
                    case 2: builder.Append("(("); break;
                    case 3: builder.Append("((("); break;
                    case 4: builder.Append("(((("); break;
                }

                // Atomic expression.
                builder.Append(Expressions[i].Expression.ToString());

                // Parentheses after the atomic expression
                switch (Expressions[i].PostExpressionParenthesesCount)
                {
                    case 0: builder.Append(string.Empty); break;
                    case 1: builder.Append(")"); break;
                    case 2: builder.Append("))"); break;
                    case 3: builder.Append(")))"); break;
                    case 4: builder.Append("))))"); break;
                }

                if (i != n - 1)
                    builder.Append((Expressions[i].Operator == Operator.And) ? '&' : '|');
            }

            return builder.ToString();
        }

        /// <summary>
        /// Collects field definitions from every local or remote translation-memory provider in
        /// TranslationProviders. Providers of any other type are skipped.
        /// </summary>
        private FieldDefinitionCollection GetFilterDefinitions()
        {
            var fieldDefs = new FieldDefinitionCollection();

            foreach (var translationProvider in TranslationProviders)
            {
                if (translationProvider.ProviderType == TranslationProviderContainer.ProviderTypes.LocalTranslationMemory
                    || translationProvider.ProviderType == TranslationProviderContainer.ProviderTypes.RemoteTranslationMemory)
                {
                    var translationMemory = translationProvider.TranslationProvider as ITranslationMemory;

                    foreach (var fieldDef in translationMemory.FieldDefinitions)
                    {
                        fieldDefs.Add((FieldDefinition)fieldDef);
                    }
                }
            }

            return fieldDefs;
        }

        /// <summary>
        /// Sums opening minus closing counts across all entries. For example, PreNot 1 and Post 1
        /// give 0, which returns true. Only the totals are compared, not where the parentheses
        /// fall.
        /// </summary>
        private bool ValidateParenthesesCount()
        {
            var parenthesesCount = 0;

            foreach (var pair in Expressions)
            {
                parenthesesCount += pair.PreExpressionParethesesCount;
                parenthesesCount += pair.PreNotParenthesesCount;
                parenthesesCount -= pair.PostExpressionParenthesesCount;
            }

            return parenthesesCount == 0;
        }

        /// <summary>
        /// Rebuilds the flat list from the expression tree by a pre-order walk. Each composed node
        /// pushes its operator and each atomic leaf pops at most one. For (A &amp; B) | C: push Or,
        /// push And, A pops And, B pops Or, C finds the stack empty and keeps its defaults, giving
        /// A And B Or C. A popped Not sets IsNegated and the leaf also pops the next stacked And/Or,
        /// if any, as its operator. Parentheses are not restored.
        /// </summary>
        private void ParthFilter(LinkedList<AtomicContainer> list, FilterExpression expression, System.Collections.Generic.Stack<ComposedExpression.Operator> stack)
        {
            if (expression is AtomicExpression)
            {
                var ae = new AtomicContainer() { Expression = (AtomicExpression)expression };
                if (stack.Count != 0)
                {
                    var op = stack.Pop();
                    if (op == ComposedExpression.Operator.Not)
                    {
                        ae.IsNegated = true;
                        // If the next stacked operator is another Not, it stays on the stack for a
                        // later leaf. In that case op remains Not, so neither of the lines below
                        // sets Operator.
                        if (stack.Count != 0 && stack.Peek() != ComposedExpression.Operator.Not) { op = stack.Pop(); }
                    }
                    if (op == ComposedExpression.Operator.Or) { ae.Operator = Operator.Or; }
                    if (op == ComposedExpression.Operator.And) { ae.Operator = Operator.And; }
                }
                list.AddLast(ae);
            }
            if(expression is ComposedExpression)
            {
                var ce = expression as ComposedExpression;
                stack.Push(ce.Op);
                ParthFilter(list, ce.LeftOperand, stack);
                ParthFilter(list, ce.RightOperand, stack);
            }
        }

        private void OnTranslationProvidersCollectionChanged(object param)
        {
            // A payload of any other type sets TranslationProviders to null.
            var items = param as ObservableCollection<TranslationProviderContainer>;
            TranslationProviders = items;
        }
    }
}
