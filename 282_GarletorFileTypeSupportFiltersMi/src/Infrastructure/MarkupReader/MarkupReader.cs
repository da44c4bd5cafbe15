/*
 * Splits a character stream into markup entities: start, end and empty tags, processing
 * instructions, text and whitespace. Each ReadEntity call returns one entity. Characters are read
 * into a buffer of Options.Capacity characters. Each character of the current entity then passes,
 * in order, through an entity-type state machine, the name and value collectors, the shared
 * TokenProcessor and a per-entity AttributeProcessor. A tag entity ends after its closing '>'; a
 * text or whitespace entity ends just before the next '<', which stays in the buffer for the next
 * call. When the buffer runs out mid-entity it is refilled and the same entity continues.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader.States;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	internal class MarkupReader
	{
		private readonly StreamReader _reader;

		private readonly Options _options;

		/// <summary>
		/// Created once and shared by all entities, so its token state carries over between them;
		/// AddLastEntityToken flushes pending text at each entity's end.
		/// </summary>
		private readonly TokenProcessor _tokenProcessor;

		/// <summary>
		/// Only indexes below _charactersRead hold characters from the latest read.
		/// </summary>
		private readonly char[] _memoryBuffer;

		/// <summary>
		/// Recreated for every entity in Initialize, unlike _tokenProcessor.
		/// </summary>
		private AttributeProcessor _attributeProcessor;

		/// <summary>
		/// TagEnd and TextEnd have no transitions in ResolveEntityType and hold until the entity
		/// ends.
		/// </summary>
		private EntityState _currentEntityState;

		private Entity _entity;

		/// <summary>
		/// Index of the next unprocessed character in _memoryBuffer; reset to 0 on each refill.
		/// </summary>
		private int _charactersProcessed;

		private int _charactersRead;

		/// <summary>
		/// Set once a tag's closing '&gt;' has been processed, so the next loop pass returns
		/// without consuming the following character.
		/// </summary>
		private bool _entityEnds;

		/// <summary>
		/// Absolute stream offset where the next entity starts.
		/// </summary>
		private int _position;

		/// <summary>
		/// Running total of characters consumed in earlier buffers, which makes _position absolute
		/// across refills.
		/// </summary>
		private int _previousCharactersProcessed;

		private StringBuilder _name;

		/// <summary>
		/// Name and value collectors move Before, In, Ended, and never go back within one entity.
		/// </summary>
		private NameAndValueState _nameState;

		private StringBuilder _value;

		private NameAndValueState _valueState;

		public MarkupReader(StreamReader reader, Options options = null)
		{
			_reader = reader;

			_tokenProcessor = new TokenProcessor();

			_options = options ?? new Options();

			_memoryBuffer = new char[_options.Capacity];

			_currentEntityState = EntityState.Begin;
		}

		/// <summary>
		/// An EntityType of None marks that the stream is exhausted.
		/// </summary>
		public Entity ReadEntity()
		{
			ProcessEntity();

			FillEntityValues();

			return _entity;
		}

		private void ProcessEntity()
		{
			InitializeAndReadFromBuffer();

			// At end of stream a fresh entity typed None is returned; the loop below does not run
			// because the buffer is fully consumed.
			if (FinishedReading())
			{
				Initialize();

				_entity.EntityType = EntityType.None;
			}

			while (_charactersProcessed < _charactersRead)
			{
				var currentCharacter = _memoryBuffer[_charactersProcessed];

				// Neither check consumes the current character: a '<' after text starts the next
				// entity, and the character after a tag's '>' is left for the next call.
				if (EntityEndsNow(currentCharacter) || _entityEnds) return;

				ProcessCharacter(currentCharacter);

				// Checked after processing, so the '>' itself belongs to the current entity.
				_entityEnds = EntityEndsNext(currentCharacter);

				_charactersProcessed++;
			}

			// The full buffer is consumed but the entity is still open, so recurse.
			// InitializeAndReadFromBuffer then refills without calling Initialize, and the same
			// entity keeps accumulating.
			if (CapacityReachedAndIntermediaryState() && !FinishedReading()) ProcessEntity();
		}

		private void FillEntityValues()
		{
			// Must run before _position is advanced, since this entity starts where the previous
			// one stopped. For example, after one full refill of 32768 characters, stopping at
			// index 10 sets the next start to 32778.
			_entity.Position = _position;

			_position = _charactersProcessed + _previousCharactersProcessed;

			// Text and whitespace tokens are only emitted on a following '<', which this reader
			// never hands to the token processor for the current entity, so they are flushed here.
			_tokenProcessor.AddLastEntityToken(_entity.Tokens);

			_entity.Name = _name.ToString();

			_entity.Value = _value.ToString();
		}

		private void InitializeAndReadFromBuffer()
		{
			// Unprocessed characters remain from the last read, so start a new entity in the same
			// buffer.
			if (PreviousReadingRemaining())
			{
				Initialize();

				return;
			}

			// Mid-entity at the buffer's end: refill but keep the current entity, name and value
			// builders.
			if (CapacityReachedAndIntermediaryState())
			{
				ReadFromBuffer();

				return;
			}

			// Nothing in the current buffer has been processed yet, so fill it before starting the
			// entity.
			if (_charactersProcessed == 0) ReadFromBuffer();

			Initialize();
		}

		private void Initialize()
		{
			_entity = new Entity();

			_attributeProcessor = new AttributeProcessor();

			_name = new StringBuilder();

			_nameState = NameAndValueState.Before;

			_value = new StringBuilder();

			_valueState = NameAndValueState.Before;

			_currentEntityState = EntityState.Begin;

			_entityEnds = false;
		}

		private bool PreviousReadingRemaining()
		{
			return _charactersRead != 0 && _charactersProcessed < _charactersRead;
		}

		private bool CapacityReachedAndIntermediaryState()
		{
			return _charactersProcessed == _options.Capacity && !_entityEnds;
		}

		private void ReadFromBuffer()
		{
			_charactersRead = _reader.Read(_memoryBuffer, 0, _options.Capacity);

			// Accumulated before the reset so offsets stay absolute.
			_previousCharactersProcessed += _charactersProcessed;

			_charactersProcessed = 0;
		}

		private bool FinishedReading()
		{
			// True at end of stream once the buffer is used up, whether it was a full buffer or a
			// final short one.
			return _reader.EndOfStream && (_charactersProcessed == _options.Capacity ||
			                               (_charactersRead != _options.Capacity &&
			                                _charactersProcessed == _charactersRead));
		}

		private bool EntityEndsNext(char character)
		{
			return _currentEntityState == EntityState.TagEnd && character == '>';
		}

		private bool EntityEndsNow(char character)
		{
			return (_currentEntityState == EntityState.WhitespaceOrText || _currentEntityState == EntityState.TextEnd) &&
			       character == '<';
		}

		private void ProcessCharacter(char character)
		{
			// ResolveEntityType must run first so the name and value collectors see the state and
			// type already updated for this character.
			ResolveEntityType(character);

			ResolveName(character);

			ResolveValue(character);

			_tokenProcessor.Resolve(_entity.Tokens, character);

			_attributeProcessor.Resolve(_entity.Attributes, character);
		}

		private void ResolveEntityType(char character)
		{
			switch (_currentEntityState)
			{
				case EntityState.Begin:
					ProcessTransitionFromBegin(character);
					break;
				case EntityState.Tag:
					ProcessTransitionFromTag(character);
					break;
				case EntityState.StartTagOrEmptyTag:
					ProcessTransitionFromStartTagOrEmptyTag(character);
					break;
				case EntityState.WhitespaceOrText:
					ProcessTransitionFromWhitespaceOrText(character);
					break;
				case EntityState.EmptyTagCandidate:
					ProcessTransitionFromEmptyTagCandidate(character);
					break;
			}
		}

		private void ProcessTransitionFromBegin(char character)
		{
			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					_entity.EntityType = EntityType.Whitespace;
					_currentEntityState = EntityState.WhitespaceOrText;
					break;
				case '<':
					_currentEntityState = EntityState.Tag;
					break;
				default:
					_entity.EntityType = EntityType.Text;
					_currentEntityState = EntityState.TextEnd;
					break;
			}
		}

		private void ProcessTransitionFromTag(char character)
		{
			switch (character)
			{
				case '/':
					_entity.EntityType = EntityType.EndTag;
					_currentEntityState = EntityState.TagEnd;
					break;
				case '?':
					_entity.EntityType = EntityType.ProcessingInstruction;
					_currentEntityState = EntityState.TagEnd;
					break;
				default:
					_currentEntityState = EntityState.StartTagOrEmptyTag;
					break;
			}
		}

		/// <summary>
		/// Other characters leave the state unchanged, so attribute text stays in
		/// StartTagOrEmptyTag.
		/// </summary>
		private void ProcessTransitionFromStartTagOrEmptyTag(char character)
		{
			switch (character)
			{
				case '/':
					_currentEntityState = EntityState.EmptyTagCandidate;
					break;
				case '>':
					_entity.EntityType = EntityType.StartTag;
					_currentEntityState = EntityState.TagEnd;
					break;
			}
		}

		/// <summary>
		/// A '/' that is not followed by '&gt;' (after optional whitespace) was tag content, so the
		/// machine returns to StartTagOrEmptyTag.
		/// </summary>
		private void ProcessTransitionFromEmptyTagCandidate(char character)
		{

			switch (character)
			{
				case ' ':
				case '\n':
				case '\r':
				case '\t':
					break;
				case '>':
					_entity.EntityType = EntityType.EmptyTag;
					_currentEntityState = EntityState.TagEnd;
					break;
				default:
					_currentEntityState = EntityState.StartTagOrEmptyTag;
					break;
			}
		}

		/// <summary>
		/// The first non-whitespace character makes the entity text for good, so '  ab' is a text
		/// entity.
		/// </summary>
		private void ProcessTransitionFromWhitespaceOrText(char character)
		{
			if (IsWhitespace(character))
			{
				_entity.EntityType = EntityType.Whitespace;

				return;
			}

			_entity.EntityType = EntityType.Text;

			_currentEntityState = EntityState.TextEnd;
		}

		private bool IsWhitespace(char character)
		{
			return character == ' ' || character == '\t' || character == '\n' || character == '\r';
		}

		private void ResolveName(char character)
		{
			switch (_nameState)
			{
				case NameAndValueState.Before:
					VerifyIfNameStarted(character);
					break;
				case NameAndValueState.In:
					if (IsWhitespace(character))
					{
						_nameState = NameAndValueState.Ended;

						break;
					}

					VerifyIfNameOrValueEnded(character, ref _nameState, ref _name);
					break;
				case NameAndValueState.Ended:
					break;
			}

			// The append follows the state update, so the character that starts the name is
			// included and the one that ends it is not.
			if (_nameState == NameAndValueState.In) _name.Append(character);
		}

		private void VerifyIfNameStarted(char character)
		{
			if (_currentEntityState == EntityState.StartTagOrEmptyTag)
			{
				_nameState = NameAndValueState.In;

				return;
			}

			// For end tags and processing instructions the type is set on the '/' or '?' itself,
			// so the name starts with the next character.
			switch (_entity.EntityType)
			{
				case EntityType.EndTag:
					if (character != '/') _nameState = NameAndValueState.In;
					break;
				case EntityType.ProcessingInstruction:
					if (character != '?') _nameState = NameAndValueState.In;
					break;
			}
		}

		private void VerifyIfNameOrValueEnded(char character, ref NameAndValueState state, ref StringBuilder text)
		{
			// Only '>' ends a name or value here, and only for tag types; text values never end in
			// this method.
			if (character != '>') return;

			switch (_entity.EntityType)
			{
				case EntityType.StartTag:
				case EntityType.EndTag:
					state = NameAndValueState.Ended;
					break;

				case EntityType.EmptyTag:
					RemoveUnnecessaryCharacter('/', text);
					state = NameAndValueState.Ended;
					break;
				case EntityType.ProcessingInstruction:
					RemoveUnnecessaryCharacter('?', text);
					state = NameAndValueState.Ended;
					break;
			}
		}

		/// <summary>
		/// Entering In appends the starting character in the same call, so the builder is non-empty
		/// whenever this runs from In. For example, a name collected as 'br/' becomes 'br'.
		/// </summary>
		private void RemoveUnnecessaryCharacter(char character, StringBuilder text)
		{
			var lastCharacterIndex = text.Length - 1;

			if (text[lastCharacterIndex] == character) text.Remove(lastCharacterIndex, 1);
		}

		/// <summary>
		/// A value starts at the character that ends the name, or at the first character of a text
		/// or whitespace entity. In &lt;a b="c"&gt; the space after 'a' opens the value, which runs
		/// to just before '&gt;'.
		/// </summary>
		private void ResolveValue(char character)
		{
			switch (_valueState)
			{
				case NameAndValueState.Before:
					if (character != '>'
						&& (_nameState == NameAndValueState.Ended || _currentEntityState == EntityState.WhitespaceOrText ||
						    _currentEntityState == EntityState.TextEnd))
					{
						_valueState = NameAndValueState.In;
					}

					break;

				case NameAndValueState.In:

					VerifyIfNameOrValueEnded(character, ref _valueState, ref _value);

					break;
				case NameAndValueState.Ended:
					break;
			}

			if (_valueState == NameAndValueState.In) _value.Append(character);
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Capacity is the buffer length in characters, 32 × 1024 = 32768 by default. MarkupReader
	/// sizes its buffer from it once, in the constructor, and reads it again on every refill and
	/// boundary check.
	/// </summary>
	internal class Options
	{
		private const int Kilobyte = 1024;

		public Options()
		{
			Capacity = Kilobyte * 32;
		}

		public int Capacity { get; set; }
	}
}
