/*
 * Undoes external check-outs of project files on the project server and then clears their local
 * check-out state. Execute validates a single non-empty file collection, sends all file Guids to
 * the server in one call, then clears CheckedOutTo and resets CheckedOutAt in each file's
 * server-state settings. For merged translatable files it applies the same reset to every child
 * file.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	using Garletor.ProjectApi;
	using Garletor.ProjectApi.Server;
	using Garletor.ProjectApi.Server.Model;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CancelCheckOutLanguageFilesOperation : AbstractProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

		private static string Id => "CancelCheckOutLanguageFilesOperation";

		public CancelCheckOutLanguageFilesOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory)
			: base(specification)
		{
			_commuteClientFactory = commuteClientFactory;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// Id matching ignores case and must succeed before the base class is asked.
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			var files = ValidateArguments(args);

			var commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
			// The server call runs before any local settings change, so local check-out state
			// stays as it was if this call throws.
			commuteClient.UndoExternalCheckOutFiles(project.Guid, files.Select(f => f.Guid).ToArray());

			foreach (var projectFile in files)
			{
				var fileSettings = projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
				fileSettings.CheckedOutTo.Value = "";
				fileSettings.CheckedOutAt.Reset();

				// The child files of a merged file carry their own server-state settings, so the
				// parent is reset first and then each child.
				if (projectFile is IMergedTranslatableFile mergedTranslatableFile)
				{
					foreach (var translatableFile in mergedTranslatableFile.ChildFiles)
					{
						fileSettings = translatableFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
						fileSettings.CheckedOutTo.Value = "";
						fileSettings.CheckedOutAt.Reset();
					}
				}
			}

			return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
		}

		private static IEnumerable<IProjectFile> ValidateArguments(object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			}
			if (args.Length != 1)
			{
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
			}

			// Any IEnumerable of project files is accepted; it is enumerated by Count() here and
			// again at the server call and in the loop.
			var files = args[0] as IEnumerable<IProjectFile>;
			if (files == null)
			{
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			}
			// An empty collection is rejected before any server call is made.
			if (files.Count() == 0)
			{
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
			}

			return files;
		}

		/// <summary>
		/// Equality depends only on the type, which matches the fixed hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CancelCheckOutLanguageFilesOperation;
		}

		public override int GetHashCode()
		{
			return 5560579;
		}
	}
}
