/*
 * Holds one comment's text, author, severity, version and metadata, together with a date whose
 * presence is tracked by a separate flag.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// A comment on content.
    /// </summary>
    [Serializable]
    public class Comment : MetaDataContainer, IComment
    {
        private DateTime _date;

        public Comment(string text, string author, Severity severity)
        {
            Text = text;
            Author = author;
            Severity = severity;
        }

        public string Text { get; set; }

        public string Author { get; set; }

        /// <summary>
        /// Setting the date marks it as specified.
        /// </summary>
        public DateTime Date
        {
            get => _date;
            set
            {
                // Any assignment, even of default(DateTime), sets the flag; setting DateSpecified
                // directly can clear it again afterwards.
                _date = value;
                DateSpecified = true;
            }
        }

        public bool DateSpecified { get; set; }

        public Severity Severity { get; set; }

        public string Version { get; set; }

        public override bool Equals(object obj)
        {
            // Dates are compared only when this comment has one, so two undated comments are equal
            // whatever their stored dates.
            return MetaDataEquals(obj) && obj is Comment other && other.Text == Text && other.Author == Author
                && other.DateSpecified == DateSpecified && (!DateSpecified || other.Date == Date)
                && other.Severity == Severity && other.Version == Version;
        }

        /// <summary>
        /// Hashes the text only, which equal comments always share.
        /// </summary>
        public override int GetHashCode() => Text == null ? 0 : Text.GetHashCode();

        public override string ToString() => Text;
    }
}
