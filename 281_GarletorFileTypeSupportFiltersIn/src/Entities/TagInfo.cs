/*
 * Describes one tag found in text: its start and end index, its TagsEnum kind, a name and its
 * text. A new instance starts unplaced, with both indices at -1, TagsEnum.None and empty strings.
 * Copy produces a separate instance with the same five values, so edits to one do not affect the
 * other.
 */
#region Using Directives


using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Framework.Formatting;

#endregion

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    public class TagInfo
    {
        #region Constructors

        public TagInfo()
        {
            // -1 marks an index that has not been set yet.
            this.IndexStart = -1;
            this.IndexEnd = -1;

            this.TagID = TagsEnum.None;
            this.Name = string.Empty;
            this.Text = string.Empty;
        }

        #endregion

        #region Properties

        public int IndexStart
        {
            get;
            set;
        }

        public int IndexEnd
        {
            get;
            set;
        }

        public TagsEnum TagID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// returns a copy of this TagInfo
        /// </summary>
        public TagInfo Copy()
        {
            // All five properties are enums, ints or immutable strings, so the copy shares no
            // mutable state with the original.
            return new TagInfo()
            {
                IndexStart = this.IndexStart,
                IndexEnd = this.IndexEnd,
                TagID = this.TagID,
                Name = this.Name,
                Text = this.Text
            };
        }

        #endregion

        #region Override Methods

        public override string ToString()
        {
            // For TagID None and Text x this yields [None],[x].
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}],[{1}]", this.TagID.ToString(), this.Text);
        }

        #endregion
    }
}
