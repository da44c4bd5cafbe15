/*
 * CommentSegments is a typed list of CommentSegment built on CollectionBase. CommentsFile is the
 * root "File" object: it holds file-level comments and the segment list. Loading and saving both
 * pass one static serializer to the base class helpers.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    public class CommentSegments : CollectionBase
    {
        public CommentSegment this[int index]
        {
            // Read-only indexer. An index outside 0 to Count-1 throws from the inner ArrayList.
            get { return (CommentSegment)InnerList[index]; }
        }

        /// <summary>
        /// Add a <see cref="CommentSegment"/>
        /// </summary>
        public void Add(CommentSegment segment)
        {
            // Adds straight to InnerList, so CollectionBase's OnInsert and OnValidate hooks are
            // not called.
            InnerList.Add(segment);
        }

        /// <summary>
        /// Add multiple <see cref="CommentSegments"/>
        /// </summary>
        public void Add(CommentSegments segments)
        {
            // Passing this same collection would change the list while it is being enumerated, and
            // the enumerator then throws.
            foreach (CommentSegment segment in segments)
            {
                Add(segment);
            }
        }
    }

    [XmlType("File")]
    public class CommentsFile : CommentSerializable
    {
        private static readonly XmlSerializer CommentsSerializer = CreateXmlSerializer("File", typeof(CommentsFile));

        public CommentsFile()
        {
            Comments = new Comments();
            Segments = new CommentSegments();
        }

        public static CommentsFile LoadFromFile(String filename)
        {
            // The base helper returns an object, so the result is cast back to CommentsFile.
            return (CommentsFile)LoadFromFile(filename, CommentsSerializer);
        }

        public void SerializeToFile(String filename)
        {
            SerializeToFile(filename, CommentsSerializer);
        }

        /// <summary>
        /// Comments associated with the TTX.
        /// </summary>
        public Comments Comments { get; set; }

        /// <summary>
        /// Comment segments.
        /// </summary>
        public CommentSegments Segments { get; set; }
    }
}
