/*
 * Event data carrying the word added to or removed from a spell checker.
 */
using System;

namespace Garletor.SpellChecking.Api
{
    public class SpellCheckerWordEventArgs : EventArgs
    {
        public SpellCheckerWordEventArgs(string word)
        {
            Word = word;
        }

        public string Word { get; }
    }
}
