/*
 * Describes one numbering level: its text, picture, bullet and hidden flags, a tag position, and
 * an indentation fixed at construction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering
{
    internal class NumberingLevel
    {
        public string Text { get; set; }
        public string Indentation { get; private set; }
        public bool IsPicture { get; set; }
        public bool IsBullet { get; set; }
        public bool IsHidden { get; set; }
        public int LvlTextTagPosition { get; set; }

        /// <summary>
        /// The argument is stored as Indentation and cannot change afterwards.
        /// </summary>
        public NumberingLevel(string id)
        {
            Indentation = id;
        }

        /// <summary>
        /// Copies every property except IsHidden, which stays false in the copy.
        /// </summary>
        public NumberingLevel(NumberingLevel level)
        {
            Text = level.Text;
            Indentation = level.Indentation;
            LvlTextTagPosition = level.LvlTextTagPosition;
            IsPicture = level.IsPicture;
            IsBullet = level.IsBullet;
        }
    }
}
