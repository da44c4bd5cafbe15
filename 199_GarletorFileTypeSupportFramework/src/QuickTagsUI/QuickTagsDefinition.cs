/*
 * Describes the elements and attributes a quick-tag editor can offer. AttributeInfo holds an
 * attribute's name, value type, optional list of allowed values and whether it is required.
 * ElementInfo holds an element's name, whether it is standalone and the attributes it accepts.
 * Both reject a null or empty name in their constructors and Name setters, and both return that
 * name from ToString, so any text display of them shows the name.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    public class AttributeInfo : IAttributeInfo
    {
        private string _name;
        private Type _dataType;
        private string[] _validValues;
        private bool _required;

        /// <summary>
        /// Defaults to a string-typed attribute with no value list that is not required.
        /// </summary>
        public AttributeInfo(string name) : this(name, typeof(string))
        {
        }

        public AttributeInfo(string name, Type dataType) : this(name, dataType, null, false)
        {
        }

        /// <summary>
        /// Only the name and type are checked; validValues may be null, in which case no list of
        /// allowed values is stored.
        /// </summary>
        public AttributeInfo(string name, Type dataType, string[] validValues, bool required)
        {
            if (String.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            if (dataType == null) throw new ArgumentNullException("dataType");

            _name = name;
            _dataType = dataType;
            _validValues = validValues;
            _required = required;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                _name = value;
            }
        }

        public string[] ValidValues
        {
            get
            {
                return _validValues;
            }
            set
            {
                _validValues = value;
            }
        }

        public Type DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("dataType");
                _dataType = value;
            }
        }

        public bool Required
        {
            get
            { return _required; }
            set
            { _required = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ElementInfo : IElementInfo
    {
        private string name;

        /// <summary>
        /// Leaves ValidAttributes null.
        /// </summary>
        public ElementInfo(string name, bool isStandAlone) : this(name, isStandAlone, null)
        {
        }

        public ElementInfo(string name, bool isStandAlone, IAttributeInfo[] validAttributes)
        {
            if (String.IsNullOrEmpty(name)) throw new ArgumentNullException("name");

            this.name = name;
            IsStandalone = isStandAlone;
            ValidAttributes = validAttributes;
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                name = value;
            }
        }

        /// <summary>
        /// Neither this property nor IsStandalone is validated, so null or any flag value is
        /// accepted.
        /// </summary>
        public IAttributeInfo[] ValidAttributes { get; set; }

        public bool IsStandalone { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
