namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Event handlers to the <see cref="ReturnPackageImport"/> class.
	/// </summary>
	public class DefaultReturnPackageImportEvents : IReturnPackageImportEvents
	{
		/// <summary>
		/// Declines to overwrite the target language file if it exists on the file system.
		/// </summary>
		/// <param name="returnPackageImport">The <see cref="ReturnPackageImport"/> instance that fired this event.</param>
		/// <param name="project">The project that the target language file belongs to.</param>
		/// <param name="localizableTargetFile">The target language file to be imported.</param>
		public OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IReturnPackageImport returnPackageImport, IProject project, ILocalizableFile localizableTargetFile)
		{
			// Keeps the existing file on disk; an import through these defaults never replaces a
			// target file already present.
			return OverwriteFileEventResult.No;
		}

		/// <summary>
		/// Declines to overwrite the auxiliary file if it exists on the file system.
		/// </summary>
		/// <param name="returnPackageImport">The <see cref="ReturnPackageImport"/> instance that fired this event.</param>
		/// <param name="project">The project that the auxiliary file belongs to.</param>
		/// <param name="translatableTargetFile">The target language file the auxiliary is associated with.</param>
		/// <param name="auxiliaryFile">The auxiliary file to be imported.</param>
		public OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IReturnPackageImport returnPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile)
		{
			// Auxiliary files that already exist are likewise kept rather than replaced.
			return OverwriteFileEventResult.No;
		}

		/// <summary>
		/// Event indicating that the package has already been imported before.
		/// </summary>
		/// <param name="returnPackageImport">The <see cref="ReturnPackageImport"/> instance that fired this event.</param>
		/// <returns>True if the package import should continue, otherwise false.</returns>
		public bool ShouldImportPackageAgain(IReturnPackageImport returnPackageImport)
		{
			// Returning false stops the import of a package that has already been imported, so a
			// repeated import does nothing unless a handler overrides this.
			return false;
		}
	}
}
