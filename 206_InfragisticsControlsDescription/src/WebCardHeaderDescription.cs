/*
 * Describes a card header through four content slots, Thumbnail, Title, Subtitle and Content, each
 * an object array. Each setter stores the array reference as given and reports the property name
 * to MarkDirty. Only replacing an array reaches MarkDirty; editing an element of the current array
 * does not. Type returns "WebCardHeader".
 */
using System.Runtime.CompilerServices;
using Infragistics.Controls.Description;

namespace Infragistics.Controls.Description
{
    [DontHide]
    [DontObfuscate]
    public class WebCardHeaderDescription : Description
    {
        #region Members
        /// <summary>
        /// All four fields start as null. A null slot is stored and reported like any other value,
        /// because no setter checks its input.
        /// </summary>
        private object[] _thumbnail;
        private object[] _title;
        private object[] _subtitle;
        private object[] _content;

        #endregion

        #region Properties
        public virtual string Type
        {
            get { return "WebCardHeader"; }
        }

        [ClientName("thumbnail")]
        public object[] Thumbnail
        {
            get { return _thumbnail; }
            set
            {
                _thumbnail = value;
                MarkDirty("Thumbnail");
            }
        }
        [ClientName("title")]
        public object[] Title
        {
            get { return _title; }
            set
            {
                _title = value;
                MarkDirty("Title");
            }
        }
        [ClientName("subtitle")]
        public object[] Subtitle
        {
            get { return _subtitle; }
            set
            {
                _subtitle = value;
                MarkDirty("Subtitle");
            }
        }
        [ClientName("content")]
        public object[] Content
        {
            get { return _content; }
            set
            {
                _content = value;
                MarkDirty("Content");
            }
        }
        #endregion

    }
}
