/*
 * Mutable token holding matched text, start index, length and optional next character. Index is
 * settable so MultiOptionsTokenizer can shift it into whole-string positions.
 */
using System;

namespace Garletor.SpellChecking.Api
{
	[Serializable]
	public class Token
	{
		private string _text;
		private int _index;
		private int _length;
		private char? _nextChar;

		public Token()
		{
		}

		public Token(string text, int index, int length, char? nextChar)
		{
			_text = text;
			_index = index;
			_length = length;
			_nextChar = nextChar;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}

		public int Length
		{
			get { return _length; }
			set { _length = value; }
		}

        /// <summary>
        /// Inclusive end: index 4 with length 3 gives 6; length 0 gives Index - 1.
        /// </summary>
        public int EndIndex => Index + Length - 1;
		public char? NextChar
		{
			get { return _nextChar; }
			set { _nextChar = value; }
		}
	}
}
