/*
 * Keeps comments in a list in the order they were added and converts that list to and from a
 * compact XML string. Writing and then reading the XML keeps text, author, severity, version and
 * date, but not the comments' metadata, and a null text comes back empty. Cloning and AddComments
 * copy each comment instead of sharing it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// A set of comments, in the order they were added.
    /// </summary>
    [Serializable]
    public class CommentProperties : ICommentProperties
    {
        /// <summary>
        /// Clone replaces this list, so a clone holds copies of the comments rather than the same
        /// objects.
        /// </summary>
        private List<IComment> _comments = new List<IComment>();

        public IEnumerable<IComment> Comments => _comments;

        public int Count => _comments.Count;

        /// <summary>
        /// The comments as XML: a Comments element with a Comment element for each, whose text is the comment's text and
        /// whose attributes hold its author, date, severity and version. Setting it replaces the comments.
        /// </summary>
        public string Xml
        {
            get
            {
                var root = new XElement("Comments", _comments.Select(c =>
                {
                    // Severity is always written; a null text gives an empty element, which reads
                    // back as an empty string, not as null.
                    var element = new XElement("Comment", new XAttribute("severity", c.Severity), c.Text ?? string.Empty);
                    if (c.Author != null)
                    {
                        element.Add(new XAttribute("author", c.Author));
                    }
                    if (c.DateSpecified)
                    {
                        // The round-trip format keeps the DateTime's kind, which the setter
                        // restores by parsing with RoundtripKind.
                        element.Add(new XAttribute("date", c.Date.ToString("o", CultureInfo.InvariantCulture)));
                    }
                    if (c.Version != null)
                    {
                        element.Add(new XAttribute("version", c.Version));
                    }
                    return element;
                }));
                return root.ToString(SaveOptions.DisableFormatting);
            }
            set
            {
                // Clearing first means a null or empty string leaves the set empty; if parsing
                // fails, the exception comes after the clear and after any comments already read.
                _comments.Clear();
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                foreach (var element in XElement.Parse(value).Elements("Comment"))
                {
                    // A missing severity attribute reads as Undefined; a name that is not a
                    // Severity member makes Enum.Parse throw.
                    var severity = (Severity)Enum.Parse(typeof(Severity), (string)element.Attribute("severity") ?? nameof(Severity.Undefined));
                    var comment = new Comment(element.Value, (string)element.Attribute("author"), severity)
                    {
                        Version = (string)element.Attribute("version")
                    };
                    var date = (string)element.Attribute("date");
                    if (date != null)
                    {
                        // Setting Date also marks the comment as dated, so only comments that had
                        // a date attribute come back dated.
                        comment.Date = DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    }
                    _comments.Add(comment);
                }
            }
        }

        public void Add(IComment comment) => _comments.Add(comment ?? throw new ArgumentNullException(nameof(comment)));

        /// <summary>
        /// Adds copies of the other set's comments.
        /// </summary>
        public void AddComments(ICommentProperties comments)
        {
            if (comments == null)
            {
                return;
            }
            // ToList takes a snapshot first, so passing this same set doubles its comments instead
            // of failing because the list changed while being enumerated.
            foreach (var comment in comments.Comments.ToList())
            {
                _comments.Add((IComment)comment.Clone());
            }
        }

        public void Delete(IComment comment) => _comments.Remove(comment);

        public IComment GetItem(int index) => _comments[index];

        public object Clone() => new CommentProperties { _comments = _comments.Select(c => (IComment)c.Clone()).ToList() };

        /// <summary>
        /// Order matters: the same comments in a different order are not equal.
        /// </summary>
        public override bool Equals(object obj) => obj is CommentProperties other && other._comments.SequenceEqual(_comments);

        /// <summary>
        /// Hashes on the count only, which stays consistent with the order-sensitive Equals.
        /// </summary>
        public override int GetHashCode() => _comments.Count;
    }
}
