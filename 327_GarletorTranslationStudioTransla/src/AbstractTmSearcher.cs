/*
 * Runs paged searches over a translation memory language direction and hands the results to a
 * displayer. Each public navigation method records which action ran in _lastAction, adjusts the
 * shared iterator's direction or the target position, then calls the subclass's StartSearch.
 * Subclasses supply the iterator, the page size and the search itself. The page-boundary flags and
 * the filter are read through this base class.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager;

internal abstract class AbstractTmSearcher : ITmSearcher
{
    #region Members
    protected ISearchResultsDisplayer _resultsDisplayer;

    protected ITranslationMemoryLanguageDirectionManagementObject _tmManagementObject;

    /// <summary>
    /// ResetIterationState sets these three flags to initial search, first page and not last page;
    /// the base class changes them nowhere else.
    /// </summary>
    protected bool _isInitialSearch;

    protected bool _isLastPage;

    protected bool _isFirstPage;

    /// <summary>
    /// Only SearchCertainPage writes this; subclasses read it through GetPosition.
    /// </summary>
    protected int _controlledPositionTo;

    #endregion Members
    public AbstractTmSearcher(ITranslationMemoryLanguageDirectionManagementObject tmManagementObject,
        ISearchResultsDisplayer resultsDisplayer)
    {
        this._tmManagementObject = tmManagementObject;
        this._resultsDisplayer = resultsDisplayer;
    }

    #region Own interface
    #region Properties

    protected int GetPosition
    {
        get
        {
            return this._controlledPositionTo;
        }
    }
    #endregion Properties
    #region Methods
    #region Protected methods

    /// <summary>
    /// This touches Iterator, so the subclass's Iterator must be non-null before SearchFirstPage
    /// runs.
    /// </summary>
    protected void ResetIterationState()
    {
        this._isInitialSearch = true;
        this._isLastPage = false;
        this._isFirstPage = true;
        this.Iterator.Forward = true;
        this.Iterator.Reset();
    }

    protected abstract void StartSearch();

    protected abstract void SetIteratorForCurrentPageRefresh();
    #endregion Protected methods
    #endregion Methods
    #endregion Own interface
    #region ITmSearcher Members
    #region Properties

    public abstract TranslationMemoryIterator Iterator { get; }

    /// <summary>
    /// The filter lives on the iterator itself, so both accessors throw if Iterator returns null.
    /// </summary>
    public FilterExpression Filter
    {
        get { return Iterator.Filter; }
        set { Iterator.Filter = value; }
    }

    public abstract int MaxPageCount { get; set; }

    public abstract bool CanRefreshCurrentPage { get; }

    public bool IsLastPage
    {
        get { return this._isLastPage; }
    }

    public bool IsFirstPage
    {
        get { return this._isFirstPage; }
    }

    public ISearchResultsDisplayer ResultsDisplayer
    {
        get { return this._resultsDisplayer; }
        set { this._resultsDisplayer = value; }
    }
    #endregion Properties
    #region Methods

    public void SearchFirstPage()
    {
        this._lastAction = LastAction.SearchFirstPage;
        ResetIterationState();
        StartSearch();
    }

    /// <summary>
    /// Neither next nor previous resets the iterator, so its current state carries into StartSearch
    /// with only the direction changed.
    /// </summary>
    public void SearchNextPage()
    {
        this._lastAction = LastAction.SearchNextPage;
        Iterator.Forward = true;
        StartSearch();
    }

    public void SearchPreviousPage()
    {
        this._lastAction = LastAction.SearchPreviousPage;
        Iterator.Forward = false;
        StartSearch();
    }

    public void SearchLastPage()
    {
        this._lastAction = LastAction.SearchLastPage;
        Iterator.Forward = true;
        StartSearch();
    }

    /// <summary>
    /// Forward is left as the last call set it.
    /// </summary>
    public void SearchCertainPage(int positionTo)
    {
        this._lastAction = LastAction.SearchCertainPage;
        this._controlledPositionTo = positionTo;
        StartSearch();
    }

    /// <summary>
    /// The subclass prepares the iterator before the search runs.
    /// </summary>
    public void RefreshCurrentPage()
    {
        this._lastAction = LastAction.RefreshCurrentPage;
        SetIteratorForCurrentPageRefresh();
        StartSearch();
    }
    #endregion Methods
    #endregion ITmSearcher Members

    #region Members
    /// <summary>
    /// Holds None until the first navigation call, because None is the enum's default value.
    /// </summary>
    protected LastAction _lastAction;
    protected enum LastAction
    {
        None,
        SearchFirstPage,
        SearchNextPage,
        SearchPreviousPage,
        RefreshCurrentPage,
        SearchLastPage,
        SearchCertainPage
    }
    #endregion Members
}
