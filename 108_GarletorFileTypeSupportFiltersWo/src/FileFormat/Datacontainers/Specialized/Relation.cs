/*
 * Describes a relationship by its type and target, with flags for hyperlink and sharing. Its text
 * content is simply the target.
 */
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using System;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers.Specialized
{
    class Relation : AbstractResource
    {
        public string Type { get; set; }

        public string Target { get; set; }

        public bool Hyperlinked { get; set; }

        public bool Shared { get; set; }

        public override void SetContext(string contextName, AbstractResource value)
        {
            throw new NotImplementedException();
        }
        public override void SetContextList(string listName)
        {
            throw new NotImplementedException();
        }
        public override void SetSegmentId(string segmentId)
        {
            throw new NotImplementedException();
        }
        public override void SetContextTable(string tableName)
        {
            throw new NotImplementedException();
        }
        public override AbstractResource GetContext(string contextName)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns Target as the text, so a relation whose Target was never set yields null.
        /// </summary>
        public override string GetTextContent()
        {
            return Target;
        }
    }
}
