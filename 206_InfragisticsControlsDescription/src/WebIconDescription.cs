/*
 * Describes an icon by IconName and Collection, a Mirrored flag and a Size string. Each setter
 * stores its value unchanged and reports its property name to MarkDirty. No value is checked, so a
 * null or empty IconName is kept as given. Type is virtual and returns "WebIcon".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebIconDescription : Description
    {
        #region Members
        private string _iconName;
        private string _collection;
        /// <summary>
        /// Mirrored is false until set, because it is a bool field with no initializer.
        /// </summary>
        private bool _mirrored;
        /// <summary>
        /// Size is a free-form string here; nothing in this class limits it to a fixed set of
        /// names.
        /// </summary>
        private string _size;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebIcon"; }
        }

        [ClientName("iconName")]
        public string IconName
        {
            get { return _iconName; }
            set
            {
                _iconName = value;
                MarkDirty("IconName");
            }
        }
        [ClientName("collection")]
        public string Collection
        {
            get { return _collection; }
            set
            {
                _collection = value;
                MarkDirty("Collection");
            }
        }
        [ClientName("mirrored")]
        public bool Mirrored
        {
            get { return _mirrored; }
            set
            {
                _mirrored = value;
                MarkDirty("Mirrored");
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
        #endregion

    }
}
