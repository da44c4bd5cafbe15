/*
 * Holds one file name and its running count totals. The one-argument constructor starts from an
 * empty CountData, and the other stores the totals object it is given.
 */
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks.WordCount
{
    public class ChildFileWordCount
    {
        public ChildFileWordCount(string filename)
        {
            Filename = filename;
            Total = new CountData();
        }

        public ChildFileWordCount(string filename, ICountData total)
        {
            Filename = filename;
            Total = total;
        }

        public string Filename { get; set; }

        public virtual ICountData Total { get; set; }
    }
}
