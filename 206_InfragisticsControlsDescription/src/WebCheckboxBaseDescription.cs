/*
 * Holds the settings shared by checkbox-like controls: form values (Name, Value), state flags
 * (Disabled, Checked, Required, Invalid), label placement, an ARIA labelled-by reference and three
 * event references. Each setter stores its value unchanged and passes the property's own name to
 * MarkDirty. Type is virtual; WebCheckboxDescription overrides it to return "WebCheckbox" and
 * inherits all of these properties.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCheckboxBaseDescription : Description
    {
        #region Members
        private string _name;
        private string _value;
        private bool _disabled;
        /// <summary>
        /// The four bool flags start as false and are independent of one another. Nothing here
        /// stops Checked and Disabled, or Required and Invalid, from being true together.
        /// </summary>
        private bool _checked;
        private bool _required;
        private bool _invalid;
        /// <summary>
        /// LabelPosition is a plain string. The matching metadata names "Before" and "After", but
        /// the setter accepts any value.
        /// </summary>
        private string _labelPosition;
        private string _ariaLabelledby;
        /// <summary>
        /// _change, _focus and _blur back ChangeRef, FocusRef and BlurRef. The field names leave
        /// out Ref, while the names passed to MarkDirty keep it.
        /// </summary>
        private string _change;
        private string _focus;
        private string _blur;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebCheckboxBase"; }
        }

        [ClientName("name")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                MarkDirty("Name");
            }
        }
        [ClientName("value")]
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                MarkDirty("Value");
            }
        }
        [ClientName("disabled")]
        public bool Disabled
        {
            get { return _disabled; }
            set
            {
                _disabled = value;
                MarkDirty("Disabled");
            }
        }
        [ClientName("checked")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                MarkDirty("Checked");
            }
        }
        [ClientName("required")]
        public bool Required
        {
            get { return _required; }
            set
            {
                _required = value;
                MarkDirty("Required");
            }
        }
        [ClientName("invalid")]
        public bool Invalid
        {
            get { return _invalid; }
            set
            {
                _invalid = value;
                MarkDirty("Invalid");
            }
        }
        [ClientName("labelPosition")]
        public string LabelPosition
        {
            get { return _labelPosition; }
            set
            {
                _labelPosition = value;
                MarkDirty("LabelPosition");
            }
        }
        [ClientName("ariaLabelledby")]
        public string AriaLabelledby
        {
            get { return _ariaLabelledby; }
            set
            {
                _ariaLabelledby = value;
                MarkDirty("AriaLabelledby");
            }
        }
        /// <summary>
        /// NativeProperty and the client name "changeRef" set this property apart from the data
        /// properties. The metadata describes it as "EventRef::change".
        /// </summary>
        [NativeProperty]
        [ClientName("changeRef")]
        public string ChangeRef
        {
            get { return _change; }
            set
            {
                _change = value;
                MarkDirty("ChangeRef");
            }
        }
        [NativeProperty]
        [ClientName("focusRef")]
        public string FocusRef
        {
            get { return _focus; }
            set
            {
                _focus = value;
                MarkDirty("FocusRef");
            }
        }
        [NativeProperty]
        [ClientName("blurRef")]
        public string BlurRef
        {
            get { return _blur; }
            set
            {
                _blur = value;
                MarkDirty("BlurRef");
            }
        }
        #endregion

    }
}
