/*
 * Collects the quoted text of each `string["..."]` parameter in an equation string.
 * ExtractTranslatableContent makes a single pass over the characters, using a TranslatableContent
 * instance as state. Outside a parameter, IsPartOfParameterPrefix follows the prefix letter by
 * letter through LastInserted, and the opening quote switches to inside mode. Inside, characters
 * are gathered until a quote followed by ']' ends the parameter, and then the state is replaced
 * with a fresh one.
 */
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	internal class MathEquationContentParserService
	{
		public List<string> ExtractTranslatableContent(string equation)
		{
			List<string> result = new List<string>();
			TranslatableContent translatable = new TranslatableContent();

			// Stops one character early so that equation[currentPosition + 1] stays in range. For
			// example, `string["x"]` yields "x", and an empty equation yields an empty list.
			for(var currentPosition = 0;
				currentPosition < equation.Length - 1;
				currentPosition++)
			{
				if (!translatable.IsInsideTranslatable && IsPartOfParameterPrefix(equation[currentPosition], translatable))
					continue;

				if (translatable.IsInsideTranslatable)
					ConstructTranslatable(equation[currentPosition], equation[currentPosition + 1], translatable);

				if (translatable.IsAtEndOfTranslatable)
				{
					var content = translatable.StringParameterTranslatableContent.ToString();
					// An empty parameter such as `string[""]` adds nothing to the result.
					if (content != string.Empty)
						result.Add(content);

					translatable = new TranslatableContent();
				}
			}

			return result;
		}

		private void ConstructTranslatable(char current, char next, TranslatableContent translatable)
		{
			if (current == '"' && next == ']')
			{
				translatable.IsAtEndOfTranslatable = true;
				return;
			}

			translatable.StringParameterTranslatableContent.Append(current);
		}

		/// <summary>
		/// Whitespace is skipped without resetting progress, and any 's' restarts the prefix. A
		/// prefix letter out of order clears LastInserted, so the sequence must begin again from
		/// 's'.
		/// </summary>
		private bool IsPartOfParameterPrefix(char current, TranslatableContent translatable)
		{
			if (IsWhitespaceEntity(current))
				return true;

			switch (current)
			{
				case 's':
					translatable.LastInserted = current;
					return true;
				case 't':
					return ValidateAndAppend(current, 's', translatable);
				case 'r':
					return ValidateAndAppend(current, 't', translatable);
				case 'i':
					return ValidateAndAppend(current, 'r', translatable);
				case 'n':
					return ValidateAndAppend(current, 'i', translatable);
				case 'g':
					return ValidateAndAppend(current, 'n', translatable);
				case '[':
					return ValidateAndAppend(current, 'g', translatable);
				case '"':
					if (!ValidateAndAppend(current, '[', translatable))
						return false;

					translatable.IsInsideTranslatable = true;
					return true;
				default:
					return false;
			}
		}

		private bool IsWhitespaceEntity(char current)
		{
			return current.Equals(' ') ||
			       current.Equals('\t') ||
			       current.Equals('\r') ||
			       current.Equals('\n');
		}

		private bool ValidateAndAppend(char current, char expectedPrevious, TranslatableContent translatable)
		{
			if (translatable.LastInserted != expectedPrevious)
			{
				translatable.LastInserted = '\0';
				return false;
			}

			translatable.LastInserted = current;
			return true;
		}
	}

	internal class TranslatableContent
	{
		public TranslatableContent()
		{
			StringParameterTranslatableContent = new StringBuilder();
		}

		public StringBuilder StringParameterTranslatableContent { get; set; }

		public char LastInserted { get; set; }

		public bool IsInsideTranslatable { get; set; }

		public bool IsAtEndOfTranslatable { get; set; }
	}
}
