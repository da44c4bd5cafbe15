/*
 * Writes a summary as headings, paragraphs, bulleted lists and label/text tables. Each list and
 * table has its own start and end methods around the items or rows written inside it.
 */
namespace Garletor.Desktop.Platform.Wizard
{
    public interface IWizardSummaryWriter
    {
        void WriteHeading(string text);

       
        void WriteParagraph(string text);

       
        void WriteBulletedListStart();

     
        void WriteBulletedListItem(string text);

      
        void WriteBulletedListEnd();

       
        void WriterTableStart();

       
        void WriteTableRow(string label, string text);

       
        void WriterTableEnd();
    }
}
