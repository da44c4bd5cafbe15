namespace Garletor.TranslationResourcesApi.TB
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
    using System.Windows.Forms;
    using Garletor.TranslationResourcesApi.TB.Behaviours;
    using Garletor.Core.Globalization;
	using Garletor.Desktop.Platform;
	using Garletor.LanguagePlatform.TranslationMemoryApi;
	using Garletor.Platform.Interfaces;
	using Garletor.TranslationResourcesApi.TB.Search;
    using TranslationResourcesApi;

    /// <summary>
	/// This is the terminology provider manager - the main entry point to perform operations on all known terminology providers.
	/// </summary>
	public interface ITerminologyProviderManager : IDisposable
	{
		/// <summary>
		/// Gets the terminology provider for the specified URI. 
		/// </summary>
		/// <param name="uri">Terminology Provider URI</param>
		/// <returns>Matching Terminology provider, or <code>null</code> if there's no provider for the given URI.</returns>
		ITerminologyProvider GetTerminologyProvider(Uri uri);

        /// <summary>
        /// Gets a list of WinForms UIs for known terminology provider types. <see cref="T:ITerminologyProviderWinFormsUI"/>.
        /// </summary>
        /// <returns>List of WinForms UIs for terminology provider types</returns>
        List<ITerminologyProviderWinFormsUI> GetTerminologyProviderWinFormsUIs();

		/// <summary>
		/// Gets a WinForms UI for opening / closing the terminology viewer. <see cref="T:ITerminologyProviderViewerWinFormsUI"/>.
		/// </summary>
		/// <returns>WinForms UI for opening / closing the terminology viewer.</returns>
		ITerminologyProviderViewerWinFormsUI GetTerminologyProviderViewerWinFormsUI(Uri uri);

        /// <summary>
        /// Removes a terminology provider from the list.
        /// </summary>
        bool RemoveTerminologyProvider(Uri uri);

        /// <summary>
        /// Create a termbase from the specified terminology provider
        /// </summary>
        /// <param name="request">CreateTermbaseRequest</param>
        /// <returns>Result from terminology provider</returns>
        /// <exception cref="T:System.ArgumentNullException">Source culture code, TermbaseLocation and TerminologyProvider URI must not be null.</exception>
        Task<OperationResult> CreateTermbaseAsync(CreateTermbaseRequest request);
	}

	/// <summary>
	/// WinForms UI for the terminology viewer that shows, adds and edits entries of one terminology
	/// provider.
	/// </summary>
	public interface ITerminologyProviderViewerWinFormsUI
	{
        /// <summary>
        /// Is the given terminology provider URI supported by this WinForms UI.
        /// </summary>
	    bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);

        /// <inheritdoc cref="IBrowserFrame.JumpToTerm"/> 
        void JumpToTerm(Entry entry);

		/// <inheritdoc cref="IBrowserFrame.AddTerm(string,string)"/> 
		void AddTerm(string source, string target);

		/// <inheritdoc cref="IBrowserFrame.EditTerm"/> 
		void EditTerm(Entry term);

		/// <summary>
		/// The viewer is in editing mode.
		/// </summary>
		bool IsEditing { get; }

        /// <inheritdoc cref="IBrowserFrame.AddAndEditTerm"/> 
        void AddAndEditTerm(Entry term, string source, string target);

		/// <inheritdoc cref="IBrowserFrame.CancelTerm"/> 
		void CancelTerm();

		/// <inheritdoc cref="IBrowserFrame.SaveTerm"/> 
		void SaveTerm();

		/// <inheritdoc cref="IBrowserFrame.CanAddTerm"/> 
		bool CanAddTerm { get; }

        /// <summary>
        /// Binds the viewer to a provider and a language pair; the term operations above need this
        /// call first.
        /// </summary>
        void Initialize(ITerminologyProvider terminologyProvider, CultureCode source, CultureCode target);

		/// <summary>
		/// Undoes Initialize, after which Initialized reports false again.
		/// </summary>
		void Release();

		/// <summary>
		/// The hosted control that the viewer renders into.
		/// </summary>
		IInternalUIControl Control { get; }

		/// <summary>
		/// True between Initialize and Release.
		/// </summary>
		bool Initialized { get; }

        /// <summary>
        /// The entry currently shown; setting it raises SelectedTermChanged with the new entry.
        /// </summary>
        Entry SelectedTerm { get; set; }

        /// <summary>
        /// Raised when the content of a term changes, as opposed to which term is selected.
        /// </summary>
        event EventHandler TermChanged;

        /// <summary>
        /// Raised when the selection moves to another entry, carrying that entry in the arguments.
        /// </summary>
        event EventHandler<EntryEventArgs> SelectedTermChanged;
	}

    /// <summary>
    /// Holds the viewer that is current, so callers can swap it without tracking the instance
    /// themselves.
    /// </summary>
    public interface ITerminologyProviderViewerWrapper
    {
        /// <summary>
        /// Can be replaced at any time, so read it on each use instead of caching it.
        /// </summary>
        ITerminologyProviderViewerWinFormsUI Viewer { get; set; }

        /// <summary>
        /// Are other wrapper channels open, so that the Add Term button can be used to add a new term?
        /// </summary>
        bool CanAddTerm();
    }

    /// <summary>
    /// Search modes
    /// </summary>
    public enum SearchMode
	{
        /// <summary>
        /// Normal search.
        /// </summary>
		Normal,
        /// <summary>
        /// Fuzzy search.
        /// </summary>
		Fuzzy,
        /// <summary>
        /// Fulltext search.
        /// </summary>
		FullText,
        /// <summary>
        /// Exact term search.
        /// </summary>
		ExactTerm,
	}

	/// <summary>
	/// Export terminology type.
	/// </summary>
	public enum TerminologyExportType
	{
		/// <summary>
		/// The only export format defined here.
		/// </summary>
		MTF
	}

	/// <summary>
	/// Import terminology type.
	/// </summary>
	public enum TerminologyImportType
	{
		/// <summary>
		/// The only import format defined here.
		/// </summary>
		MTF
	}

    /// <summary>
    /// Where a terminology provider keeps its data.
    /// </summary>
    public enum TerminologyProviderType
    {
        /// <summary>
        /// Data held locally.
        /// </summary>
        Local,

        /// <summary>
        /// Data held on a server.
        /// </summary>
        ServerBased,

        /// <summary>
        /// Any other provider kind.
        /// </summary>
        Custom,
    }

    public enum TransactionType
    {
        /// <summary>
        /// Modification.
        /// </summary>
        Modification,

        /// <summary>
        /// Origination.
        /// </summary>
        Origination
    }
}
