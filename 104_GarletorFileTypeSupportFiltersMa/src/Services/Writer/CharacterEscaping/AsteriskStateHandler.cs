using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
	internal class AsteriskStateHandler : IEscapeStateHandler
	{
		private readonly CharacterEscapingContext _context;

		/// <summary>
		/// Contains the indexes of the characters that must be escaped 
		/// </summary>
		private readonly Stack<CharacterEscapingState> _unclosedStates;

		/// <summary>
		/// We need this to track cases where we have an asterisk symbol in a list markup like:
		/// *	***
		/// The last '*' should not be escaped because it is defining and thematic break,
		/// after that all asterisks in the sequence should escape
		/// </summary>
		private bool _wasAsteriskSequenceBreakerMet;

		/// <summary>
		/// If we have list followed by '*', this flag will indicate that if its an asterisk,
		/// it should be escaped because it might be thematic break. If it's followed by any other
		/// text, this thematic break is not possible
		/// </summary>
		private bool _canBeListDefiner;

		/// <summary>
		/// Sequence of asterisks can be a thematic break,
		/// If we escape the last one it will fail to be so.
		/// </summary>
		private bool _canBeThematicBreak;

		public AsteriskStateHandler(CharacterEscapingContext context)
		{
			_canBeThematicBreak = true;
			_context = context;
			_unclosedStates = new Stack<CharacterEscapingState>();
		}

		public void ProcessChar(char character, int index)
		{
			// In segments flagged to escape all asterisks, each asterisk is queued as escaped and
			// no other tracking runs.
			if (_context.SegmentSpecific.ShouldEscapeAllAsterisk && character == '*')
			{
				_context.States.Enqueue(new CharacterEscapingState(index, false));
				return;
			}

			// Stays true only while every character seen is an asterisk, so the sequence may still
			// be a thematic break.
			_canBeThematicBreak = _canBeThematicBreak && character == '*';

			if (character != '*' && character != ' ' && character != '\t')
			{
				// Any other visible character after an open asterisk ends the sequence; later
				// asterisks are then escaped.
				_wasAsteriskSequenceBreakerMet = _unclosedStates.Count > 0;
			}

			if (character == '*')
			{
				HandleAsteriskCharacter(index);
			}

			// After a possible list marker, the whitespace that follows confirms the marker, so
			// its asterisk is left on the stack and no longer tracked.
			if (IsSpaceOrTab(character) && _canBeListDefiner && _unclosedStates.Any())
			{
				_unclosedStates.Pop();
				return;
			}

			if (!IsSpaceOrTab(character) || _canBeListDefiner || _wasAsteriskSequenceBreakerMet)
			{
				return;
			}

			// Open asterisks followed by whitespace cannot start emphasis, so they are marked not
			// to be escaped.
			while (_unclosedStates.Any())
			{
				var pop = _unclosedStates.Pop();
				pop.ShouldEscape = false;
			}
		}

		private void HandleAsteriskCharacter(int index)
		{
			var shouldNotPush = false;

			if (_wasAsteriskSequenceBreakerMet && _unclosedStates.Any())
			{
				_unclosedStates.Pop();
				shouldNotPush = true;
			}

			// An asterisk in the first three whitespace columns may be a list marker.
			_canBeListDefiner = _context.CharacterSpecific.IsInFirstThreeCharsWhitespaceState;
			var state = new CharacterEscapingState(index, true);
			_context.States.Enqueue(state);

			if (!shouldNotPush)
			{
				_unclosedStates.Push(state);
			}
		}

		private static bool IsSpaceOrTab(char character)
		{
			return character == ' ' || character == '\t';
		}

		/// <summary>
		/// At the end of input, open asterisks are escaped only if the whole text was asterisks,
		/// keeping a thematic break intact.
		/// </summary>
		public void CleanUp()
		{
			while (_unclosedStates.Count > 0)
			{
				var pop = _unclosedStates.Pop();
				pop.ShouldEscape = _canBeThematicBreak;
			}

			_wasAsteriskSequenceBreakerMet = false;
		}
	}
}
