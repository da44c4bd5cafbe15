using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.Verification.QAChecker
{
	/// <summary>
	/// Holds per-script lists of punctuation kinds. Each list is built on first read of its
	/// property and the same instance is returned after that, so anything a caller adds or removes
	/// stays for the life of this object.
	/// </summary>
	internal class PunctGroups
	{
		private List<char> _FullStops;
		private List<char> _Exclamations;
		private List<char> _QuestionMarks;
		private List<char> _Colons;
		private List<char> _SemiColons;
		private List<char> _Elipses;
		private List<char> _Commas;
		private Hashtable _Brackets;
		private List<char> _Spaces;

		#region Properties

		/// <summary>
		/// Only this property reads these space characters. IsPunctuationChar and
		/// IsSamePunctuationGroup never consult them.
		/// </summary>
		public List<char> Spaces
		{
			get
			{
				if (_Spaces == null)
				{
					_Spaces = new List<char>();
					_Spaces.Add(' ');
					_Spaces.Add('\u00A0'); //NBSP
					_Spaces.Add('\u1680'); //OGHAM SPACE MARK
					_Spaces.Add('\u180E'); //MONGOLIAN VOWEL SEPARATOR
					_Spaces.Add('\u2002'); //EN SPACE
					_Spaces.Add('\u2003'); //EM SPACE
					_Spaces.Add('\u2004'); //THREE-PER-EM SPACE
					_Spaces.Add('\u2005'); //FOUR-PER-EM SPACE
					_Spaces.Add('\u2006'); //SIX-PER-EM SPACE
					_Spaces.Add('\u2007'); //FIGURE SPACE
					_Spaces.Add('\u2008'); //PUNCTUATION SPACE
					_Spaces.Add('\u2009'); //THIN SPACE
					_Spaces.Add('\u200A'); //HAIR SPACE
					_Spaces.Add('\u200B'); //ZERO WIDTH SPACE
					_Spaces.Add('\u200C'); //ZERO WIDTH NON-JOINER
					_Spaces.Add('\u200D'); //ZERO WIDTH JOINER
					_Spaces.Add('\u202F'); //NARROW NO-BREAK SPACE
					_Spaces.Add('\u205F'); //MEDIUM MATHEMATICAL SPACE
					_Spaces.Add('\u2060'); //WORD JOINER
					_Spaces.Add('\u3000'); //IDEOGRAPHIC SPACE
				}

				return _Spaces;
			}
		}

		//Key is opening char, value is closing char
		public Hashtable Brackets
		{
			// Hashtable.Add throws ArgumentException on a duplicate key, so repeating an opening
			// character below makes the first read of this property throw. Keys and values are
			// boxed chars, so a lookup must pass a char, not a one-character string.
			get
			{
				if (_Brackets == null)
				{
					_Brackets = new Hashtable();
					_Brackets.Add('\u301A', '\u301B');  //White Square Brackets
					_Brackets.Add('\u3008', '\u3009');  //Vertical Pointing Angle Bracket'
					_Brackets.Add('\u2329', '\u232A');  //Angle Brackets
					_Brackets.Add('\u300A', '\u300B');  //Double Angle Brackets
					_Brackets.Add('(', ')');
					_Brackets.Add('{', '}');
					_Brackets.Add('[', ']');
					_Brackets.Add('\u300C', '\u300D');  //Corner BracketsEnclosing Mark
					_Brackets.Add('\u300E', '\u300F');  //WHite Corner Brackets
					_Brackets.Add('\u3010', '\u3011');  //LENTICULAR BRACKET
					_Brackets.Add('\u3014', '\u3015');  //Tortoise Shell Bracket
					_Brackets.Add('\u3016', '\u3017');  //White Lenticular Brackets
					_Brackets.Add('\u3018', '\u3019');  //White Tortoise Shell Brackets
					_Brackets.Add('\uFF08', '\uFF09');  //FULLWIDTH LEFT PARENTHESIS
					_Brackets.Add('\uFF3B', '\uFF3D');  //FULLWIDTH LEFT SQUARE BRACKET
					_Brackets.Add('\uFF5B', '\uFF5D');  //FULLWIDTH LEFT CURLY BRACKET
					_Brackets.Add('\uFF62', '\uFF63');  //Halfwidth Left Corner Bracket
				}

				return _Brackets;
			}
		}

		public List<char> Commas
		{
			get
			{
				if (_Commas == null)
				{
					_Commas = new List<char>();
					// U+201A is a quotation mark, but because it is listed here it counts as a
					// comma in both checks.
					_Commas.Add(',');
					_Commas.Add('\u060C');  //ARABIC COMMA
					_Commas.Add('\u201A');  //SINGLE LOW-9 QUOTATION MARK
					_Commas.Add('\u3001');  //IDEOGRAPHIC COMMA. Also, only codepoints for ideographic punctuation marks. 
				}

				return _Commas;
			}
		}

		public List<char> Elipses
		{
			get
			{
				if (_Elipses == null)
				{
					_Elipses = new List<char>();
					_Elipses.Add('\u2026');  //ELLIPSIS
					_Elipses.Add('\u22EE');  //VERTICAL ELLIPSIS
					_Elipses.Add('\u22F0');  //UP RIGHT DIAGONAL ELLIPSIS
					_Elipses.Add('\u22EF');  //MIDLINE HORIZONTAL ELLIPSIS
					_Elipses.Add('\u22F1');  //DOWN RIGHT DIAGONAL ELLIPSIS
					_Elipses.Add('\u1801');  //MONGOLIAN ELLIPSIS
													//Lao Ellipsis (Can sometimes be used as full stop) 
					_Elipses.Add('\u0EAF'); //LAO ELLIPSIS
				}

				return _Elipses;
			}
		}

		public List<char> SemiColons
		{
			get
			{
				if (_SemiColons == null)
				{
					_SemiColons = new List<char>();
					_SemiColons.Add(';');
					_SemiColons.Add('\u061B');  // ARABIC SEMICOLON
					_SemiColons.Add('\u1364');  // ETHIOPIC SEMICOLON
					_SemiColons.Add('\uFE54');  // SMALL SEMICOLON
					_SemiColons.Add('\uFF1B');  // FULLWIDTH SEMICOLON
				}

				return _SemiColons;
			}
		}

		public List<char> Colons
		{
			get
			{
				if (_Colons == null)
				{
					_Colons = new List<char>();
					_Colons.Add(':');
					_Colons.Add('\u0703');  // SYRIAC SUPRALINEAR COLON
					_Colons.Add('\u0704');  // SYRIAC SUBLINEAR COLON
					_Colons.Add('\u0705');  // SYRIAC HORIZONTAL COLON
					_Colons.Add('\u0706');  // SYRIAC COLON SKEWED LEFT
					_Colons.Add('\u0707');  // SYRIAC COLON SKEWED RIGHT
					_Colons.Add('\u0708');  // SYRIAC SUPRALINEAR COLON SKEWED LEFT
					_Colons.Add('\u0709');  // SYRIAC SUBLINEAR COLON SKEWED RIGHT
					_Colons.Add('\u1365');  // ETHIOPIC COLON
					_Colons.Add('\u1366');  // ETHIOPIC PREFACE COLON
					_Colons.Add('\u1804');  // MONGOLIAN COLON
					_Colons.Add('\uFE55');  // SMALL COLON
					_Colons.Add('\uFF1A');  // FULLWIDTH COLON
				}

				return _Colons;
			}
		}

		public List<char> QuestionMarks
		{
			get
			{
				if (_QuestionMarks == null)
				{
					_QuestionMarks = new List<char>();
					_QuestionMarks.Add('?');
					_QuestionMarks.Add('\u061F');  // ARABIC QUESTION MARK
					_QuestionMarks.Add('\u1367');  // ETHIOPIC QUESTION MARK
					_QuestionMarks.Add('\uFF1F');  // FULLWIDTH QUESTION MARK
				}

				return _QuestionMarks;
			}
		}

		public List<char> Exclamations
		{
			get
			{
				if (_Exclamations == null)
				{
					_Exclamations = new List<char>();
					_Exclamations.Add('!');
					_Exclamations.Add('\uFE57');  // SMALL EXCLAMATION MARK
					_Exclamations.Add('\uFF01');  // FULLWIDTH EXCLAMATION MARK
				}

				return _Exclamations;
			}
		}

		public List<char> FullStops
		{
			get
			{
				if (_FullStops == null)
				{
					_FullStops = new List<char>();
					_FullStops.Add('.');
					_FullStops.Add('\u0589');  // ARMENIAN FULL STOP
					_FullStops.Add('\u06D4');  // ARABIC FULL STOP
					_FullStops.Add('\u0701');  // SYRIAC SUPRALINEAR FULL STOP
					_FullStops.Add('\u0702');  // SYRIAC SUBLINEAR FULL STOP
					_FullStops.Add('\u1362');  // ETHIOPIC FULL STOP
					_FullStops.Add('\u166E');  // CANADIAN SYLLABICS FULL STOP
					_FullStops.Add('\u1803');  // MONGOLIAN PERIOD
					_FullStops.Add('\u1809');  // MONGOLIAN FULL STOP
					_FullStops.Add('\u3002');  // IDEOGRAPHIC FULL STOP
					_FullStops.Add('\uFE52');  // SMALL FULL STOP
					_FullStops.Add('\uFF0E');  // FULLWIDTH FULL STOP
					_FullStops.Add('\uFF61');  // HALFWIDTH IDEOGRAPHIC FULL STOP
					_FullStops.Add('\u00B7');  // Middle dot
					_FullStops.Add('\u30FB');  // Katakana Middle Dot
					_FullStops.Add('\u2025');  // TWO DOT LEADER
				}

				return _FullStops;
			}
		}

		#endregion

		/// <summary>
		/// Only the source character picks the group. If the source is in none of the seven lists
		/// (a letter, a space or a bracket), the result is true whatever the target is. For
		/// example, '.' with '。' gives true, '.' with '?' gives false, and 'a' with '?' gives true.
		/// If a character sits in two lists, the first failing check decides the result.
		/// </summary>
		public bool IsSamePunctuationGroup(char charSource, char charTarget)
		{
			//Exclude test where it is only a change of full stops
			if (FullStops.Contains(charSource) && false == FullStops.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of question mark types
			if (QuestionMarks.Contains(charSource) && false == QuestionMarks.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of exclamation mark types
			if (Exclamations.Contains(charSource) && false == Exclamations.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of colon types
			if (Colons.Contains(charSource) && false == Colons.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of semicolon types
			if (SemiColons.Contains(charSource) && false == SemiColons.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of ellipses types
			if (Elipses.Contains(charSource) && false == Elipses.Contains(charTarget))
				return false;

			//Exclude test where it is only a change of comma types
			if (Commas.Contains(charSource) && false == Commas.Contains(charTarget))
				return false;


			return true;
		}

		/// <summary>
		/// Covers the same seven groups as IsSamePunctuationGroup. Spaces and brackets are not
		/// treated as punctuation here. The order of checks does not change the result; each
		/// Contains is a linear scan of a short list.
		/// </summary>
		public bool IsPunctuationChar(char charForTest)
		{
			if (FullStops.Contains(charForTest))
				return true;
			if (QuestionMarks.Contains(charForTest))
				return true;
			if (Exclamations.Contains(charForTest))
				return true;
			if (Colons.Contains(charForTest))
				return true;
			if (SemiColons.Contains(charForTest))
				return true;
			if (Elipses.Contains(charForTest))
				return true;
			if (Commas.Contains(charForTest))
				return true;
			return false;
		}
	}
}
