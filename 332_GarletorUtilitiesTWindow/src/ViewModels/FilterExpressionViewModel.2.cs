/*
 * Drives the dialog that builds or edits one atomic filter expression over a translation memory
 * field. At construction it asks the mediator for the translation providers, then lists the field
 * definitions of every file-based or server provider followed by a fixed set of system fields.
 * Choosing a field rebuilds the operators that fit its value type, and Configure picks the
 * starting field and operator and records whether the result will be added, inserted or replace an
 * edited expression. OK validates the field value, publishes the new AtomicExpression through the
 * mediator and closes the window; Cancel unregisters the listener and closes the window.
 */
using Garletor.Utilities.TWindow.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using log4net;

namespace Garletor.Utilities.TWindow.ViewModels
{
    public class FilterExpressionViewModel : DependencyObject
    {
        /// <summary>
        /// The metadata's default collection is one shared instance; InitializeFields assigns a
        /// fresh collection to each view model.
        /// </summary>
        public static readonly DependencyProperty FieldsProperty = DependencyProperty.Register("Fields", typeof(ObservableCollection<FieldPairContainer>), typeof(FilterExpressionViewModel), new PropertyMetadata(new ObservableCollection<FieldPairContainer>()));
        /// <summary>
        /// Every change of SelectedField runs OnSelectedFieldChanged, which replaces Operators with
        /// those that suit the new field's value type.
        /// </summary>
        public static readonly DependencyProperty SelectedFieldProperty = DependencyProperty.Register("SelectedField", typeof(FieldPairContainer), typeof(FilterExpressionViewModel), new PropertyMetadata(null, (obj, args) => (obj as FilterExpressionViewModel).OnSelectedFieldChanged()));
        public static readonly DependencyProperty OperatorsProperty = DependencyProperty.Register("Operators", typeof(ObservableCollection<AtomicExpression.Operator>), typeof(FilterExpressionViewModel), new PropertyMetadata(new ObservableCollection<AtomicExpression.Operator>()));
        public static readonly DependencyProperty SelectedOperatorProperty = DependencyProperty.Register("SelectedOperator", typeof(AtomicExpression.Operator), typeof(FilterExpressionViewModel), new PropertyMetadata());

        /// <summary>
        /// Chooses which mediator message OK sends; Configure overwrites it, so Add applies only
        /// when Configure is never called.
        /// </summary>
        private FilterAction action = FilterAction.Add;
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Listeners are registered before InitializeFields because the field loop reads
        /// TranslationProviders, which only OnTranslationProvidersCollectionChanged assigns; the
        /// provider request sent there depends on that handler already being registered so the list
        /// is set before the loop runs.
        /// </summary>
        public FilterExpressionViewModel()
        {
            InitializeCommands();
            InitializeListeners();
            InitializeFields();
        }

        #region Properties
        /// <summary>
        /// Must be set before a field is selected or a command runs, because OnSelectedFieldChanged
        /// and CancelImplementation both use it directly.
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
        /// Assigned only when a TranslationProvidersCollectionChanged message arrives; it stays
        /// null if none has arrived.
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> TranslationProviders
        {
            get;
            set;
        }

        public ICommand OK
        {
            get;
            private set;
        }

