/*
 * Row formatter for the file list that paints a row's text in the system grey text colour when the
 * item's LastTaskFileAssignedToMe has Reference purpose and its project is imported; every other
 * row keeps the base colour.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Platform.UI.DataListControl;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class FileRowFormatter : DefaultRowFormatter
    {
        public FileRowFormatter(DataList list)
            : base(list)
        {
            // Greying is on by default, and callers can switch it off through the property.
            GreyOutReferenceFiles = true;
        }

        public bool GreyOutReferenceFiles
        {
            get;
            set;
        }

        public override Color GetForeColor(DataListRow row)
        {
            FileListItem file = row.DataObject.Obj as FileListItem;
            // All four conditions must hold; a missing task file ends the check before its purpose
            // is read.
            if      (file.LastTaskFileAssignedToMe != null &&
                     GreyOutReferenceFiles                 &&
                     file.LastTaskFileAssignedToMe.Purpose == FilePurpose.Reference &&
                     file.ProjectFile.Project.IsImported)
            {   
                return SystemColors.GrayText;
            }
            return base.GetForeColor (row);
        }
    }

}
