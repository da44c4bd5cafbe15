// Stand-in for Aspose.Pdf's SaveFormat: the one format the project's files save a PDF document to.
namespace Aspose.Pdf
{
    public enum SaveFormat
    {
        /// <summary>A Word Open XML document (.docx).</summary>
        DocX
    }
}
