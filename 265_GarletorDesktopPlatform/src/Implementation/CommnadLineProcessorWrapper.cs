/*
 * Wraps an external command line processor so it can be used as an internal one. Its supported
 * argument definitions are converted once, in the constructor, and cached. When a command line is
 * processed, each parsed argument is rebuilt as an external argument with a copied definition and
 * its values. The whole set is then handed to the external processor.
 */
using Garletor.Desktop.IntegrationApi.Extensions.CommandLine;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation
{
	class CommnadLineProcessorWrapper : ICommandLineProcessor
	{
		protected readonly IExternalCommandLineProcessor _external;
		protected readonly IEnumerable<CommandLineArgumentDefinition> _commandLineArgumentDefinitions;

		public CommnadLineProcessorWrapper(IExternalCommandLineProcessor external)
		{
			_external = external;
			// Conversion runs once here and is stored in a list, so later changes to the external
			// processor's SupportedArguments are not reflected.
			_commandLineArgumentDefinitions = ConvertArgumentDefinitions();
		}

		#region ICommandLineProcessor Members

		public string TaskName
		{
			get { return _external.TaskName; }
		}

		public string TaskDescription
		{
			get { return _external.TaskDescription; }
		}

		public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
		{
			get { return _commandLineArgumentDefinitions; }
		}

		public void ProcessCommandLine(CommandLineArguments args)
		{
			var externalArgs = new ExternalCommandLineArguments();

			foreach (var arg in args)
			{
				// Only the listed definition fields are copied, and the external side gets a fresh
				// definition object for every argument.
				var externalDefinition = new ExternalCommandLineArgumentDefinition(arg.Definition.Name, arg.Definition.Description)
					{
						MinValues = arg.Definition.MinValues,
						MaxValues = arg.Definition.MaxValues,
						Required = arg.Definition.Required,
						Aliases = arg.Definition.Aliases,
						SampleValues = arg.Definition.SampleValues
					};

				var externalArgument = new ExternalCommandLineArgument(externalDefinition)
					{
						Values = arg.Values
					};

				externalArgs.Add(externalArgument);
			}

			_external.ProcessCommandLine(externalArgs);
		}

		#endregion

		#region Private methods

		private IEnumerable<CommandLineArgumentDefinition> ConvertArgumentDefinitions()
		{
			var res = new List<CommandLineArgumentDefinition>();
			foreach (var arg in _external.SupportedArguments)
			{
				res.Add(new CommandLineArgumentDefinition(arg));
			}

			return res;
		}
		#endregion
	}
}
