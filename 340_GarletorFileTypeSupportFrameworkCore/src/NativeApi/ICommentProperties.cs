using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A set of comments.
    /// </summary>
    public interface ICommentProperties : ICloneable
    {
        IEnumerable<IComment> Comments { get; }

        int Count { get; }

        /// <summary>
        /// The comments as XML.
        /// </summary>
        string Xml { get; set; }

        void Add(IComment comment);

        void AddComments(ICommentProperties comments);

        void Delete(IComment comment);

        IComment GetItem(int index);
    }
}
