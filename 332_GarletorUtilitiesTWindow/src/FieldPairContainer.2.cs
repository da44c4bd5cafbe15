/*
 * Wraps one translation-memory field definition and keeps three views of its value in step: a
 * typed FieldValue, a plain Value for single-valued types, and an observable Values list of
 * key/selected pairs for picklist and multiple-string types. The constructor takes the value type
 * from the definition and seeds Values with the picklist item names, all unselected. Assigning
 * FieldValue copies a typed value in, while assigning Value goes through OnValueChanged, which
 * converts the input and builds a new FieldValue. Changes to Values trigger
 * OnValuesCollectionChanged, which rebuilds the multiple-valued FieldValue. InvalidateContainer
 * repeats that rebuild on demand, and ToString renders the current value as text.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.DataLayer;
using log4net;
using MultipleStringFieldValue = Garletor.LanguagePlatform.TranslationMemory.MultipleStringFieldValue;

namespace Garletor.Utilities.TWindow
{
    public class FieldPairContainer
    {
        #region Private Fields
        private readonly ILog logger = LogManager.GetLogger
            (MethodBase.GetCurrentMethod().DeclaringType);

        private FieldDefinition fieldDefinition;
        private FieldValue fieldValue;
        /// <summary>
        /// Each pair holds a key (a picklist name or a string entry) and a selected flag;
        /// multiple-string handling ignores the flag.
        /// </summary>
        private ObservableCollection<KeyValuePair<object, bool>> values;
        /// <summary>
        /// Plain value for DateTime, Integer, SingleString and SinglePicklist fields;
        /// multiple-valued types keep it null.
        /// </summary>
        private object value;
        private FieldValueType fieldValueType;
        #endregion

        #region Ctors
        /// <summary>
        /// A null definition throws ArgumentNullException. Only one of the type checks below can
        /// match, and a type not listed leaves FieldValueType at its default.
        /// </summary>
        public FieldPairContainer(FieldDefinition definition)
        {
            if (definition == null) throw new ArgumentNullException("definition");
            FieldDefinition = definition;
            values = new ObservableCollection<KeyValuePair<object, bool>>();
            // The handler is attached before seeding, so each Add below raises it, while
            // FieldValueType is assigned only after each loop.
            values.CollectionChanged += OnValuesCollectionChanged;
            if (fieldDefinition.ValueType == FieldValueType.DateTime)
            {
                FieldValueType = FieldValueType.DateTime;
            }
            if (fieldDefinition.ValueType == FieldValueType.Integer)
            {
                FieldValueType = FieldValueType.Integer;
            }
            if (fieldDefinition.ValueType == FieldValueType.SingleString)
            {
                FieldValueType = FieldValueType.SingleString;
            }
            if (fieldDefinition.ValueType == FieldValueType.SinglePicklist)
            {
                foreach (var item in FieldDefinition.PicklistItemNames)
                {
                    values.Add(new KeyValuePair<object, bool>(item, false));
                }
                FieldValueType = FieldValueType.SinglePicklist;
            }
            if (fieldDefinition.ValueType == FieldValueType.MultipleString)
                {
                    // Multiple-string fields are also seeded from the picklist names, with every
                    // entry unselected.
                    foreach (var item in fieldDefinition.PicklistItemNames)
                    {
                        values.Add(new KeyValuePair<object, bool>(item, false));
                    }
                    value = null;
                    FieldValueType = FieldValueType.MultipleString;
                }
            if (fieldDefinition.ValueType == FieldValueType.MultiplePicklist)
            {
                foreach (var item in FieldDefinition.PicklistItemNames)
                {
                    values.Add(new KeyValuePair<object, bool>(item, false));
                }
                value = null;

                FieldValueType = FieldValueType.MultiplePicklist;
            }
        }
        #endregion

        #region Properties Implementation
        /// <summary>
        /// Specifies the values that are possible to be assgined
        /// </summary>
        public FieldDefinition FieldDefinition
        {
            get => fieldDefinition; private set => fieldDefinition = value;
        }
        /// <summary>
        /// Value assigned to the field
        /// </summary>
        public FieldValue FieldValue
        {
            get => fieldValue;
            set
            {
                // Assigning a value whose ValueType differs from the definition's, for instance an
                // IntFieldValue for a DateTime field, throws before any state changes.
                if(FieldDefinition.ValueType != value.ValueType)
                    throw new ArgumentException("Type should match FieldDefinition.ValueType");

                if (value is DateTimeFieldValue dtFv)
                {
                    fieldValue = value;
                    fieldValueType = FieldValueType.DateTime;
                    // Scalar types drop the Values collection, so Values returns null afterwards;
                    // the handler stays attached to the dropped collection.
                    values = null;
                    this.value = dtFv.Value;
                }
                else if (value is IntFieldValue iFv)
                {
                    fieldValue = value;
                    fieldValueType = FieldValueType.Integer;
                    values = null;
                    this.value = iFv.Value;
                }
                else if (value is SingleStringFieldValue ssFv)
                {
                    fieldValue = value;
                    fieldValueType = FieldValueType.SingleString;
                    values = null;
                    this.value = ssFv.Value;
                }
                else if (value is MultiplePicklistFieldValue mplFv)
                {
                    // Multiple picklists mark the incoming names selected in Values; multiple
                    // strings append them unselected. Both clear Value.
                    fieldValueType = FieldValueType.MultiplePicklist;
                    // fieldValueType is set before these edits; each replacement and Add raises
                    // CollectionChanged, and the handler picks its case from that type. Names
                    // match as strings: Values {A,false},{B,false} with incoming [B,C] becomes
                    // {A,false},{B,true},{C,true}, and selected entries missing from the incoming
                    // names stay selected. The assignment after the loops replaces whatever the
                    // handler built in between.
                    var names = mplFv.Values.Select(v => v.Name).ToList();
                    for (var i = 0; i < values.Count; i++)
                    {
                        if (names.Contains(values[i].Key?.ToString()))
                            values[i] = new KeyValuePair<object, bool>(values[i].Key, true);
                    }
                    foreach (var name in names)
                    {
                        if (!values.Any(v => Equals(v.Key?.ToString(), name)))
                            values.Add(new KeyValuePair<object, bool>(name, true));
                    }
                    fieldValue = mplFv;
                    this.value = null;
                }
                else if (value is MultipleStringFieldValue msFv)
                {
                    // Each Add raises CollectionChanged, whose handler rebuilds fieldValue from
                    // every key in Values, so msFv survives only when it has no values. Entries
                    // are appended without clearing or de-duplicating: Values {x} plus incoming
                    // [y] gives {x,y}, and assigning [y] again gives {x,y,y}.
                    fieldValue = msFv;
                    fieldValueType = FieldValueType.MultipleString;
                    foreach (var item in msFv.Values)
                    {
                        values.Add(new KeyValuePair<object, bool>(item, false));
                    }
                    this.value = null;
                }
                else if (value is SinglePicklistFieldValue selectionFv)
                {
                    // Value, fieldValue and FieldValueType are all set in this branch.
                    if (FieldDefinition.PicklistItems.Contains(selectionFv.Value.Name))
                    {
                        // Value here holds the field value's own Value, whereas setting Value
                        // through OnValueChanged stores the KeyValuePair entry itself.
                        fieldValue = value;
                        fieldValueType = FieldValueType.SinglePicklist;
                        this.value = (value as SinglePicklistFieldValue).Value;
                    }
                    else
                        throw new ArgumentException("Value should be from picklist defined in " +
                            "FieldDefinition.Picklist object.");
                }
                else
                    throw new ArgumentException("Only objects if a type " +
                        "Garletor.LanguagePlatform.TranslationMemory.FieldValueType are supported.");
            }
        }
        /// <summary>
        /// Type of the value assigned to the field
        /// </summary>
        public FieldValueType FieldValueType
        {
            get => fieldValueType; private set => fieldValueType = value;
        }
        /// <summary>
        /// Collection of all assiciated with the field values
        /// </summary>
        public ObservableCollection<KeyValuePair<object,bool>> Values
        {
            get => values; private set => values = value;
        }
        /// <summary>
        /// Value of the field
        /// </summary>
        public object Value
        {
            get => value;
            set
            {
                // Setting Value routes through OnValueChanged, so input that does not fit the
                // field type is ignored and errors are logged rather than thrown.
                OnValueChanged(value);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Renders fieldValue for scalar types and the keys in Values for multiple-valued types;
        /// any exception is logged and the text built so far is returned.
        /// </summary>
        public override string ToString()
        {
            var strBuilder = new StringBuilder();
            try
            {
                switch (fieldValueType)
                {
                    case FieldValueType.DateTime:
                        // Dates use the current culture, so the same value prints differently
                        // depending on the user's locale.
                        if (fieldValue is DateTimeFieldValue dtFieldValue)
                            strBuilder.Append(dtFieldValue.Value.ToString
                            (CultureInfo.CurrentCulture));
                        break;
                    case FieldValueType.Integer:
                        if (fieldValue is IntFieldValue intFieldValue)
                            strBuilder.Append(intFieldValue.Value);
                        break;
                    case FieldValueType.SingleString:
                        if (fieldValue is SingleStringFieldValue sinStrFieldValue)
                            strBuilder.Append(sinStrFieldValue.Value);
                        break;
                    case FieldValueType.SinglePicklist:
                        if (fieldValue is SinglePicklistFieldValue sinPickFieldValue)
                            strBuilder.Append(sinPickFieldValue.Value);
                        break;
                    case FieldValueType.MultipleString:
                        // Every key is listed regardless of its flag: keys ab and cd give "ab, cd,
                        // ", and the trailing separator is then removed to give "ab, cd".
                        int smcount = values.Count;
                        for (var i = 0; i < smcount; i++)
                        {
                            strBuilder.Append($"{values[i].Key}, ");
                        }
                        if (strBuilder.Length > 3)
                            strBuilder.Remove(strBuilder.Length - 2, 2);
                        break;
                    case FieldValueType.MultiplePicklist:
                        int mpcount = values.Count;
                        for (var i = 0; i < mpcount; i++)
                        {
                            // Only selected picklist entries are listed.
                            if (values[i].Value)
                            {
                                strBuilder.Append($"{values[i].Key}, ");
                            }
                        }
                        if (strBuilder.Length > 3)
                            strBuilder.Remove(strBuilder.Length - 2, 2);
                        break;
                }
            }
            catch (Exception e)
            {
                logger.Error("FieldPairContainer.ToString", e);
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Rebuilds fieldValue from Values on demand, using the same rules as
        /// OnValuesCollectionChanged; other field types are left as they are. A failure, such as a
        /// selected picklist entry with a null key, is logged and leaves fieldValue unchanged.
        /// </summary>
        public void InvalidateContainer()
        {
            try
            {
                switch (FieldValueType)
                {
                    case FieldValueType.MultiplePicklist:
                        var multiplePicklist = new MultiplePicklistFieldValue
                        {
                            Name = FieldDefinition.Name
                        };
                        foreach (var item in Values)
                        {
                            if (item.Value)
                            {
                                multiplePicklist.Add(new PicklistItem(item.Key.ToString()));
                            }
                        }

                        fieldValue = multiplePicklist;
                        break;
                    case FieldValueType.MultipleString:
                        var multipleString = new MultipleStringFieldValue
                        {
                            Name = FieldDefinition.Name
                        };
                        foreach (var item in Values)
                        {
                            if (item.Key != null)
                            {
                                multipleString.Add(item.Key.ToString());
                            }
                        }
                        fieldValue = multipleString;
                        break;
                }
            }
            catch (Exception e)
            {
                logger.Error("FieldPairContainer.InvalidateContainer", e);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Converts input for the field's scalar type into both value and a new fieldValue; input
        /// of the wrong kind, or any input for a multiple-valued type, changes nothing.
        /// </summary>
        private void OnValueChanged(object newValue)
        {
            try
            {
                // Empty value
                if (newValue == null)
                {
                    value = null;
                    return;
                }

                if (FieldValueType == FieldValueType.DateTime)
                {
                    // Only an actual DateTime is accepted; a date string is ignored.
                    if (newValue is DateTime time)
                    {
                        values = null;
                        value = newValue;
                        fieldValue = new DateTimeFieldValue(FieldDefinition.Name, time);
                    }
                }

                if (FieldValueType == FieldValueType.Integer)
                {
                    // Input is parsed from its text form: 42 and "42" both give 42, while "4.5"
                    // fails and leaves everything unchanged.
                    if (int.TryParse(newValue.ToString(), out var enteredInt))
                    {
                        values = null;
                        value = enteredInt;
                        fieldValue = new IntFieldValue(FieldDefinition.Name, enteredInt);
                    }
                }

                if (FieldValueType == FieldValueType.SingleString)
                {
                    // Only strings are accepted here; other objects are not converted with
                    // ToString.
                    if (newValue is string)
                    {
                        values = null;
                        value = newValue;
                        fieldValue = new SingleStringFieldValue(FieldDefinition.Name,
                            newValue.ToString());
                    }
                }

                if (FieldValueType == FieldValueType.SinglePicklist)
                {
                    // Only a KeyValuePair entry is accepted. Keys are compared with == on object,
                    // which tests reference identity, so the entry's key must be the same instance
                    // held in Values, such as an entry taken from Values itself.
                    if (newValue is KeyValuePair<object, bool> entry)
                    {
                        bool found = false;
                        foreach (var item in values)
                        {
                            if (item.Key == entry.Key)
                            {
                                value = newValue;

                                var picklistItem = new PicklistItem(entry.Key.ToString());
                                fieldValue = new SinglePicklistFieldValue(FieldDefinition.Name, 
                                    picklistItem);

                                found = true;
                            }
                        }
                        // The exception for an unknown entry is caught and logged below, so the
                        // caller never sees it and value stays unchanged.
                        if(!found)
                            throw new ArgumentException("New value should be one " +
                                "from picklist items.");
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("FieldPairContainer.OnValueChanged", e);
            }
        }
        /// <summary>
        /// Runs on every Add, Remove or Replace in Values and rebuilds fieldValue from the whole
        /// list. Multiple picklists collect only selected keys, so {A,true},{B,false} gives a value
        /// holding A; multiple strings collect every non-null key whatever its flag. Other types
        /// leave fieldValue untouched.
        /// </summary>
        private void OnValuesCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            try
            {
                switch (FieldValueType)
                {
                    case FieldValueType.MultiplePicklist:
                        var multiplePicklist = new MultiplePicklistFieldValue
                        {
                            Name = FieldDefinition.Name
                        };
                        foreach (var item in Values)
                        {
                            if (item.Value)
                            {
                                multiplePicklist.Add(new PicklistItem(item.Key.ToString()));
                            }
                        }

                        fieldValue = multiplePicklist;
                        break;
                    case FieldValueType.MultipleString:
                        var multipleString = new MultipleStringFieldValue
                        {
                            Name = FieldDefinition.Name
                        };
                        foreach (var item in Values)
                        {
                            if (item.Key != null)
                            {
                                multipleString.Add(item.Key.ToString());
                            }
                        }
                        fieldValue = multipleString;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("FiledPairContainer.OnValuesCollectionChanged", ex);
            }
        }
        #endregion
    }
}
