/*
 * Writes the input's termbase definition as text to an XDT file in the migration's temp folder and
 * records that path in XdtFilePath for later handlers. A failure is logged and rethrown, which
 * stops the chain before base.Handle.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers
{
	using System;

	using Microsoft.Extensions.Logging;

	using Garletor.Desktop.Platform.ChainOfResponsability;
	using Garletor.Platform.Interfaces.SystemIO;

	public class GenerateXdtFilesHandler : Handler<TermbaseMigrationData>
	{
		private readonly IPath _pathWrapper;
		private readonly IFile _fileWrapper;
		private readonly ILogger _logger;

		public GenerateXdtFilesHandler(IPath pathWrapper, IFile fileWrapper, ILogger logger)
		{
			_pathWrapper = pathWrapper;
			_fileWrapper = fileWrapper;
			_logger = logger;
		}

		public override void Handle(TermbaseMigrationData termbaseMigrationData)
		{
			var cloudData = termbaseMigrationData.Input;

			try
			{
				var xdtText = cloudData.Definition.ToString();
				var xdtFilePath = GetXdtFilePath(termbaseMigrationData);
				_fileWrapper.WriteAllText(xdtFilePath, xdtText);
				termbaseMigrationData.XdtFilePath = xdtFilePath;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex.ToString());
				throw;
			}

			base.Handle(termbaseMigrationData);
		}

		/// <summary>
		/// Builds the temp path from the local termbase's file name: a LocalPath ending in
		/// Medical.tbx gives Medical, then Medical.xdt, which is combined with TempFolder.
		/// </summary>
		private string GetXdtFilePath(TermbaseMigrationData termbaseMigrationData)
		{
			var tbFileNameWithoutExtension = _pathWrapper.GetFileNameWithoutExtension(termbaseMigrationData.Input.LocalPath);
			var xdtFileName = _pathWrapper.ChangeExtension(tbFileNameWithoutExtension, ".xdt");

			return _pathWrapper.Combine( termbaseMigrationData.TempFolder, xdtFileName);
		}
	}
}
