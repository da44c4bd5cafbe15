/*
 * Holds translation counts for a single file by adding a file name to the counts inherited from
 * TranslateCounts.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    public class FileTranslateCounts : TranslateCounts
    {
        private string _filename;

        public FileTranslateCounts()
        {
        }

        public FileTranslateCounts(FileTranslateCounts fileTranslateCounts)
        {
            _filename = fileTranslateCounts.Filename;
            // Takes on the source's totals by adding them through the inherited Increment, after
            // copying its file name.
            Increment(fileTranslateCounts);
        }

        public string Filename { get => _filename; set => _filename = value; }
    }
}
