/*
 * Wraps text to a target line length by turning a whitespace character into a newline when the
 * word after it would overflow the line. The running length carries over between Process calls on
 * one instance, but the output buffer is cleared after each call.
 */
using System;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer
{
	internal class LineWrapper
	{
		private readonly int _targetLength;
		private int _currentLength;
		private readonly StringBuilder _resultBuilder;

		public LineWrapper(int targetLength)
		{
			_targetLength = targetLength;
			_currentLength = 0;
			_resultBuilder = new StringBuilder();
		}

		public string Process(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}

			var i = 0;
			var nextWhitespaceIndex = FindWhitespaceOrEnd(text, i + 1);
			for (; i < text.Length; ++i)
			{
				if (i == nextWhitespaceIndex)
				{
					nextWhitespaceIndex = FindWhitespaceOrEnd(text, nextWhitespaceIndex + 1);
				}

				HandleCharacter(text, i, nextWhitespaceIndex);
			}

			var result = _resultBuilder.ToString();
			_resultBuilder.Clear();
			return result;
		}

		private void HandleCharacter(string text, int i, int nextWhitespaceIndex)
		{
			char character = text[i];
			if (character == '\n')
			{
				_currentLength = 0;
				_resultBuilder.Append('\n');
			}
			else if (char.IsWhiteSpace(character))
			{
				// nextWhitespaceIndex - i is the space plus the word after it. With a target of 10
				// and "hello world", the space at 5 gives 11 - 5 = 6, which is more than the 5
				// left, so it becomes a newline.
				if (_currentLength == 0 || nextWhitespaceIndex - i <= _targetLength - _currentLength)
				{
					_resultBuilder.Append(character);
					++_currentLength;
				}
				else
				{
					_currentLength = 0;
					_resultBuilder.Append('\n');
				}
			}
			else
			{
				_resultBuilder.Append(character);
				++_currentLength;
			}
		}

		private int FindWhitespaceOrEnd(string text, int i)
		{
			while (i < text.Length && !char.IsWhiteSpace(text[i]))
			{
				i++;
			}

			return Math.Min(i, text.Length);
		}
	}
}
