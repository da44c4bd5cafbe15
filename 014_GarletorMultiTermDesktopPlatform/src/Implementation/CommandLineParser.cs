using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// Lookup is case-insensitive. Each alias points at the same definition object as its name, and
    /// a later definition sharing a name or alias replaces the earlier one.
    /// </summary>
    internal class CommandLineParser
    {
        private readonly Dictionary<string, CommandLineArgumentDefinition> _definitions;

        public CommandLineParser(IEnumerable<CommandLineArgumentDefinition> definitions)
        {
            _definitions = new Dictionary<string, CommandLineArgumentDefinition>(StringComparer.OrdinalIgnoreCase);

            foreach (var def in definitions)
            {
                _definitions[def.Name] = def;

                // register all aliases to the def as well
                foreach (var alias in def.Aliases)
                {
                    _definitions[alias] = def;
                }
            }
        }

        /// <summary>
        /// If true, the application was passed the /? or /help switch
        /// </summary>
        public bool HasSpecifiedHelpArgument
        {
            get
            {
                var args = Environment.GetCommandLineArgs();
                // even if the application is passed no parameters,
                // it will still access the property, and the args
                // always contain the application's path, causing
                // this code to generate errors without this check.
                if (args.Length < 2)
                    return false;

                // Up to two leading '-' or '/' characters, then '?' or "help", matched as a
                // prefix: "/?", "--help" and "help" all count, and so does "/helpme".
                var cmds = new Regex(@"^[-\/]{0,2}(\?|help)");
                // Only the first real argument is checked; help given later is ignored here.
                return cmds.IsMatch(args[1]);
            }
        }

        /// <summary>
        /// Never throws for bad input: problems go into errors and the arguments parsed so far are
        /// returned. commandLine must start with the executable name.
        /// </summary>
        public CommandLineArguments ParseCommandLine(string commandLine, out bool showHelp, out List<string> errors)
        {

            var args = new CommandLineArguments();

            errors = new List<string>();
            showHelp = false;

            // Scan for the presence of a valid executable name. We match balanced quotes,
            // or, failing that, to the first terminator token such as a space.

            var exepat = new Regex("^(?<exe>(?<quote>\")?(?(quote)[^\"]|[^\" ])+(?(quote)\"|(\")?))");

            // A quoted executable runs to its closing quote; an unquoted one stops at the first
            // space or quote. For "\"C:\\My App\\a.exe\" /x", exe is the quoted path and " /x"
            // remains.
            var m = exepat.Match(commandLine);
            if (!m.Success)
            {
                errors.Add($"Could not identify executable name in command line: \"{commandLine}\"");
                return args;
            }

            // Since we may not be passed the executable, we save the information for arguments processing
            string remainingCommandLine = commandLine.Substring(m.Groups["exe"].Length);
            // Executable only: empty arguments and no errors.
            if (remainingCommandLine.Length == 0)
                return args;

            // Check to see if they are asking for help

            var helppat = new Regex(@"^\s+[-\/]{0,2}(\?|help)");

            // Help must be the first token after the executable; when it is, no option is parsed.
            showHelp = helppat.IsMatch(remainingCommandLine);
            if (showHelp)
                return args;

            // parse the command line for individual parameters and their arguments

            var argpat = new Regex(@"\s+/(?<option>\w+)");

            // Only '/' after whitespace starts an option; '-x' is not an option, and text before
            // the first option is skipped without an error.
            int pos = 0;
            while ((m = argpat.Match(remainingCommandLine, pos)).Success)
            {
                string option = m.Groups["option"].Value;
                // A repeated option reuses its first argument, so values from every occurrence
                // accumulate on it.
                var cmdarg = args[option];
                if (cmdarg == null)
                {
                    CommandLineArgumentDefinition def;
                    if (!_definitions.TryGetValue(option, out def))
                    {
                        errors.Add($"Unexpected argument: /{option}");
                        // Unknown options are still recorded, with a placeholder definition, so
                        // their values are consumed and parsing continues.
                        def = new CommandLineArgumentDefinition(option, "Unknown argument");
                    }
                    cmdarg = new CommandLineArgument(def);
                    args.Add(cmdarg);
                }

                pos = m.Index + m.Length;
                pos = GetValues(cmdarg, remainingCommandLine, pos, errors);
            }

            return args;
        }

        /// <summary>
        /// Consumes values that directly follow index and returns the position after the last one.
        /// Unquoted values cannot start with '/' or contain spaces; quoted ones may contain
        /// anything but a quote.
        /// </summary>
        private static int GetValues(CommandLineArgument arg, string args, int index, List<string> errors)
        {
            // w/s - eat any whitespace between values
            var whitespace = @"(?<ws>\s*)";

            // quoted argument - ["]?
            var qarg = "(?<quote>\")?";

            // first character - if the argument is quoted, the first character may
            // be a / character
            // (?<first>(?(quote).|[^/ ]))
            // If we specify a quote, the first character can be anything... a quote or a '/'
            // If we don't specify a quote, then match any character other than a slash or a space'
            var firstChar = "(?<first>(?(quote).|[^/ ]))";

            // group containing any character sequence that doesn't signal
            // a terminator - this will attempt to match as much as it can
            // leaving the qualifier match to backtrack to find the final quote
            var argvalue = @"((?!\s)/|(?(quote)[^""]|[^""/ ]))*";

            // group to capture the value sans quotes or leading and trailing whitespace.
            // One or more characters matched, followed by possibly whitespace
            // Otherwise we just match any character other than slash or space
            var capture = @"(?<value>" +
                          firstChar +
                          argvalue +
                          ")";

            // check for a closing quote - (?(quote)["]|["]?)
            // (?(quote)["]|["]?) - this is part of a conditional expression. In this case,
            // if the argument is quoted it must be followed by a closing quote. Otherwise
            // The original quote is optional and there doesn't need to be an ending quote.
            var qarg_end = "(?(quote)\"|\"?)";

            var argpat =
                whitespace + // eat extra whitespace
                qarg + // match opening quote of argument if any
                capture + // capture everything else as long as you don't
                // match suffix, non-space characters, or a newline.
                qarg_end; // match the closing quote of the argument if any

            var valuepat = new Regex(argpat);
            // Requiring the match to start at index stops at the first gap, so a later "/option"
            // is never taken as a value. Every value has at least one character, so index always
            // advances.
            while (valuepat.Match(args, index) is Match valueMatch && valueMatch.Success && valueMatch.Groups["value"] is Group g &&
                   g.Success && valueMatch.Index == index)
            {
                // recover any quotes that were escaped.
                var s = g.Value;
                s = s.Replace(@"\""", "\"");

                arg.Values.Add(s);

                // find next match if there is one
                index = valueMatch.Index + valueMatch.Length;
            }

            // check argument value count is within definition then add to argument
            if (arg.Definition.MinValues != -1 && arg.Values.Count < arg.Definition.MinValues)
            {
                // A limit of -1 means unbounded. Counts include earlier occurrences, so with
                // MinValues=2, "/a x /a y" still reports an error for the first "/a".
                errors.Add(string.Format("Not enough values specified for parameter '{0}' (minimum={1}).",
                    arg.Definition.Name, arg.Definition.MinValues));
            }

            if (arg.Definition.MaxValues != -1 && arg.Values.Count > arg.Definition.MaxValues)
            {
                errors.Add(string.Format("Too many values specified for parameter '{0}' (maximum={1}).",
                    arg.Definition.Name, arg.Definition.MaxValues));
            }

            return index; // return where the value processing finished in the processed string
        }
    }
}
