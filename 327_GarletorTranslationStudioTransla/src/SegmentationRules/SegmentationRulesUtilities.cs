using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules
{
    static class SegmentationRulesUtilities
    {		
		public const string RegexControlCharacters = @"[].+*?{}()\";
		
		public static int FindStartOfLastGroup(string regex) {
			// CR10385 -- ensure that if we encounter a closing ] inside our current group we maintain the balance and correctly identify the start of the group.
			var groupCount = 0;

			// Scans right to left, counting unescaped ']' up and unescaped '[' down, so nested
			// brackets stay balanced; the '[' that brings the count back to zero opens the last
			// group. Example: "a[b[c]]" returns 1. Returns -1 when no such '[' exists, including
			// for an empty string.
			for (var index = regex.Length - 1; index > -1; index--) {
				if (regex[index] == ']') {
					if (index == 0 || regex[index - 1] != '\\') {
						groupCount++;
					}
				}

				if (regex[index] == '[') {
					if (index == 0 || regex[index - 1] != '\\') {
						groupCount--;

						if (groupCount == 0) {
							return index;
						}
					}
				}
			}
			
			return  -1;
		}

		public static bool IsRegularExpression(string expression) {
			
			var index = 0;

			while (index < expression.Length) {
				var foundSpecialCharacter = expression.IndexOfAny(RegexControlCharacters.ToCharArray(), index);

				// There are no special (i.e., reserved control) characters in this expression.
				if (foundSpecialCharacter == -1) {
					break;
				}

				// A backslash counts as a control character only when neither neighbour is also a
				// backslash.
				if (expression[foundSpecialCharacter] == '\\') {
					if ((foundSpecialCharacter == 0 || expression[foundSpecialCharacter-1] != '\\') && 
						(foundSpecialCharacter == expression.Length-1 || expression[foundSpecialCharacter+1] != '\\')) {
						return true;
					}
				}
				else if (foundSpecialCharacter == 0 || expression[foundSpecialCharacter-1] != '\\') {
					return true;
				}

				index = foundSpecialCharacter+1;
			}

			return false;
		}
    }
}
