using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using YamlDotNet.Core;
using YamlDotNet.Core.Tokens;
using Common=Garletor.FileTypeSupport.Filters.Yaml.Common;
using Garletor.FileTypeSupport.Filters.Yaml.Resources;
using Token=YamlDotNet.Core.Tokens.Token;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    /// <summary>
    /// This parser is an event-driven parser that detects only translatable nodes and converts them to ParsedNodes.
    /// </summary>
    internal sealed class YamlFileParser : IDisposable
    {
        /// The tag for a string.
        /// In Yaml, specific data types are indicated by tags
        /// Sometimes a string value will be explicitly marked so with the tag value shown below
        /// For example, these two lines are equivalent:
        /// key1: Hello
        /// key1: !!str Hello
        /// This means a value can be marked as a string even if it's in a format like:
        /// !!str True - since this value could otherwise be automatically detected as a boolean
        private const string YamlTagForString = "str";
        
        /// <summary>
        /// Owned by this parser once passed in; Dispose closes it and nulls the field, so the
        /// parser cannot be used after disposal.
        /// </summary>
        private StreamReader _reader;
        private Scanner _scanner;
        private Token _currentToken;

        /// The states stack is used to keep track of whether the parser is currently inside of a sequence node, a mapping
        /// node, etc.
        private readonly List<IParserState> _states;

        /// <summary>
        /// Comments seen since the last scalar or document start. They attach to the next scalar,
        /// or become file-level comments when a document starts. Scalar processing and document
        /// ends clear them.
        /// </summary>
        private readonly List<string> _commentsCollected;
        
        // Tag objects consist of a Handle, which is important for determining type in YAML, like '!!str'
        // However, we currently only care about the Suffix.
        // We need to track each Tag in the parse method when moving to the next token and track it to apply to Scalars,
        // which is why this has to be its own member variable.
        private Tag _currentTag;
        
        public YamlFileParser(StreamReader reader)
        {
            _reader = reader;
            _scanner = new Scanner(_reader, false);
            _states = new List<IParserState>();
            _commentsCollected = new List<string>();
            
            // Primes _currentToken so that Parse can switch on it right away. A file with no
            // tokens leaves it null, and the first Parse then returns null.
            MoveToNextToken();
        }

        /// <summary>
        /// Parses through the loaded file until a translatable node is found and saves it to be returned when called.
        /// </summary>
        /// <returns>A ParsedNode that representing a node in the Yaml file that is either translatable or represents the
        /// start of a sequence node, mapping node, etc.</returns>
        public ParsedNode Parse()
        {
            // Each call returns at most one node and keeps its place in _scanner and _states, so
            // callers invoke Parse repeatedly until it returns null.
            while (_currentToken != null)
            {
                switch (_currentToken)
                {
                    case DocumentStart _:
                        // Comments gathered before a document start are taken as document-level
                        // context rather than attached to the first value.
                        if (_commentsCollected.Count > 0)
                        {
                            var fileLevelComments = new ParsedNode(Common.NodeType.FileLevelComments)
                            {
                                // We need to make a copy because we're not going to parse any additional nodes until
                                // these are processed, and calling Clear() clears out the AttachedComments list since
                                // they're stored as the same reference.
                                AttachedComments = new List<string>(_commentsCollected)
                            };
                            
                            // Make sure we don't include these in any later attached comments
                            _commentsCollected.Clear();
                            // Advance before returning, or the next call would see the same
                            // DocumentStart again.
                            MoveToNextToken();
                            return fileLevelComments;
                        }
                        break;
                    case BlockMappingStart _:
                    case FlowMappingStart _: // e.g., { key1: value1, key2: value2 }
                        // Mappings are reported to callers as MappingStart so rule-based
                        // extraction can group the values inside them. Sequences are not reported
                        // and only add a path index.
                        _states.Add(new ParsingMapping
                        {
                            CurrentKey = null
                        });
                        MoveToNextToken();
                        return new ParsedNode(Common.NodeType.MappingStart);
                    // Starts at -1 because every element is preceded by a BlockEntry that
                    // increments the index, so the first element gets index 0.
                    case BlockSequenceStart _: // Sequences that each begin with hyphens, e.g., '- element1 - element2'
                        _states.Add(new ParsingSequence
                        {
                            CurrentIndex = -1
                        });
                        break;
                    // Flow elements have no leading entry token, only separating commas, so the
                    // first element starts at 0 and each FlowEntry increments it.
                    case FlowSequenceStart _: // e.g., [element1, element2, element3]
                        _states.Add(new ParsingSequence
                        {
                            CurrentIndex = 0
                        });
                        break;
                    case BlockEntry _:
                        if (_states.LastOrDefault() is ParsingSequence blockSequence)
                        {
                            blockSequence.CurrentIndex++;
                        }
                        else
                        {
                            // A BlockEntry with no sequence open starts an indentless sequence (hyphens at
                            // the parent key's indentation), which has no start or end token of its own.
                            _states.Add(new ParsingSequence
                            {
                                CurrentIndex = 0,
                                IsIndentless = true
                            });
                        }
                        
                        break;
                    case FlowEntry _: // Comma separator between elements in a flow sequence
                        HandleFlowEntry();
                        break;
                    case Key _:
                        HandleKeyToken();
                        break;
                    case Scalar scalar:
                        return ProcessScalar(scalar);
                    case Comment comment:
                        _commentsCollected.Add(comment.Value);
                        break;
                    case BlockEnd _: // Applies to both sequences and mappings
                    case FlowSequenceEnd _:
                    case FlowMappingEnd _:
                        // A closing token with nothing open means the token stream is unbalanced,
                        // and the position of that token is reported in the error.
                        if (_states.Count == 0)
                        {
                            ThrowExceptionForInvalidYaml(
                                string.Format(
                                    StringResources.UnexpectedTokenAt, _currentToken.Start));
                        }
                        // An indentless sequence has no end token of its own; the enclosing
                        // mapping's block end closes it as well.
                        if (_currentToken is BlockEnd)
                        {
                            while (_states.Count > 1 &&
                                   _states[_states.Count - 1] is ParsingSequence indentlessSequence &&
                                   indentlessSequence.IsIndentless)
                            {
                                PopState();
                            }
                        }
                        // Read before popping because only mappings produce a MappingEnd node.
                        // Sequence ends close silently.
                        var shouldAddEndObjectToken = _states[_states.Count - 1] is ParsingMapping;
                        
                        // Remove the ParsingState created when mappings/sequences were opened
                        PopState();

                        if (!shouldAddEndObjectToken)
                        {
                            break;
                        }

                        // Advance before returning, or the next call would handle the same end
                        // token again.
                        MoveToNextToken();
                        return new ParsedNode(Common.NodeType.MappingEnd);
                    case DocumentEnd _:
                        // Comments left over at a document end are dropped so they do not leak
                        // into the next document.
                        _commentsCollected.Clear();
                        break;
                }
                
                MoveToNextToken();
            }
            
            return null;
        }
        
        /// <summary>
        /// Moves to the next token, comments included. If the current token is a Tag, it is saved so that it can be
        /// applied to a Scalar token that follows it.
        /// Note that YamlDotNet can handle tab characters before or after hyphens or '?' to denote a key in a complex key-
        /// value pair, but using tabs for indentation is less reliable, and YamlDotNet throws an error if the '?' to
        /// denote a key in a complex key-value is preceded by a tab. It's best to stick to spaces for indentation in
        /// complex sequences containing both sequences and complex key-value pairs.
        /// </summary>
        private void MoveToNextToken()
        {
            try
            {
                // Save the tag in case the token after this one is a Scalar
                if (_currentToken is Tag tagToken)
                {
                    _currentTag = tagToken;
                }
                else
                {
                    _currentTag = null;
                }
                
                // A null _currentToken marks the end of input, which ends the loop in Parse.
                _currentToken = _scanner.MoveNext() ? _scanner.Current : null;
                
            }
            catch (YamlException exception)
            {
                // Scanner errors are rethrown as the filter's own exception type, with the scanner
                // message wrapped in the resource format.
                ThrowExceptionForInvalidYaml(exception.Message);
            }
        }
        
        private ParsedNode ProcessScalar(Scalar scalar)
        {
            // The node's path is taken before advancing, because the loop below may pop sequence
            // states and change the path.
            var type = ParsedNode.GetTypeFromScalar(scalar);
            
            var parsedNode = new ParsedNode(
                type,
                GetPathFromStates(),
                scalar.Value, 
                new Common.Location(scalar.Start),
                new Common.Location(scalar.End),
                scalar.End.Index,
                _currentTag?.Suffix == YamlTagForString);
            
            if (_commentsCollected.Count > 0)
            {
                parsedNode.AttachedComments = new List<string>(_commentsCollected);
            }

            MoveToNextToken();

            // Pop sequence states if the Scalar was a flow entry in a sequence on the same line
            while (_currentToken is FlowEntry || _currentToken is FlowSequenceEnd)
            {
                if (_currentToken is FlowEntry)
                {
                    HandleFlowEntry();
                    MoveToNextToken();
                    continue;
                }

                PopState();
                MoveToNextToken();
            }
            
            // If there's a CR or CRLF at the end of a block scalar there's an extra LineBreak token (if there isn't then
            // there's no problem). It's easier to deal with this in the parser instead of modifying YamlDotNet.
            var scalarStart = scalar.Style == ScalarStyle.Folded || scalar.Style == ScalarStyle.Literal
                ? scalar.End.Line - 1
                : scalar.End.Line;

            // Extract a comment with a Start.Line (there's no Start.Column or anything) is equal to the end of the
            // Scalar and attach it to this node
            if (_currentToken is Comment comment)
            {
                // Only a comment on the same line as the value is attached to it. A comment on a
                // later line stays as the current token and is collected for the next scalar.
                if (comment.Start.Line == scalarStart)
                {
                    if (parsedNode.AttachedComments == null)
                    {
                        parsedNode.AttachedComments = new List<string> { comment.Value };
                    }
                    else
                    {
                        parsedNode.AttachedComments.Add(comment.Value);
                    }

                    MoveToNextToken();
                }
            }

            // Collected comments now belong to this node, so they must not attach to the next one
            // as well.
            _commentsCollected.Clear();
            return parsedNode;
        }

        /// <summary>
        /// Need to advance twice if the next token is a Key because the next Scalar is the key, not the value.
        /// Note that if a Key token is found, then a ParsingMapping state must have already been added in Parse().
        /// </summary>
        private void HandleKeyToken()
        {
            // A Key can come while a sequence state is still on top, when a block sequence sits
            // directly under a mapping key. Sequence states are popped until the mapping is on
            // top. If no ParsingMapping exists, Last() throws.
            var currentState = _states.LastOrDefault();

            while (!(currentState is ParsingMapping))
            {
                PopState();
                currentState = _states.Last();
            }

            // The scanner is advanced directly, not through MoveToNextToken, so _currentToken
            // stays on the Key and Parse's final MoveToNextToken moves past the key scalar.
            _scanner.MoveNext();
            if (_scanner.Current is Value)
            {
                // The key is an empty scalar - this means that the next token is a value
                return;
            }

            if (_scanner.Current is Scalar key)
            {
                (currentState as ParsingMapping).CurrentKey = key.Value;
            }
            else
            {
                // Need to skip these. Currently, there's no support for complex keys.
                (currentState as ParsingMapping).CurrentKey = null;
                // Paths under a complex key use a null key.
                SkipComplexKey();
            }
        }

        /// <summary>
        /// Used to step through complex keys (this current doesn't provide support for complex keys though)
        /// </summary>
        private void SkipComplexKey()
        {
            // Counts the collections nested inside the key. Only a Value token at depth 0 ends the
            // key, and so does the end of input (null).
            int mappingCounter = 0;

            while (true)
            {
                switch (_scanner.Current)
                {
                    case Value _ when mappingCounter == 0:
                        return;
                    case null:
                        return;
                    case BlockMappingStart _:
                    case FlowMappingStart _:
                    case BlockSequenceStart _:
                    case FlowSequenceStart _:
                        mappingCounter++;
                        break;
                    case BlockEnd _:
                    case FlowSequenceEnd _:
                    case FlowMappingEnd _:
                        mappingCounter--;
                        break;
                }
                
                _scanner.MoveNext();
            }
        }
        
        private void HandleFlowEntry()
        {
            if (_states.LastOrDefault() is ParsingSequence flowSequence)
            {
                flowSequence.CurrentIndex++;
            }
        }
        
        private List<IPathEntry> GetPathFromStates()
        {
            return _states.Select(x => x.GetPathEntry()).ToList();
        }
        
        private void PopState()
        {
            // Removes the innermost state. It throws if the stack is empty.
            _states.RemoveRange(_states.Count - 1, 1);
        }

        public void Dispose()
        {
            _reader?.Dispose();

            // Allow the GC to clean up these objects
            _reader = null;
            _scanner = null;
        }

        private void ThrowExceptionForInvalidYaml(string message)
        {
            var exceptionMessage = string.Format(StringResources.InvalidYamlMessageFormat, message);
            throw new Framework.FileTypeSupportException(exceptionMessage);
        }
    }

    /// <summary>
    /// Supplies the index segment of a value's path.
    /// </summary>
    internal class ParsingSequence : IParserState
    {
        public int CurrentIndex { get; set; }

        /// <summary>
        /// True for a sequence whose entries sit at the parent key's indentation and so have no
        /// start or end token of their own.
        /// </summary>
        public bool IsIndentless { get; set; }
        
        public IPathEntry GetPathEntry()
        {
            return new IndexPathEntry(CurrentIndex);
        }
    }

    /// <summary>
    /// Supplies the key segment of a value's path. The key is null before the first key and for
    /// complex keys.
    /// </summary>
    internal class ParsingMapping : IParserState
    {
        public string CurrentKey { get; set; }

        public IPathEntry GetPathEntry()
        {
            return new KeyPathEntry(CurrentKey);
        }
    }
}
