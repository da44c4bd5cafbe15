using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The helper to manage the search result for segment for asynchronous search TM task.
    /// </summary>
    public interface ITaskSegmentSearchDataList : IEnumerable<TaskSegmentSearchData>
    {
        /// <summary>
        /// To find the search result for the matching segment without source.
        /// </summary>
        /// <param name="pid">paragraphUnitId</param> 
        /// <param name="sid">SegmentId</param> 
        /// <returns></returns>
        TaskSegmentSearchData Find(ParagraphUnitId pid, SegmentId sid);

        /// <summary>
        /// To clear the search result for the matching segment without source.
        /// </summary>
        void Clear();

        /// <summary>
        /// To add a pair of paragraphId and SegmentId
        /// </summary>
        /// <param name="segmentSearchData"></param>
        void Add(TaskSegmentSearchData segmentSearchData);

        /// <summary>
        /// Count of TaskSegmentSearchData in the collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// To search by the Index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        TaskSegmentSearchData this[int index] { get; }
    }
}
