/*
 * Backs a dialog where the user builds or edits one filter condition over translation memory
 * fields: a field, an operator and a value. On construction it registers for provider-change
 * messages, asks the mediator for the current translation providers and fills Fields with the
 * custom fields of file-based and server memories, followed by fixed system fields. Configure must
 * then be called with the action and, for edits, the existing expression. Choosing a field
 * rebuilds the operator list that suits its value type. OK validates the value, wraps it in an
 * AtomicExpression, broadcasts it under a message chosen by the stored action and closes the
 * window through Cancel, which also unregisters the listener.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using log4net;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.Views;
using AtomicExpression = Garletor.LanguagePlatform.TranslationMemory.AtomicExpression;
using TranslationMemoryApi = Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    /// Dependency properties let the view bind to the field and operator lists, and let property
    /// callbacks react to selection changes.
    /// </summary>
    public class FilterExpressionViewModel : DependencyObject
    {
        #region Fields

        /// <summary>
        /// The default collection in the metadata is one instance shared by every view model;
        /// InitializeFields assigns a fresh collection per instance, so the default is only seen
        /// before construction finishes.
        /// </summary>
        public static readonly DependencyProperty FieldsProperty = DependencyProperty.Register("Fields", typeof(ObservableCollection<FieldPairContainer>), typeof(FilterExpressionViewModel), new PropertyMetadata(new ObservableCollection<FieldPairContainer>()));
        /// <summary>
        /// Every change of the selected field, including the one made by Configure, runs
        /// OnSelectedFieldChanged to rebuild Operators for that field's value type.
        /// </summary>
        public static readonly DependencyProperty SelectedFieldProperty = DependencyProperty.Register("SelectedField", typeof(FieldPairContainer), typeof(FilterExpressionViewModel), new PropertyMetadata(null, (obj, args) =>
        {
            FilterExpressionViewModel viewModel = (FilterExpressionViewModel)obj;

            viewModel.OnSelectedFieldChanged();
        }));
		public static readonly DependencyProperty OperatorsProperty = DependencyProperty.Register("Operators", typeof(ObservableCollection<AtomicExpression.Operator>), typeof(FilterExpressionViewModel), new PropertyMetadata(new ObservableCollection<AtomicExpression.Operator>()));
		public static readonly DependencyProperty SelectedOperatorProperty = DependencyProperty.Register("SelectedOperator", typeof(AtomicExpression.Operator), typeof(FilterExpressionViewModel), new PropertyMetadata(null));

        /// <summary>
        /// Logger keyed by the declaring type; it is used only to record exceptions caught in
        /// OKImplementation.
        /// </summary>
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set last by Configure and read by OKImplementation to choose the mediator message that
        /// announces the finished expression; until Configure runs it holds the enum's default
        /// value.
        /// </summary>
        private FilterAction action;

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: the listener must be registered before InitializeFields sends
        /// GetTranslationProviders, because InitializeFields reads TranslationProviders right
        /// afterwards and the only assignment shown is the listener's handler.
        /// </summary>
        public FilterExpressionViewModel()
        {
            InitializeCommands();
            InitializeListeners();
            InitializeFields();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Must be assigned before a field is selected or a command runs: OnSelectedFieldChanged
        /// resets its operator combo box and CancelImplementation closes it, and both throw
        /// NullReferenceException when it is null.
        /// </summary>
        public FilterExpressionWindow Window { get; set; }
        public ObservableCollection<FieldPairContainer> Fields
        {
            get { return (ObservableCollection<FieldPairContainer>)GetValue(FieldsProperty); }
            set { SetValue(FieldsProperty, value); }
        }
        public FieldPairContainer SelectedField
        {
            get { return (FieldPairContainer)GetValue(SelectedFieldProperty); }
            set { SetValue(SelectedFieldProperty, value); }
        }
        public ObservableCollection<AtomicExpression.Operator> Operators
        {
            get { return (ObservableCollection<AtomicExpression.Operator>)GetValue(OperatorsProperty); }
            set { SetValue(OperatorsProperty, value); }
        }
        public AtomicExpression.Operator SelectedOperator
        {
            get { return (AtomicExpression.Operator)GetValue(SelectedOperatorProperty); }
            set { SetValue(SelectedOperatorProperty, value); }
        }
        /// <summary>
        /// Filled through OnTranslationProvidersCollectionChanged; InitializeFields enumerates it,
        /// so a null value at that point makes the constructor throw.
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> TranslationProviders { get; set; }

        #endregion

        #region Commands

        public ICommand OK { get; private set; }
        public ICommand Cancel { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Prepares the dialog for one action. For Edit with an AtomicExpression, it selects the
        /// field whose definition name matches the expression's value name and then selects that
        /// expression's operator. Any other edit expression leaves nothing selected. Add and Insert
        /// select the first field when the list is not empty.
        /// </summary>
        public void Configure(FilterAction action, FilterExpression expression)
        {
            if (action == FilterAction.Edit)
            {
                AtomicExpression ae = expression as AtomicExpression;

                if (ae != null)
                {
                    // If several memories define a field with the same name, the earliest one in
                    // Fields wins; First throws InvalidOperationException when no field matches.
                    IEnumerable<FieldPairContainer> fields = from f in Fields where f.FieldDefinition.Name == ae.Value.Name select f;
                    SelectedField = fields.First();
                    // Set after SelectedField on purpose: selecting the field rebuilds Operators
                    // and moves the combo box to index 0, which would otherwise override the
                    // operator taken from the expression.
                    SelectedOperator = ae.Op;
                }
            }
            else
            {
                if (Fields.Count > 0)
                {
                    SelectedField = Fields[0];
                }
            }

            this.action = action;
        }

        #endregion

        #region Private Methods

        private void InitializeCommands()
        {
            OK = new Command(OKImplementation, OKCanExecute);
            Cancel = new Command(CancelImplementation, CancelCanExecute);
        }
        private void InitializeFields()
        {
            // The null payload is the request itself; the loop below relies on a handler having
            // set TranslationProviders by the time it runs.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.GetTranslationProviders, null);

            Fields = new ObservableCollection<FieldPairContainer>();

            foreach (TranslationProviderContainer tpContainer in TranslationProviders)
            {
                // Only file-based and server providers are read as translation memories. The cast
                // uses as, so a provider of either type that is not an ITranslationMemory fails
                // with NullReferenceException at FieldDefinitions.
                if (tpContainer.ProviderType == TranslationProviderContainer.ProviderTypes.FileBased || tpContainer.ProviderType == TranslationProviderContainer.ProviderTypes.Server)
                {
                    TranslationMemoryApi.ITranslationMemory translationMemory = tpContainer.TranslationProvider as TranslationMemoryApi.ITranslationMemory;

                    foreach (TranslationMemoryApi.FieldDefinition fd in translationMemory.FieldDefinitions)
                    {
                        FieldPairContainer f = new FieldPairContainer(fd);
                        Fields.Add(f);
                    }
                }
            }

            // System fields are appended after all custom fields in this fixed order. For example,
            // with one memory defining three fields the system fields start at index 3, and
            // Fields[0] stays a custom field.
            FieldPairContainer field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.CreatedAt);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.CreatedBy);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.LastChangedAt);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.LastChangedBy);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.LastUsedAt);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.LastUsedBy);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.PlainSourceTextLength);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.PlainTargetTextLength);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.SourceTagCount);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.SourceText);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.StructureContext);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.TargetTagCount);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.TargetText);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.TextContext);
            Fields.Add(field);
            field = new FieldPairContainer(TranslationMemoryApi.SystemFieldDefinitions.UsageCount);
            Fields.Add(field);
        }
        private void InitializeListeners()
        {
            Mediator.Instance.Register(OnTranslationProvidersCollectionChanged, ViewModelMessages.TranslationProvidersCollectionChanged);
        }

        /// <summary>
        /// A failed validation returns without closing, so the dialog stays open for the user to
        /// correct the value; success and exceptions both end in Cancel.Execute, which unregisters
        /// and closes.
        /// </summary>
        private void OKImplementation(object param)
        {
            try
            {
                if (!ValidateField())
                {
                    return;
                }

                // The expression holds SelectedField.FieldValue itself as prepared by
                // ValidateField; for multiple picklists and multiple strings that value has just
                // been rebuilt from the user's entries.
                AtomicExpression expression = new AtomicExpression(SelectedField.FieldValue, SelectedOperator);

                ViewModelMessages message;
                switch (action)
                {
                    case FilterAction.Add:
                        message = ViewModelMessages.FilterExpressionAdded;
                        break;
                    case FilterAction.Edit:
                        message = ViewModelMessages.FilterExpressionEdited;
                        break;
                    case FilterAction.Insert:
                        message = ViewModelMessages.FilterExpressionInserted;
                        break;
                    // Any action outside the three listed is announced as an addition.
                    default:
                        message = ViewModelMessages.FilterExpressionAdded;
                        break;
                }
                Mediator.Instance.NotifyColleagues(message, expression);

                Cancel.Execute(0);
            }
            catch (Exception ex)
            {
                // Errors are only logged at debug level and the window still closes; if the
                // exception came before NotifyColleagues, no expression is sent and the user sees
                // no message.
                logger.Debug("FilterExpressionViewModel.OKImplementation", ex);
                Cancel.Execute(0);
            }
        }
        private bool OKCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Unregistering first stops the mediator from calling back into a view model whose window
        /// has closed; both the OK and Cancel paths go through here.
        /// </summary>
        private void CancelImplementation(object param)
        {
            Mediator.Instance.Unregister(OnTranslationProvidersCollectionChanged, ViewModelMessages.TranslationProvidersCollectionChanged);

            Window.Close();
        }
        private bool CancelCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Operators is replaced by a new collection rather than cleared, so bindings see the
        /// change through the dependency property. For example, an Integer field yields six
        /// comparison operators, a SingleString field those six plus Matches and Contains for
        /// eight, and SinglePicklist only Equal and NotEqual. A value type not listed gets an empty
        /// list. A null selection leaves the previous list untouched.
        /// </summary>
        private void OnSelectedFieldChanged()
        {
            if (SelectedField != null)
            {
                Operators = new ObservableCollection<AtomicExpression.Operator>();

                switch (SelectedField.FieldValueType)
                {
                    case FieldValueType.DateTime:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        Operators.Add(AtomicExpression.Operator.Smaller);
                        Operators.Add(AtomicExpression.Operator.SmallerEqual);
                        Operators.Add(AtomicExpression.Operator.Greater);
                        Operators.Add(AtomicExpression.Operator.GreaterEqual);
                        break;
                    case FieldValueType.Integer:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        Operators.Add(AtomicExpression.Operator.Smaller);
                        Operators.Add(AtomicExpression.Operator.SmallerEqual);
                        Operators.Add(AtomicExpression.Operator.Greater);
                        Operators.Add(AtomicExpression.Operator.GreaterEqual);
                        break;
                    case FieldValueType.SingleString:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        Operators.Add(AtomicExpression.Operator.Smaller);
                        Operators.Add(AtomicExpression.Operator.SmallerEqual);
                        Operators.Add(AtomicExpression.Operator.Greater);
                        Operators.Add(AtomicExpression.Operator.GreaterEqual);
                        Operators.Add(AtomicExpression.Operator.Matches);
                        Operators.Add(AtomicExpression.Operator.Contains);
                        break;
                    case FieldValueType.SinglePicklist:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        break;
                    case FieldValueType.MultiplePicklist:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.Contains);
                        break;
                    case FieldValueType.MultipleString:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.Contains);
                        break;
                }

                // Index 0 selects Equal, which is the first entry for every listed value type.
                Window.operatorsComboBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Checks that the selected field carries a usable value for its type, showing an error box
        /// and returning false at the first problem. DateTime, Integer and SinglePicklist only
        /// check that FieldValue has the expected type; SingleString also requires non-empty text.
        /// The two multiple types rebuild FieldValue from SelectedField.Values before checking, and
        /// any type not listed passes.
        /// </summary>
        private bool ValidateField()
        {
            switch (SelectedField.FieldValueType)
            {
                case FieldValueType.DateTime:
                    DateTimeFieldValue dtfv = SelectedField.FieldValue as DateTimeFieldValue;
                    if (dtfv == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                case FieldValueType.Integer:
                    IntFieldValue ifv = SelectedField.FieldValue as IntFieldValue;
                    if (ifv == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                case FieldValueType.MultiplePicklist:
                    // A new value named after the field definition replaces whatever was stored,
                    // so the result reflects only the current check states, even when validation
                    // then fails.
                    SelectedField.FieldValue = new MultiplePicklistFieldValue(SelectedField.FieldDefinition.Name);
                    MultiplePicklistFieldValue mplfv = SelectedField.FieldValue as MultiplePicklistFieldValue;
                    mplfv.Values.Clear();

                    // Only entries whose flag is true become picklist items. For example, A
                    // checked, B unchecked and C checked gives items A and C; nothing checked
                    // leads to the error below.
                    foreach (DataLayer.KeyValuePair<object, bool> p in SelectedField.Values)
                    {
                        if (p.Value)
                        {
                            mplfv.Values.Add(new PicklistItem(p.Key.ToString()));
                        }
                    }

                    if (mplfv.Values.Count == 0)
                    {
                        MessageBox.Show("At least one item should be selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                case FieldValueType.MultipleString:
                    SelectedField.FieldValue = new MultipleStringFieldValue(SelectedField.FieldDefinition.Name);
                    MultipleStringFieldValue msfv = SelectedField.FieldValue as MultipleStringFieldValue;
                    List<string> listValues = new List<string>();
                    // A null key rejects the whole list at once, while empty strings are skipped.
                    // For example, "x", "" and "y" give the values x and y; a list of only empty
                    // strings reaches the count check and fails.
                    foreach (DataLayer.KeyValuePair<object, bool> p in SelectedField.Values)
                    {
                        if(p.Key == null)
                        {
                            MessageBox.Show("Multiply string list should contain at least one non-empty string.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                        else
                        {
                            if(!string.IsNullOrEmpty(p.Key.ToString()))
                            {
                                listValues.Add(p.Key.ToString());
                            }
                        }
                    }
                    // FieldValue was already replaced above, so a failed count check still leaves
                    // the new, empty MultipleStringFieldValue on the field.
                    msfv.Values = listValues;

                    if (msfv.Values.Count() == 0)
                    {
                        MessageBox.Show("Multiply string list should contain at least one non-empty string.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                case FieldValueType.SinglePicklist:
                    SinglePicklistFieldValue spfv = SelectedField.FieldValue as SinglePicklistFieldValue;
                    if (spfv == null)
                    {
                        MessageBox.Show("Item should be selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                case FieldValueType.SingleString:
                    SingleStringFieldValue ssfv = SelectedField.FieldValue as SingleStringFieldValue;
                    if (ssfv == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    if (string.IsNullOrEmpty(ssfv.Value))
                    {
                        MessageBox.Show("String should not be empty.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        private void OnTranslationProvidersCollectionChanged(object param)
        {
            // The cast uses as, so a payload that is not a provider collection sets
            // TranslationProviders to null, which InitializeFields cannot enumerate.
            ObservableCollection<TranslationProviderContainer> translationProviders = param as ObservableCollection<TranslationProviderContainer>;
            TranslationProviders = translationProviders;
        }

        #endregion
    }
}
