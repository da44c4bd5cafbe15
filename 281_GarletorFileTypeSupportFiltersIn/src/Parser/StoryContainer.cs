/*
 * Holds one story's layout data (name, original frame order, master spread, coordinates, page
 * number) together with an optional temporary file holding its content. Size reads that file's
 * length on demand, and Dispose releases the file.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    internal class StoryContainer : IDisposable
    {
        /// <summary>
        /// Stays null until Size is read while File is set, then holds the cached length.
        /// </summary>
        private long? storySize = null;

        public StoryContainer(string storyName, int originalOrder, string masterSpreadName)
        {
            // Starts as an empty string rather than null.
            this.PageNumber = string.Empty;
            this.StoryName = storyName;
            this.OriginalFrameOrder = originalOrder;
            this.MasterSpreadName = masterSpreadName;
        }

        public string StoryName { get; private set; }

        public string MasterSpreadName { get; private set; }

        public double XCoordinate { get; set; }

        public double YCoordinate { get; set; }

        public string PageNumber { get; set; }

        public TempFileManager File { get; set; }

        public long Size
        {
            get
            {
                // The length is read once and cached; replacing File afterwards does not change
                // the reported size, and with no file the result is 0 and nothing is cached.
                if (File != null && storySize == null)
                {
                    FileInfo fi = new FileInfo(File.FilePath);
                    storySize = fi.Length;
                }
                return storySize ?? 0;
            }
        }

        public int OriginalFrameOrder { get; private set; }

        public void Dispose()
        {
            if (File != null)
            {
                File.Dispose();
            }
        }
    }
}
