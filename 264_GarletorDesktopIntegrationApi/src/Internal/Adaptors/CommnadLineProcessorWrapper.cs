/*
 * Adapts an external command-line processor to the platform's ICommandLineProcessor contract.
 * Argument definitions are copied once, at construction, from the external processor into platform
 * definitions and reported as SupportedArguments. At processing time each incoming platform
 * argument is rebuilt as an external argument with a new external definition and its values, and
 * the whole set goes to the external processor. Task name and description are read from the
 * external processor on every access.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Desktop.IntegrationApi.Extensions.CommandLine;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class CommnadLineProcessorWrapper : ICommandLineProcessor
	{
		protected readonly IExternalCommandLineProcessor _external;
		protected readonly IEnumerable<CommandLineArgumentDefinition> _commandLineArgumentDefinitions;

		public CommnadLineProcessorWrapper(IExternalCommandLineProcessor external)
		{
			_external = external;
			// Runs once in the constructor, so the reported definitions are a snapshot of the
			// external processor's SupportedArguments; _external must be assigned first because
			// the conversion reads it.
			_commandLineArgumentDefinitions = ConvertArgumentDefinitions();
		}
		
		public string TaskName => _external.TaskName;
		
		public string TaskDescription => _external.TaskDescription;

		public IEnumerable<CommandLineArgumentDefinition> SupportedArguments => _commandLineArgumentDefinitions;

		public void ProcessCommandLine(CommandLineArguments args)
		{
			var convertedArgs = new ExternalCommandLineArguments();

			foreach(var arg in args)
			{
				// The definition is rebuilt from the platform argument rather than looked up among
				// the external processor's own definitions, so the external side receives a new
				// definition object with the same field values.
				var argDef = new ExternalCommandLineArgumentDefinition(arg.Definition.Name, arg.Definition.Description)
				{
					MinValues = arg.Definition.MinValues,
					MaxValues = arg.Definition.MaxValues,
					Required = arg.Definition.Required,
					Aliases = arg.Definition.Aliases,
					SampleValues = arg.Definition.SampleValues
				};
				var convertedArg = new ExternalCommandLineArgument(argDef)
				{
					Values = arg.Values
				};

				convertedArgs.Add(convertedArg);
			}

			// The external processor receives one converted argument per incoming argument, in the
			// same order, with nothing filtered.
			_external.ProcessCommandLine(convertedArgs);
		}

		private IEnumerable<CommandLineArgumentDefinition> ConvertArgumentDefinitions()
		{
			var commandLineArgumentDefinitions = new List<CommandLineArgumentDefinition>();

			foreach(var argumentDefinition in _external.SupportedArguments)
			{
				commandLineArgumentDefinitions.Add(GetCommandLineArgumentDefinition(argumentDefinition));
			}

			return commandLineArgumentDefinitions;
		}

		/// <summary>
		/// Maps the same seven fields as ProcessCommandLine, in the opposite direction, from the
		/// external definition to a platform definition.
		/// </summary>
		private CommandLineArgumentDefinition GetCommandLineArgumentDefinition(ExternalCommandLineArgumentDefinition externalDefinition)
		{
			return new CommandLineArgumentDefinition()
			{
				Name = externalDefinition.Name,
				Description = externalDefinition.Description,
				MinValues = externalDefinition.MinValues,
				MaxValues = externalDefinition.MaxValues,
				Required = externalDefinition.Required,
				Aliases = externalDefinition.Aliases,
				SampleValues = externalDefinition.SampleValues
			};
		}
	}
}
