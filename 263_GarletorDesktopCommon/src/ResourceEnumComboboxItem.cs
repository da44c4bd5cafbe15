namespace Garletor.Desktop.Common {
    
    using System;
    using Garletor.Desktop.Common;
    using System.Collections;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Enum as a combobox item.
    /// You can get the value from SelectedItem.Value
    /// </summary>
    public class ResourceEnumComboboxItem {
        public object _value;
        
        public string _text;
        
        /// <summary>
        /// Constructs an instance using the default resource lookup path: $(ClassType).$(valueAsString)
        /// </summary>
        public ResourceEnumComboboxItem(object value) : 
                this(value, value.GetType()) {
        }
        
        /// <summary>
        /// Constructs an instance using the specified resource type lookup path: $(LookupType).$(ClassType).$(valueAsString)
        /// </summary>
        public ResourceEnumComboboxItem(object value, Type resourceType) {
            _value = value;
            // The key is the enum type name plus the value name, looked up under resourceType; for
            // value Red of enum Color the key is "Color.Red". A null value throws on GetType.
            _text = ResourceHelper.GetString(resourceType, string.Format("{0}.{1}", value.GetType().Name, value));
        }
        
        public object Value {
            get {
                return _value;
            }
        }
        
        public string ValueString {
            get {
                return _value.ToString();
            }
        }
        
        /// <summary>
        /// Value to display in the combobox, initialized from resources.
        /// </summary>
        public string Text {
            get {
                return _text;
            }
            set {
                _text = value;
            }
        }
        
        /// <summary>
        /// Returns the value of Text
        /// </summary>
        public override string ToString() {
            // Returning Text means a combo box with no DisplayMember still shows the localized
            // text.
            return _text;
        }
        
        /// <summary>
        /// Fills a combobox based on the enum type.
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="valueMember"></param>
        /// <param name="displayMember"></param>
        public static void FillComboBox(ComboBox comboBox, string valueMember, string displayMember, Type enumType) {
            ArrayList dataSource = new ArrayList();
            // Enum.GetValues yields values sorted by underlying value rather than declaration
            // order, and aliases appear once per name; a non-enum type throws ArgumentException.
            foreach (object value in Enum.GetValues(enumType)) {
                dataSource.Add(new ResourceEnumComboboxItem(value));
            }
            // The members are set before DataSource so the list binds to them straight away.
            comboBox.ValueMember = valueMember;
            comboBox.DisplayMember = displayMember;
            comboBox.DataSource = dataSource;
        }
        
        /// <summary>
        /// Fills a combobox based on the enum type.
        /// </summary>
        public static void FillComboBox(ComboBox comboBox, Type enumType) {
            // "Value" and "Text" match this class's properties, so SelectedValue yields the enum
            // value itself.
            FillComboBox(comboBox, "Value", "Text", enumType);
        }
        
        /// <summary>
        /// Fills a combobox based on the enum type.
        /// </summary>
        public static void FillComboBox(ComboBox comboBox, string valueMember, string displayMember, Type enumType, Type resourceType) {
            ArrayList dataSource = new ArrayList();
            foreach (object value in Enum.GetValues(enumType)) {
                dataSource.Add(new ResourceEnumComboboxItem(value, resourceType));
            }
            comboBox.ValueMember = valueMember;
            comboBox.DisplayMember = displayMember;
            comboBox.DataSource = dataSource;
        }
        
        /// <summary>
        /// Fills a combobox based on the enum type.
        /// </summary>
        public static void FillComboBox(ComboBox comboBox, Type enumType, Type resourceType) {
            // Same defaults as the overload above, but the text comes from resourceType's
            // resources.
            FillComboBox(comboBox, "Value", "Text", enumType, resourceType);
        }
    }
}
