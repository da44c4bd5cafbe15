using System.ComponentModel;
using System.Drawing.Design;

namespace Garletor.TranslationStudio.Editor.TQA.TQAsViewPartWPF
{
    /// <summary>
    /// this class provides the backbone for proper data binding against the SeverityCombo source type
    /// </summary>
    public class SeverityModel
    {
        /// <summary>
        /// The Id is what identifies the severity, while the name is only the displayed label.
        /// </summary>
        public string SeverityID { get; set; }
        public string SeverityName { get; set; }

        public SeverityModel()
        { }
    }
}