        public ICommand Cancel
        {
            get;
            private set;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// In Edit mode with an AtomicExpression, selects the field whose definition name matches
        /// the expression's field name and then its operator; First throws if no field has that
        /// name, and a non-atomic expression leaves nothing selected. Any other mode selects the
        /// first field, which always exists after construction because the system fields are always
        /// added.
        /// </summary>
        public void Configure(FilterAction action, FilterExpression expression)
        {
            if (action == FilterAction.Edit)
            {
                AtomicExpression ae = expression as AtomicExpression;
                if (ae != null)
                {
                    var fc = from f in Fields
                             where f.FieldDefinition.Name == ae.Value.Name
                             select f;

                    SelectedField = fc.First();
                    // Set after SelectedField because the field change rebuilds Operators and
                    // resets the operator combo box to its first entry, which would otherwise
                    // replace this value.
                    SelectedOperator = ae.Op;
                }
            }
            else
            {
                if (Fields.Count > 0)
                    SelectedField = Fields[0];
            }

            this.action = action;
        }
        #endregion

        #region Private methods
        private void InitializeCommands()
        {
            OK = new Command(OKImplementation, OKCanExecute);
            Cancel = new Command(CancelImplementation, CancelCanExecute);
        }

        private void InitializeFields()
        {
            // The fields below are read from TranslationProviders, so the provider list has to be
            // in place by the time this request returns.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.GetTranslationProviders, null);

            Fields = new ObservableCollection<FieldPairContainer>();
            foreach (TranslationProviderContainer tpc in TranslationProviders)
            {
                // Only these two provider types are cast to ITranslationMemory; their custom field
                // definitions come first in the list, ahead of the system fields.
                if (tpc.ProviderType == TranslationProviderContainer.ProviderTypes.FileBased || tpc.ProviderType == TranslationProviderContainer.ProviderTypes.Server)
                {
                    ITranslationMemory itm = tpc.TranslationProvider as ITranslationMemory;
                    foreach (Garletor.LanguagePlatform.TranslationMemoryApi.FieldDefinition fd in itm.FieldDefinitions)
                    {
                        FieldPairContainer fc = new FieldPairContainer(fd);
                        Fields.Add(fc);
                    }
                }
            }

            // System fields are appended after every provider's fields, so Fields always holds at
            // least these fifteen entries.
            FieldPairContainer f;
            f = new FieldPairContainer(SystemFieldDefinitions.CreatedAt);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.CreatedBy);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.LastChangedAt);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.LastChangedBy);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.LastUsedAt);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.LastUsedBy);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.PlainSourceTextLength);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.PlainTargetTextLength);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.SourceTagCount);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.SourceText);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.StructureContext);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.TargetTagCount);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.TargetText);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.TextContext);
            Fields.Add(f);
            f = new FieldPairContainer(SystemFieldDefinitions.UsageCount);
            Fields.Add(f);
        }

        private void InitializeListeners()
        {
            Mediator.Instance.Register(OnTranslationProvidersCollectionChanged, ViewModelMessages.TranslationProvidersCollectionChanged);
        }

        /// <summary>
        /// When validation fails the window stays open so the user can correct the value. Otherwise
        /// the expression is sent with a message chosen by action, and Cancel.Execute then
        /// unregisters the listener and closes the window; an exception is logged at debug level
        /// and the window is closed all the same.
        /// </summary>
        private void OKImplementation(object param)
        {
            try
            {
                if (!ValidateField())
                    return;

                AtomicExpression ae = new AtomicExpression(SelectedField.FieldValue, SelectedOperator);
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
                    // Any action value other than the three listed is reported as an addition.
                    default:
                        message = ViewModelMessages.FilterExpressionAdded;
                        break;
                }

                Mediator.Instance.NotifyColleagues(message, ae);

                Cancel.Execute(0);
            }
            catch (Exception ex)
            {
                logger.Debug("FilterExpressionViewModel.OKImplementation", ex);
                Cancel.Execute(0);
            }
        }

        private bool OKCanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Unregistering here stops a closed dialog from still receiving provider-change messages.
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
        /// DateTime and Integer fields get the six comparison operators; SingleString gets those
        /// plus Matches and Contains; SinglePicklist gets Equal and NotEqual; MultiplePicklist and
        /// MultipleString get Equal and Contains. Any other value type leaves the list empty.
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
                        Operators.Add(AtomicExpression.Operator.GreaterThan);
                        Operators.Add(AtomicExpression.Operator.SmallerThan);
                        Operators.Add(AtomicExpression.Operator.GreaterThanOrEqual);
                        Operators.Add(AtomicExpression.Operator.SmallerThanOrEqual);
                        break;

                    case FieldValueType.Integer:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        Operators.Add(AtomicExpression.Operator.GreaterThan);
                        Operators.Add(AtomicExpression.Operator.SmallerThan);
                        Operators.Add(AtomicExpression.Operator.GreaterThanOrEqual);
                        Operators.Add(AtomicExpression.Operator.SmallerThanOrEqual);
                        break;

                    case FieldValueType.SingleString:
                        Operators.Add(AtomicExpression.Operator.Equal);
                        Operators.Add(AtomicExpression.Operator.NotEqual);
                        Operators.Add(AtomicExpression.Operator.GreaterThan);
                        Operators.Add(AtomicExpression.Operator.SmallerThan);
                        Operators.Add(AtomicExpression.Operator.GreaterThanOrEqual);
                        Operators.Add(AtomicExpression.Operator.SmallerThanOrEqual);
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

                // Resets the operator choice to the first entry of the newly built list, so a
                // previously chosen operator does not carry over to a field type it may not suit.
                Window.operatorsComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows an error box and returns false on the first problem found; value types not handled
        /// below pass unchecked. For the two multiple types it also rebuilds
        /// SelectedField.FieldValue from the user's entries, which replaces the old value even when
        /// the check then fails.
        /// </summary>
        private bool ValidateField()
        {
            switch (SelectedField.FieldValueType)
            {
                case FieldValueType.DateTime:
                    // The cast fails both when no value is set and when the value has a different
                    // type, so either case is reported as null.
                    DateTimeFieldValue dtfValue = SelectedField.FieldValue as DateTimeFieldValue;
                    if (dtfValue == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;

                case FieldValueType.Integer:
                    IntFieldValue ifValue = SelectedField.FieldValue as IntFieldValue;
                    if (ifValue == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;

                case FieldValueType.MultiplePicklist:
                    // A fresh value is built on each OK, so earlier picks never add up: with
                    // Values A=true, B=false, C=true the list becomes items A and C, and with
                    // nothing checked it is empty and rejected.
                    SelectedField.FieldValue = new MultiplePicklistFieldValue(SelectedField.FieldDefinition.Name);
                    MultiplePicklistFieldValue mplfValue = SelectedField.FieldValue as MultiplePicklistFieldValue;
                    mplfValue.Values = new List<PicklistItem>();
                    foreach (Garletor.Utilities.TWindow.DataLayer.KeyValuePair<object, bool> kvp in SelectedField.Values)
                    {
                        if (kvp.Value)
                        {
                            mplfValue.Values.Add(new PicklistItem(kvp.Key.ToString()));
                        }
                    }

                    if (mplfValue.Values.Count == 0)
                    {
                        MessageBox.Show("At least one item should be selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;

                case FieldValueType.MultipleString:
                    // A null entry rejects the whole list at once, while empty strings are
                    // skipped: keys "x", "" and "y" give the list ["x", "y"], and a list made only
                    // of empty strings ends up empty and is rejected.
                    SelectedField.FieldValue = new MultipleStringFieldValue(SelectedField.FieldDefinition.Name);
                    MultipleStringFieldValue mslfValue = SelectedField.FieldValue as MultipleStringFieldValue;
                    List<string> lstValue = new List<string>();
                    foreach (Garletor.Utilities.TWindow.DataLayer.KeyValuePair<object, bool> kvp in SelectedField.Values)
                    {
                        if (kvp.Key == null)
                        {
                            MessageBox.Show("Multiply string list should contain at least one non-empty string.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(kvp.Key.ToString()))
                        {
                            lstValue.Add(kvp.Key.ToString());
                        }
                    }
                    mslfValue.Values = lstValue;

                    if (mslfValue.Values.Count() == 0)
                    {
                        MessageBox.Show("Multiply string list should contain at least one non-empty string.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;

                case FieldValueType.SinglePicklist:
                    SinglePicklistFieldValue splfValue = SelectedField.FieldValue as SinglePicklistFieldValue;
                    if (splfValue == null)
                    {
                        MessageBox.Show("Item should be selected.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;

                case FieldValueType.SingleString:
                    SingleStringFieldValue sslfValue = SelectedField.FieldValue as SingleStringFieldValue;
                    if (sslfValue == null)
                    {
                        MessageBox.Show("Field value should not be null.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    // Beyond a value being present, a single string must also be non-empty; a null
                    // Value is caught by this check as well.
                    if (string.IsNullOrEmpty(sslfValue.Value))
                    {
                        MessageBox.Show("String should not be empty.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// A payload that is not a provider collection sets TranslationProviders to null.
        /// </summary>
        private void OnTranslationProvidersCollectionChanged(object param)
        {
            ObservableCollection<TranslationProviderContainer> tpl = param as ObservableCollection<TranslationProviderContainer>;
            TranslationProviders = tpl;
        }
        #endregion
    }
}
