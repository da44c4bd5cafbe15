/*
 * Holds a settable Capacity that starts at 32768 (32 * 1024), and no check limits the values
 * assigned later.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    internal class Options
    {
        private const int Kilobyte = 1024;

        public Options()
        {
            Capacity = 32 * Kilobyte;
        }

        public int Capacity { get; set; }
    }
}
