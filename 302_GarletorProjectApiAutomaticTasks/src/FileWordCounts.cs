/*
 * Word counts tied to one file name: they are built over the given analysis bands, and Increment
 * adds another instance's counts through the base class, then takes that instance's Filename as
 * its own.
 */
using Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks
{
    public class FileWordCounts : WordCounts
    {
        public FileWordCounts(IAnalysisBand[] bands) : base(bands)
        {
        }

        private string _filename;
        public string Filename
        {
            get => _filename;
            set => _filename = value;
        }
        public void Increment(FileWordCounts fileWordCounts)
        {
            base.Increment(fileWordCounts);

            Filename = fileWordCounts.Filename;
        }
    }
}
