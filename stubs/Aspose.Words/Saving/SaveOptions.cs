// Stand-in for Aspose.Words' SaveOptions: the format a document is saved in.
namespace Aspose.Words.Saving
{
    public class SaveOptions
    {
        public SaveFormat SaveFormat { get; set; }
    }
}
