using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Command line parser that attempts to emulate the behavior of the original
	/// parser code in the Translation Studio application.
	/// </summary>
	internal class CommandLineParser
	{
		private readonly Dictionary<string, CommandLineArgumentDefinition> _definitions;

		/// <summary>
		/// Instantiate with the set of known argument options (definitions).
		/// </summary>
		/// <param name="definitions">Zero or more argument definitions</param>
		public CommandLineParser(IEnumerable<CommandLineArgumentDefinition> definitions)
		{
			// Switch names and aliases match case-insensitively, so /File and /file are one
			// switch. A later definition or alias with the same key replaces the earlier one.
			_definitions = new Dictionary<string, CommandLineArgumentDefinition>(StringComparer.OrdinalIgnoreCase);

			foreach (CommandLineArgumentDefinition definition in definitions)
			{
				// even if we have seen this name before we still register it to replace w/ the new def
				_definitions[definition.Name] = definition;

				foreach (string alias in definition.Aliases)
				{
					// register alias(es) that resolve to this definition
					_definitions[alias] = definition;
				}
			}
		}

		/// <summary>
		/// Parse the given command-line string as supplied to Main() by the Windows runtime.
		/// </summary>
		/// <param name="commandLine">Command line string to parse</param>
		/// <param name="showHelp">True if the command line indicates that we need to show help</param>
		/// <param name="errors">List that will receive one or more error messages</param>
		/// <returns>The parsed command line</returns>
		public CommandLineArguments ParseCommandLine(string commandLine, out bool showHelp, out List<string> errors)
		{
			var parsed = new CommandLineArguments();

			errors = new List<string>();
			showHelp = false;

			// first we need to separate the name of the executable from the rest of the command line
			Regex exeRegex = new Regex("^(?<exe>(?<quote>\")?(?(quote)[^\"]|[^\" ])+(?(quote)\"|(\")?))");
			// A quoted executable path runs to its closing quote and may contain spaces. An
			// unquoted one stops at the first space or quote. An empty line, or one starting with
			// a space, does not match.
			Match exeMatch = exeRegex.Match(commandLine);

			if (!exeMatch.Success)
			{
				errors.Add("Could not identify executable name in command line: \"" + commandLine + "\"");
				// On failure the empty result is returned with this single error, and nothing else
				// is parsed.
				return parsed;
			}

			// The leading whitespace stays in args because the help and switch patterns both
			// require whitespace before their token.
			string args = commandLine.Substring(exeMatch.Groups["exe"].Length);

			if (args.Length == 0)
			{
				// No arguments is not an error; the result is empty and showHelp stays false.
				return parsed;
			}

			// next look for a help switch as the first parameter; if we see it then we don't do any other processing
			Regex helpRegex = new Regex("^\\s+[-/]{0,2}(\\?|help)");
			// Only the first parameter is checked here, with up to two leading '-' or '/'
			// characters, so "-?", "/help" and "--help" all count. A later /help is parsed like
			// any other switch.
			showHelp = helpRegex.IsMatch(args);

			if (showHelp)
			{
				return parsed;
			}

			// now look for switches anywhere in the command line and then extract all the params that
			// immediately follow each switch and treat them as values of that switch
			//
			// firstly define a regex to match /word
			Regex switchRegex = new Regex("\\s+/(?<option>\\w+)");

			// we'll search through the command line string using a pointer that starts at 0 for the first attempt
			// (but we'll override this in smaller steps as we successfully complete matches for option switches
			// followed by values)
			int index = 0;

			// simultaneously start the search and get back the first match of /word in the command line (if any)
			Match match;

			// A switch must follow whitespace, so the '/' in a value such as a/b is not a switch.
			// Searching forward from index skips, without an error, any text that is neither a
			// value nor a switch.
			while ((match = switchRegex.Match(args, index)).Success)
			{
				// now that we have the possible option take out the leading '/'
				string optionName = match.Groups["option"].Value;

				// see if we've already seen this option
				CommandLineArgument option = parsed[optionName];

				// if not then go ahead and add a new entry
				if (option == null)
				{
					// check the definitions to see if this is a name we have already declared
					CommandLineArgumentDefinition definition;

					if (!_definitions.TryGetValue(optionName, out definition))
					{
						// An unknown switch is reported but still kept along with its values.
						errors.Add("Unexpected argument: /" + optionName);

						// we don't know anything about this option but still need to save any parameters provided...
						definition = new CommandLineArgumentDefinition(optionName, "Unknown argument");
					}

					option = new CommandLineArgument(definition);
					parsed.Add(option);
				}

				// move the index forward to be after /word now
				index = match.Index + match.Length;

				// look for the values for this option (value1 value2 etc)
				index = GetValues(option, args, index, errors);
			}

			return parsed;
		}

		/// <summary>
		/// Internal method used for static scanning of a command line for zero or more values.
		/// </summary>
		/// <param name="arg">Argument that is accumulating values</param>
		/// <param name="args">args string that we are processing</param>
		/// <param name="index">Start of parameters in the args string</param>
		/// <param name="errors">List to record any errors in</param>
		/// <returns>The current index in the string after the last parameter that we found</returns>
		private static int GetValues(CommandLineArgument arg, string args, int index, List<string> errors)
		{
			// the basic idea here is to search forward in the command line beginning immediately
			// after the name of the option switch for parameters; each parameter defines a value
			// of the option
			//
			// parameters are separated by spaces and they can also be quoted strings that include
			// spaces within themselves (to be counted as only a single parameter)
			//
			// so in order to find the next parameter we build up a regex for one parameter, and then
			// use that regex to find the following partial matches in the command line (or stop
			// when we no longer match)
			//
			// first we need to match any preceding whitespace
			string whitespace = @"(?<ws>\s*)";

			// the following value may be quoted; the opening quote (if any) is captured so that
			// the closing quote can be required at the end of the value
			string begin_quote = "(?<quote>\")?";

			// when quoted, the first character of the value may be anything at all; when not
			// quoted, it may be anything except a '/' or a space, so that a following switch
			// is not taken as a value
			string firstValueChar = @"(?<first>(?(quote).|[^/ ]))";

			// the remainder of the value is any sequence of the following:
			//
			//  a '/' (so that paths containing '/' are matched)
			//  quoted = any character except a quote
			//  not quoted = any character except a quote, a '/' or a space
			//
			// thus an unquoted value stops at a space or a quote, and "File /Path" will be parsed
			// as a value followed by a switch
			string later_chars = @"((?!\s)/|(?(quote)[^""]|[^""/ ]))*";

			// peform the accumulation in the exact form of a group called "value"
			string value = @"(?<value>" + firstValueChar + later_chars + ")";

			// finally the closing quote is required if the value was quoted, otherwise a stray quote is consumed
			string end_quote = @"(?(quote)""|""?)";

			// so in the end this regex will find occurrences of the form
			//
			// Regex = ( leading whitespace? ) ( an open quote? ) ( anything as value ) ( close quote? )

			string clause = whitespace + begin_quote + value + end_quote;

			// make a regex out of the clause
			Regex tokenRegex = new Regex(clause);

			// now we go looking for the next value; it only counts if it starts exactly at the
			// current command-line index
			Match match;

			while ((match = tokenRegex.Match(args, index)).Success)
			{
				Group valueGroup = match.Groups["value"];

				// Match(args, index) may find a value further on, such as the word after the next
				// /switch. Requiring the match to start exactly at index stops values being taken
				// from past a switch.
				if (valueGroup != null && valueGroup.Success && match.Index == index)
				{
					string value2 = valueGroup.Value;

					// replace escaped quotes with quotes
					value2 = value2.Replace("\\\"", "\"");

					// save the value back to the parsed command line
					arg.Values.Add(value2);

					// continue scanning for the next potential value
					index = match.Index + match.Length;
				}
				else
				{
					break;
				}
			}

			// A limit of -1 means none. The count is checked after every occurrence of the switch
			// and includes earlier occurrences. With MaxValues 1, "/a x /a y" reports an error at
			// the second /a. With MinValues 2, it reports one at the first.
			if (arg.Definition.MinValues != -1)
			{
				// if the minimum number of values for this option is specified, then if we are short
				// then add an error message to the error collection
				if (arg.Values.Count < arg.Definition.MinValues)
				{
					errors.Add(String.Format("Not enough values specified for parameter '{0}' (minimum={1}).",
					                         arg.Definition.Name, arg.Definition.MinValues));
				}
			}

			if (arg.Definition.MaxValues != -1)
			{
				// if the maximun number of values for this option is specified, and we have more than that,
				// then add an error message to the errors collection
				if (arg.Values.Count > arg.Definition.MaxValues)
				{
					errors.Add(String.Format("Too many values specified for parameter '{0}' (maximum={1}).",
					                         arg.Definition.Name, arg.Definition.MaxValues));
				}
			}

			// If no value was found, index is unchanged and still points just past the switch
			// name.
			return index;
		}
	}
}
