/*
 * Carries the text to insert and the font it was picked in, both fixed by the constructor and
 * read-only afterwards.
 */
using System;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Plugins.Symbols.CharMapWindow
{
    public class CharacterEventArgs : EventArgs
    {
		public CharacterEventArgs(string text, FontFamily fontFamily)
        {
            Text = text;
            FontFamily = fontFamily;
        }

        public string Text { get; private set; }

        public FontFamily FontFamily { get; private set; }
    }
}
