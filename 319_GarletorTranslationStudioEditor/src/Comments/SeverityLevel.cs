/*
 * Holds a severity level's numeric id, icon and display name.
 */
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Comments
{
    public class SeverityLevel
    {
        public int Id { get; set; }
        public Icon Image { get; set; }
        public string Name { get; set; }
    }
}
