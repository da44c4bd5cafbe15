/*
 * Holds the settings of a button base control as a description object. Each property setter stores
 * its value in a private field and then passes the property's own name to MarkDirty. That name is
 * the C# property name, not the lower-case name in its ClientName attribute. No setter checks or
 * changes its value, so nulls and empty strings are stored as given. Type is a fixed string that a
 * subclass can override.
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebButtonBaseDescription : Description
    {
        #region Members
        private string _displayType;
        private string _href;
        private string _download;
        private string _target;
        private string _rel;
        private bool _disabled;
        private string _size;
        /// <summary>
        /// The fields _focus and _blur back FocusRef and BlurRef. The field names drop the Ref
        /// suffix, but the setters still report "FocusRef" and "BlurRef".
        /// </summary>
        private string _focus;
        private string _blur;

        #endregion

        #region Properties
        /// <summary>
        /// Returns the constant key "WebButtonBase", the same string
        /// WebButtonBaseDescriptionMetadata uses to register this description's constructor and
        /// metadata. It is virtual so a derived description can report its own key.
        /// </summary>
        public virtual string Type
        {
            get { return "WebButtonBase"; }
        }

        [ClientName("displayType")]
        public string DisplayType
        {
            get { return _displayType; }
            set
            {
                _displayType = value;
                MarkDirty("DisplayType");
            }
        }
        [ClientName("href")]
        public string Href
        {
            get { return _href; }
            set
            {
                _href = value;
                MarkDirty("Href");
            }
        }
        [ClientName("download")]
        public string Download
        {
            get { return _download; }
            set
            {
                _download = value;
                MarkDirty("Download");
            }
        }
        [ClientName("target")]
        public string Target
        {
            get { return _target; }
            set
            {
                _target = value;
                MarkDirty("Target");
            }
        }
        [ClientName("rel")]
        public string Rel
        {
            get { return _rel; }
            set
            {
                _rel = value;
                MarkDirty("Rel");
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
        [ClientName("size")]
        public string Size
        {
            get { return _size; }
            set
            {
                _size = value;
                MarkDirty("Size");
            }
        }
        /// <summary>
        /// Unlike the plain value properties above, this one is marked NativeProperty. The metadata
        /// entry for it is "EventRef::focus", so its string is described as an event reference
        /// rather than a display value.
        /// </summary>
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
