using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// Streaming reader that splits markup into one entity per call: a tag, a processing
    /// instruction, a text run or a whitespace run. It reads the stream in chunks of
    /// Options.Capacity characters and keeps state across calls, so one instance serves one stream
    /// read in order. Each entity keeps its exact source text as tokens, and its name, prefix,
    /// local name and attributes parsed from them.
    /// </summary>
    internal class MarkupReader
    {
        private readonly StreamReader _reader;

        private readonly Options _options;

        private readonly TokenProcessor _tokenProcessor;

        private readonly char[] _memoryBuffer;

        private EntityState _currentEntityState;

        private Entity _entity;

        /// <summary>
        /// Index of the next unread character in the buffer. It resets to 0 on each refill, and the
        /// count so far is moved into _previousCharactersProcessed.
        /// </summary>
        private int _charactersProcessed;

        private int _charactersRead;

        /// <summary>
        /// Set after the closing '&gt;' of a tag has been processed.
        /// </summary>
        private bool _entityEnds;

        /// <summary>
        /// Absolute offset in the stream where the entity being read starts.
        /// </summary>
        private int _position;

        private int _previousCharactersProcessed;

        private StringBuilder _name;

        private NameState _nameState;

        private StringBuilder _value;

        private ValueState _valueState;

        public MarkupReader(StreamReader reader, Options options = null)
        {
            _reader = reader;
            _tokenProcessor = new TokenProcessor();
            _options = options ?? new Options();
            _memoryBuffer = new char[_options.Capacity];
            _currentEntityState = EntityState.Begin;
        }

        /// <summary>
        /// Returns the next entity. At end of input the entity has EntityType.None.
        /// </summary>
        public Entity ReadEntity()
        {
            ProcessEntity();
            FillEntityValues();
            return _entity;
        }

        /// <summary>
        /// A text or whitespace entity ends on the '&lt;' that starts the next tag, and that '&lt;'
        /// is not consumed. A tag ends after its '&gt;' is consumed. If the buffer runs out
        /// mid-entity, it refills and continues the same entity.
        /// </summary>
        private void ProcessEntity()
        {
            InitializeAndReadFromBuffer();

            if (FinishedReading())
            {
                Initialize();
                _entity.EntityType = EntityType.None;
            }

            while (true)
            {
                while (_charactersProcessed < _charactersRead)
                {
                    var currentCharacter = _memoryBuffer[_charactersProcessed];

                    // Checked before processing, so the '<' that ends text stays for the next entity.
                    if (EntityEndsNow(currentCharacter) || _entityEnds)
                    {
                        return;
                    }

                    ProcessCharacter(currentCharacter);
                    _entityEnds = EntityEndsNext(currentCharacter);
                    _charactersProcessed++;
                }

                // The buffer is used up and the entity is unfinished: refill and go on with it.
                if (!CapacityReachedAndIntermediaryState() || FinishedReading())
                {
                    return;
                }

                ReadFromBuffer();
            }
        }

        private void FillEntityValues()
        {
            // The start position is the one saved by the previous call; _position then moves to
            // the end of this entity, which is where the next entity starts.
            _entity.Position = _position;
            _position = _charactersProcessed + _previousCharactersProcessed;

            // Flushes a pending trailing text or whitespace token; tag tokens were emitted on '>'.
            _tokenProcessor.AddLastEntityToken(_entity.Tokens);

            _entity.Name = _name.ToString();
            var colonIndex = _entity.Name.IndexOf(ReaderConstants.Colon);
            _entity.NamespacePrefix = colonIndex < 0 ? string.Empty : _entity.Name.Substring(0, colonIndex);
            _entity.LocalName = colonIndex < 0 ? _entity.Name : _entity.Name.Substring(colonIndex + 1);
            _entity.Value = _value.ToString();

            if (_entity.IsTag())
            {
                AddAttributes(_entity.Tokens, _entity.Attributes);
            }
        }

        /// <summary>
        /// Each attribute token is paired with the first value token after it.
        /// </summary>
        private static void AddAttributes(List<Token> tokens, List<Attribute> attributes)
        {
            string attributeName = null;
            foreach (var token in tokens)
            {
                if (token.Type == TokenType.AttributeToken)
                {
                    attributeName = token.Text;
                }
                else if (token.Type == TokenType.AttributeValueToken && attributeName != null)
                {
                    attributes.Add(new Attribute(attributeName, token.Text));
                    attributeName = null;
                }
            }
        }

        /// <summary>
        /// Leftover characters in the buffer mean a fresh entity is started without reading;
        /// otherwise the reader reads when nothing has been processed yet or the chunk is used up.
        /// </summary>
        private void InitializeAndReadFromBuffer()
        {
            if (PreviousReadingRemaining())
            {
                Initialize();
                return;
            }

            if (_charactersProcessed == 0 || _charactersProcessed == _charactersRead)
            {
                ReadFromBuffer();
            }

            Initialize();
        }

        private void Initialize()
        {
            _entity = new Entity();
            _name = new StringBuilder();
            _nameState = NameState.Before;
            _value = new StringBuilder();
            _valueState = ValueState.Before;
            _currentEntityState = EntityState.Begin;
            _entityEnds = false;
        }

        private bool PreviousReadingRemaining()
        {
            return _charactersRead != 0 && _charactersProcessed < _charactersRead;
        }

        private bool CapacityReachedAndIntermediaryState()
        {
            return _charactersProcessed == _charactersRead && _charactersRead > 0 && !_entityEnds;
        }

        private void ReadFromBuffer()
        {
            _previousCharactersProcessed += _charactersProcessed;
            _charactersProcessed = 0;
            _charactersRead = _reader.Read(_memoryBuffer, 0, _options.Capacity);
        }

        private bool FinishedReading()
        {
            // The stream is exhausted and every character read has been consumed.
            return _charactersProcessed >= _charactersRead && _reader.EndOfStream;
        }

        private bool EntityEndsNext(char character)
        {
            return _currentEntityState == EntityState.TagEnd && character == ReaderConstants.EndTag;
        }

        private bool EntityEndsNow(char character)
        {
            return (_currentEntityState == EntityState.WhitespaceOrText || _currentEntityState == EntityState.TextEnd) &&
                   character == ReaderConstants.StartTag;
        }

        /// <summary>
        /// ResolveName and ResolveValue depend on the entity state that ResolveEntityType has just
        /// set.
        /// </summary>
        private void ProcessCharacter(char character)
        {
            ResolveEntityType(character);
            ResolveName(character);
            ResolveValue(character);
            _tokenProcessor.Resolve(_entity.Tokens, character);
        }

        private void ResolveEntityType(char character)
        {
            switch (_currentEntityState)
            {
                case EntityState.Begin:
                    if (IsWhitespace(character))
                    {
                        _entity.EntityType = EntityType.Whitespace;
                        _currentEntityState = EntityState.WhitespaceOrText;
                    }
                    else if (character == ReaderConstants.StartTag)
                    {
                        _currentEntityState = EntityState.Tag;
                    }
                    else
                    {
                        _entity.EntityType = EntityType.Text;
                        _currentEntityState = EntityState.TextEnd;
                    }

                    break;
                case EntityState.Tag:
                    switch (character)
                    {
                        case ReaderConstants.Slash:
                            _entity.EntityType = EntityType.EndTag;
                            _currentEntityState = EntityState.TagEnd;
                            break;
                        case ReaderConstants.QuestionMark:
                            _entity.EntityType = EntityType.ProcessingInstruction;
                            _currentEntityState = EntityState.TagEnd;
                            break;
                        default:
                            _currentEntityState = EntityState.StartTagOrEmptyTag;
                            break;
                    }

                    break;
                case EntityState.StartTagOrEmptyTag:
                    if (character == ReaderConstants.Slash && !_tokenProcessor.IsInAttributeValue)
                    {
                        _currentEntityState = EntityState.EmptyTagCandidate;
                    }
                    else if (character == ReaderConstants.EndTag && !_tokenProcessor.IsInAttributeValue)
                    {
                        _entity.EntityType = EntityType.StartTag;
                        _currentEntityState = EntityState.TagEnd;
                    }

                    break;
                case EntityState.EmptyTagCandidate:
                    if (character == ReaderConstants.EndTag)
                    {
                        _entity.EntityType = EntityType.EmptyTag;
                        _currentEntityState = EntityState.TagEnd;
                    }
                    else if (!IsWhitespace(character))
                    {
                        // The '/' was inside the tag and not at its end.
                        _currentEntityState = EntityState.StartTagOrEmptyTag;
                    }

                    break;
                case EntityState.WhitespaceOrText:
                    if (!IsWhitespace(character))
                    {
                        _entity.EntityType = EntityType.Text;
                        _currentEntityState = EntityState.TextEnd;
                    }

                    break;
            }
        }

        private static bool IsWhitespace(char character)
        {
            return character == ReaderConstants.Whitespace || character == ReaderConstants.Tab ||
                   character == ReaderConstants.Lf || character == ReaderConstants.Cr;
        }

        /// <summary>
        /// The name of a tag runs from its first character to the first whitespace, '/' or '&gt;';
        /// a ':' in it separates the prefix from the local name.
        /// </summary>
        private void ResolveName(char character)
        {
            switch (_nameState)
            {
                case NameState.Before:
                    if (StartsName(character))
                    {
                        _nameState = NameState.InPrefixOrLocalName;
                        _name.Append(character);
                    }

                    break;
                case NameState.InPrefixOrLocalName:
                case NameState.InLocalName:
                    if (IsWhitespace(character) || character == ReaderConstants.EndTag ||
                        character == ReaderConstants.Slash || character == ReaderConstants.QuestionMark)
                    {
                        _nameState = NameState.Ended;
                        break;
                    }

                    if (character == ReaderConstants.Colon)
                    {
                        _nameState = NameState.InLocalName;
                    }

                    _name.Append(character);
                    break;
            }
        }

        private bool StartsName(char character)
        {
            switch (_currentEntityState)
            {
                case EntityState.StartTagOrEmptyTag:
                    return true;
                case EntityState.TagEnd:
                    return (_entity.EntityType == EntityType.EndTag || _entity.EntityType == EntityType.ProcessingInstruction) &&
                           character != ReaderConstants.Slash && character != ReaderConstants.QuestionMark;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Text and whitespace entities take every character as their value; a tag's value is what
        /// follows its name up to the closing '&gt;', without a trailing '/' or '?'.
        /// </summary>
        private void ResolveValue(char character)
        {
            switch (_valueState)
            {
                case ValueState.Before:
                    if (_currentEntityState == EntityState.WhitespaceOrText || _currentEntityState == EntityState.TextEnd)
                    {
                        _valueState = ValueState.InValue;
                        _value.Append(character);
                    }
                    else if (_nameState == NameState.Ended && character != ReaderConstants.EndTag)
                    {
                        _valueState = ValueState.InValue;
                        _value.Append(character);
                    }
                    else if (_nameState == NameState.Ended)
                    {
                        _valueState = ValueState.Ended;
                    }

                    break;
                case ValueState.InValue:
                    if (character == ReaderConstants.EndTag && _currentEntityState == EntityState.TagEnd)
                    {
                        _valueState = ValueState.Ended;
                        RemoveTrailing(_value, ReaderConstants.Slash);
                        RemoveTrailing(_value, ReaderConstants.QuestionMark);
                        break;
                    }

                    _value.Append(character);
                    break;
            }
        }

        private static void RemoveTrailing(StringBuilder text, char character)
        {
            if (text.Length > 0 && text[text.Length - 1] == character)
            {
                text.Remove(text.Length - 1, 1);
            }
        }
    }
}
