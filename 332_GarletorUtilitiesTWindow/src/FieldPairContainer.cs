/*
 * Wraps one translation memory field definition together with an editable value for a WPF view,
 * and keeps three forms of that value in step: the library FieldValue object, a single Value for
 * date, integer, string and single-picklist fields, and an observable list of name/checked pairs
 * for multi-value fields. The constructor fixes FieldValueType from the definition and, for
 * picklist and multiple-string fields, seeds the list with the definition's picklist names, all
 * unchecked. A stored value is loaded through the FieldValue setter. Edits from the view come back
 * through Value (handled by OnValueChanged) or through changes to the list, whose
 * CollectionChanged handler rebuilds FieldValue. ToString renders whichever form is current as
 * text for a grid cell.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Text;
using log4net;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.DataLayer;

namespace Garletor.Utilities.TWindow
{
    /// <summary>
    ///     Field container.
    /// </summary>
    public class FieldPairContainer
    {
        /// <summary>
        /// Logger named after this class; the methods below log their exceptions through it and
        /// return normally instead of rethrowing.
        /// </summary>
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FieldPairContainer(FieldDefinition definition)
        {
            // A definition is required because the setters and the rebuild methods read
            // FieldDefinition without a null check.
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            FieldDefinition = definition;
            this.values = new ObservableCollection<KeyValuePair<object, bool>>();

            // From here on, each add, replace or remove in the list raises
            // OnValuesCollectionChanged, which rebuilds fieldValue for the multi-value kinds.
            this.values.CollectionChanged += OnValuesCollectionChanged;

            // These are independent ifs rather than else-ifs, but the definition has a single
            // ValueType, so at most one matches; any other ValueType leaves FieldValueType at its
            // default.
            if (this.fieldDefinition.ValueType == FieldValueType.DateTime)
            {
                FieldValueType = FieldValueType.DateTime;
            }

            if (this.fieldDefinition.ValueType == FieldValueType.Integer)
            {
                FieldValueType = FieldValueType.Integer;
            }

            if (this.fieldDefinition.ValueType == FieldValueType.SingleString)
            {
                FieldValueType = FieldValueType.SingleString;
            }

            // Picklist fields start with one unchecked pair per picklist name: names Red and Green
            // give (Red,false) and (Green,false).
            if (this.fieldDefinition.ValueType == FieldValueType.SinglePicklist)
            {
                foreach (var item in FieldDefinition.PicklistItemNames)
                    this.values.Add(
                        new KeyValuePair<object, bool>(item, false));

                FieldValueType = FieldValueType.SinglePicklist;
            }

            // Multiple-string fields are seeded from the same picklist names; value stays null
            // because these fields are shown through Values.
            if (this.fieldDefinition.ValueType == FieldValueType.MultipleString)
            {
                foreach (var item in this.fieldDefinition.PicklistItemNames)
                    this.values.Add(
                        new KeyValuePair<object, bool>(item, false));

                this.value = null;
                FieldValueType = FieldValueType.MultipleString;
            }

            if (this.fieldDefinition.ValueType == FieldValueType.MultiplePicklist)
            {
                foreach (var item in FieldDefinition.PicklistItemNames)
                    this.values.Add(
                        new KeyValuePair<object, bool>(item, false));

                this.value = null;
                FieldValueType = FieldValueType.MultiplePicklist;
            }
        }

        #region Fields

        private FieldDefinition fieldDefinition;
        private FieldValue fieldValue;
        /// <summary>
        /// Name/checked pairs shown as check boxes or list entries; set to null once a scalar value
        /// is loaded or assigned.
        /// </summary>
        private ObservableCollection<KeyValuePair<object, bool>> values;
        /// <summary>
        /// Scalar value bound by the view: a DateTime, an int, a string, or for single picklists
        /// the selected item; null for multi-value fields.
        /// </summary>
        private object value;
        private FieldValueType fieldValueType;

        #endregion

        /// <summary>
        ///     Holds field definition.
        /// </summary>
        public FieldDefinition FieldDefinition
        {
            get => this.fieldDefinition;
            private set => this.fieldDefinition = value;
        }

        /// <summary>
        ///     Holds field value.
        /// </summary>
        public FieldValue FieldValue
        {
            get => this.fieldValue;
            set
            {
                // value must not be null, since its ValueType is read first, and its type must
                // match the definition's; a mismatch throws before any state changes.
                if (FieldDefinition.ValueType != value.ValueType)
                {
                    throw new ArgumentException("Type should match FieldDefinition.ValueType");
                }

                // DATETIME.
                if (value is DateTimeFieldValue)
                {
                    // Scalar kinds drop the list and expose the raw payload (here a DateTime) as
                    // value; the Integer and SingleString branches below do the same.
                    this.fieldValue = value;
                    this.fieldValueType = FieldValueType.DateTime;
                    this.values = null;
                    this.value = ((DateTimeFieldValue)value).Value;
                    return;
                }

                // INT.
                if (value is IntFieldValue)
                {
                    this.fieldValue = value;
                    this.fieldValueType = FieldValueType.Integer;
                    this.values = null;
                    this.value = ((IntFieldValue)value).Value;
                    return;
                }

                // SINGLE STRING.
                if (value is SingleStringFieldValue)
                {
                    this.fieldValue = value;
                    this.fieldValueType = FieldValueType.SingleString;
                    this.values = null;
                    this.value = ((SingleStringFieldValue)value).Value;
                    return;
                }

                // MULTIPLE PICKLIST.
                if (value is MultiplePicklistFieldValue)
                {
                    // Merges the stored selection into the seeded list: each stored name either
                    // checks the matching entry or is appended as a checked entry. For example,
                    // the list (A,false),(B,false) with stored B and C becomes
                    // (A,false),(B,true),(C,true).
                    var mpfv = value as MultiplePicklistFieldValue;
                    this.fieldValue = mpfv;
                    this.fieldValueType = FieldValueType.MultiplePicklist;

                    foreach (var item in mpfv.Values)
                    {
                        var index = -1;
                        // The scan keeps the last matching index; keys are compared with
                        // object.Equals, so string names match by value.
                        for (var i = 0; i < this.values.Count; i++)
                        {
                            if (Equals(this.values[i].Key, item.Name))
                            {
                                index = i;
                            }
                        }

                        if (index >= 0)
                        {
                            this.values[index] = new KeyValuePair<object, bool>(item.Name, true);
                        }
                        else
                        {
                            this.values.Add(new KeyValuePair<object, bool>(item.Name, true));
                        }
                    }

                    // Reassigned because each replace or add above raised
                    // OnValuesCollectionChanged, which had replaced fieldValue with a copy rebuilt
                    // from the checked entries.
                    this.fieldValue = mpfv;

                    this.value = null;
                    return;
                }

                // MULTIPLE STRING.
                if (value is MultipleStringFieldValue)
                {
                    var mpfv = value as MultipleStringFieldValue;
                    this.fieldValue = mpfv;
                    this.fieldValueType = FieldValueType.MultipleString;

                    // Each stored string is appended as an unchecked entry after any entries
                    // already in the list.
                    foreach (var item in mpfv.Values)
                    {
                        this.values.Add(new KeyValuePair<object, bool>(item, false));
                    }

                    this.value = null;
                    return;
                }

                // SINGLE PICKLIST.
                if (value is SinglePicklistFieldValue)
                {
                    var spfv = value as SinglePicklistFieldValue;

                    // The selected item's name must be one of the definition's picklist names;
                    // otherwise this throws before anything is stored.
                    if (!FieldDefinition.PicklistItemNames.Contains(spfv.Value.Name))
                    {
                        throw new ArgumentException(
                            "Value should be from picklist defined in FieldDefinition.Picklist object.");
                    }

                    this.fieldValue = value;
                    // The list is kept, and value holds the PicklistItem itself.
                    this.value = ((SinglePicklistFieldValue)value).Value;
                    return;
                }

                // Reached only for a FieldValue subclass that none of the branches above handle.
                throw new ArgumentException("Only objects if a type Garletor.LanguagePlatform.TranslationMemory.FieldValueType are supported.");
            }
        }

        /// <summary>
        ///     Helps binding in FieldPairContainer.cs to determine what data template will be used.
        /// </summary>
        public FieldValueType FieldValueType
        {
            // Read by FieldUpdateTemplateSelector to choose the editor template for this field.
            get => this.fieldValueType;
            private set => this.fieldValueType = value;
        }

        /// <summary>
        ///     If FiledValueType equals Picklist or MultiplePicklist, this will hold check boxes that should be displayed.
        /// </summary>
        public ObservableCollection<KeyValuePair<object, bool>> Values
        {
            get => this.values;
            private set => this.values = value;
        }

        /// <summary>
        ///     If FieldValueType equals Integer, Datetime or SinglePicklist, this will hold Object that should be displayed.
        ///     Datetime->DateTime object; Integer->int object; SinglePicklist -> string representation of selected item.
        /// </summary>
        public object Value
        {
            get => this.value;
            // Setting goes through OnValueChanged, which converts and checks the input and then
            // updates value and fieldValue together. Input of the wrong kind leaves both
            // unchanged, and null clears only value.
            set => OnValueChanged(value);
        }

        /// <summary>
        ///     ToString allows for easier reading in DataGrid.
        /// </summary>
        /// <returns>Field value as a string</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();

            try
            {
                // Builds the text from fieldValue for scalar kinds and from the list for
                // multi-value kinds. If an exception occurs, it is logged and whatever text was
                // built so far is returned.
                switch (this.fieldValueType)
                {
                    case FieldValueType.DateTime:
                        var dtFieldValue = this.fieldValue as DateTimeFieldValue;

                        if (dtFieldValue != null)
                        {
                            // Dates use the default format of the current culture.
                            sb.Append(dtFieldValue.Value.ToString(CultureInfo.CurrentCulture));
                        }

                        break;

                    case FieldValueType.Integer:
                        var intFieldValue = this.fieldValue as IntFieldValue;

                        if (intFieldValue != null)
                        {
                            sb.Append(intFieldValue.Value);
                        }

                        break;

                    case FieldValueType.SingleString:
                        var strFieldValue = this.fieldValue as SingleStringFieldValue;

                        if (strFieldValue != null)
                        {
                            sb.Append(strFieldValue.Value);
                        }

                        break;

                    case FieldValueType.SinglePicklist:
                        var singlePicklistFieldValue = this.fieldValue as SinglePicklistFieldValue;

                        if (singlePicklistFieldValue != null)
                        {
                            // Appends the PicklistItem through its own ToString.
                            sb.Append(singlePicklistFieldValue.Value);
                        }

                        break;

                    case FieldValueType.MultipleString:
                        // Multiple strings list every key; the multiple-picklist case below lists
                        // only checked keys.
                        for (int i = 0, ni = this.values.Count; i < ni; i++)
                        {
                            sb.Append(string.Format("{0}, ", this.values[i].Key));
                        }

                        // Removes the trailing ", " left by the loop, so "A, B, " becomes "A, B".
                        if (sb.Length > 3)
                        {
                            sb.Remove(sb.Length - 2, 2);
                        }

                        break;

                    case FieldValueType.MultiplePicklist:
                        for (int i = 0, ni = this.values.Count; i < ni; i++)
                        {
                            if (this.values[i].Value)
                            {
                                sb.Append(string.Format("{0}, ", this.values[i].Key));
                            }
                        }

                        if (sb.Length > 3)
                        {
                            sb.Remove(sb.Length - 2, 2);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(
                    "FieldPairContainer.ToString",
                    ex);
            }

            return sb.ToString();
        }

        /// <summary>
        ///     Based on a field type instantiates proper FieldValue from GARLETOR.LanguagePlatform.dll.
        /// </summary>
        public void InvalidateContainer()
        {
            try
            {
                // Rebuilds fieldValue from the current list for the two multi-value kinds, the
                // same work OnValuesCollectionChanged does, but on demand. Other kinds keep their
                // fieldValue.
                switch (FieldValueType)
                {
                    case FieldValueType.MultipleString:
                        {
                            var fieldValue = new MultipleStringFieldValue();
                            fieldValue.Name = FieldDefinition.Name;

                            foreach (var pair in Values)
                            {
                                // Entries with a null key are skipped. The checked flag is
                                // ignored, so every named entry is stored.
                                if (pair.Key != null)
                                {
                                    fieldValue.Add(pair.Key.ToString());
                                }
                            }

                            this.fieldValue = fieldValue;
                            break;
                        }

                    case FieldValueType.MultiplePicklist:
                        {
                            var fieldValue = new MultiplePicklistFieldValue();
                            fieldValue.Name = FieldDefinition.Name;

                            foreach (var pair in Values)
                            {
                                // Only checked entries become PicklistItems, each named from the
                                // key's text.
                                if (pair.Value)
                                {
                                    fieldValue.Values.Add(new PicklistItem(pair.Key.ToString()));
                                }
                            }

                            this.fieldValue = fieldValue;
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                this.logger.Error(
                    "FieldPairContainer.InvalidateContainer", e);
            }
        }

        /// <summary>
        ///     Handles Value changed.
        /// </summary>
        /// <param name="newValue"> New value. </param>
        private void OnValueChanged(object newValue)
        {
            try
            {
                // Null clears only the displayed value; fieldValue keeps its last object.
                if (newValue == null)
                {
                    this.value = null;
                    return;
                }

                // DateTime.
                if ((FieldValueType == FieldValueType.DateTime) && (newValue is DateTime))
                {
                    // Each branch applies only when the input suits the container's kind. Input of
                    // any other shape matches no branch and leaves the state as it was.
                    this.values = null;
                    this.value = newValue;
                    this.fieldValue = new DateTimeFieldValue(FieldDefinition.Name, (DateTime)newValue);
                }

                // Int.
                int outValue;

                // Accepts anything whose text parses as an int: 42 or "42" becomes 42, while "4.2"
                // or "abc" fail TryParse and are ignored.
                if ((FieldValueType == FieldValueType.Integer) && (int.TryParse(newValue.ToString(), out outValue)))
                {
                    this.values = null;
                    this.value = outValue;
                    this.fieldValue = new IntFieldValue(FieldDefinition.Name, outValue);
                }

                // Single string.
                if ((FieldValueType == FieldValueType.SingleString) && (newValue is string))
                {
                    this.values = null;
                    this.value = newValue;
                    this.fieldValue = new SingleStringFieldValue(FieldDefinition.Name, newValue.ToString());
                }

                // Single picklist.
                if ((FieldValueType == FieldValueType.SinglePicklist) && (newValue is KeyValuePair<object, bool>))
                {
                    // A picklist selection arrives as a name/checked pair and must match a list
                    // entry by reference (== on object keys), not by string value.
                    var kvp = (KeyValuePair<object, bool>)newValue;
                    var isValid = false;

                    foreach (var item in this.values)
                    {
                        if (item.Key == kvp.Key)
                        {
                            // value keeps the whole pair, while fieldValue gets a new PicklistItem
                            // named from its key.
                            this.value = newValue;
                            var newPicklistItem = new PicklistItem(kvp.Key.ToString());
                            this.fieldValue = new SinglePicklistFieldValue(FieldDefinition.Name, newPicklistItem);
                            isValid = true;
                        }
                    }

                    if (!isValid)
                    {
                        // This throw is caught by the catch below and only logged, so callers of
                        // the Value setter see no exception.
                        throw new ArgumentException("New value should be one from picklist items.");
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(
                    "FieldPairContainer.OnValueChanged",
                    ex);
            }
        }

        /// <summary>
        /// Raised for every add, replace, remove or reset of the list, so fieldValue follows
        /// check-box and list edits. The multiple-string case keeps every non-null key and the
        /// multiple-picklist case only checked ones, the same rules as InvalidateContainer.
        /// </summary>
        private void OnValuesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (FieldValueType)
                {
                    case FieldValueType.MultipleString:
                        {
                            var fieldValue = new MultipleStringFieldValue();
                            fieldValue.Name = FieldDefinition.Name;

                            foreach (var pair in Values)
                            {
                                if (pair.Key != null)
                                {
                                    fieldValue.Add(pair.Key.ToString());
                                }
                            }

                            this.fieldValue = fieldValue;
                            break;
                        }

                    case FieldValueType.MultiplePicklist:
                        {
                            var fieldValue = new MultiplePicklistFieldValue();
                            fieldValue.Name = FieldDefinition.Name;

                            foreach (var pair in Values)
                            {
                                if (pair.Value)
                                {
                                    fieldValue.Values.Add(new PicklistItem(pair.Key.ToString()));
                                }
                            }

                            this.fieldValue = fieldValue;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                this.logger.Error(
                    "FiledPairContainer.OnValuesCollectionChanged",
                    ex);
            }
        }
    }
}
