/*
 * Wraps one translation memory on a remote service as an ITranslationProvider. Every operation
 * reads the memory's settings through the lazily loaded Setup property and then forwards the call
 * to the descriptor's service, together with the container and Setup.ResourceId. Service faults
 * that carry a FaultDescription are rethrown as LanguagePlatformException. Other exceptions pass
 * through unchanged. Filter-based bulk edits and deletes call the service in a loop, passing a
 * RegularIterator by reference so that each call resumes where the last one stopped. Search
 * results are stamped with this provider's Uri and Name before they are returned.
 */
namespace Garletor.LanguagePlatform.TranslationMemory 
{
	using System;
	using System.ServiceModel;
	using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
	using Garletor.LanguagePlatform.Core;

  public class TranslationMemory : ITranslationProvider 
  {
    /// <summary>
    /// Builds a DefaultTranslationMemoryDescriptor from the service, container and name, and every
    /// later call goes through that descriptor. The service and name are checked here, but the
    /// container is passed on as given. The setup is not fetched yet; it loads on first use of
    /// Setup.
    /// </summary>
    public TranslationMemory(ITranslationMemoryService service, Core.Container container, string translationMemoryName)
    {
      if (service == null)
      {
        throw new ArgumentNullException("service");
      }

      if (string.IsNullOrEmpty(translationMemoryName))
      {
        throw new ArgumentNullException("translationMemoryName");
      }

      _Descriptor = new DefaultTranslationMemoryDescriptor(service, container, translationMemoryName);
      _LazySetup = null;
    }

    /// <summary>
    /// Lets the caller supply its own descriptor, which then decides how Setup is loaded and which
    /// service and container are used.
    /// </summary>
    public TranslationMemory(ITranslationMemoryDescriptor descriptor)
    {
      if (descriptor == null)
      {
        throw new ArgumentNullException("descriptor");
      }

      _Descriptor = descriptor;
      _LazySetup = null;
    }

    protected ITranslationMemoryDescriptor Descriptor
    {
      get { return _Descriptor; }
    }

    /// <summary>
    /// Read from the descriptor on each access, so it is the same container that every service call
    /// below passes along.
    /// </summary>
    public Core.Container Container
    {
      get { return _Descriptor.Container; }
    }

    /// <summary>
    /// Compares only the cultures, by calling AreCompatible on them. Both source cultures are
    /// required, and a null one throws. Target cultures are compared only when both are set. For
    /// example, if source cultures A and B are compatible and l2 has no target culture, the result
    /// is true, whatever l1's target is. If the sources are incompatible, the targets are never
    /// looked at.
    /// </summary>
    public static bool VerifyLanguageDirectionCompatibility(Core.LanguagePair l1, Core.LanguagePair l2)
    {
      if (l1 == null)
      {
        throw new ArgumentNullException("l1");
      }

      if (l2 == null)
      {
        throw new ArgumentNullException("l2");
      }

      if (l1.SourceCulture == null)
      {
        throw new ArgumentNullException("l1.SourceCulture");
      }

      if (l2.SourceCulture == null)
      {
        throw new ArgumentNullException("l2.SourceCulture");
      }
      bool areCompatible = l1.SourceCulture.AreCompatible(l2.SourceCulture);
      if (areCompatible && l1.TargetCulture != null && l2.TargetCulture != null)
      {
        areCompatible = l1.TargetCulture.AreCompatible(l2.TargetCulture);
      }
      
      return areCompatible;
    }

    void VerifyOpenTM()
    {
    }

    /// <summary>
    /// The only source of the service, container and name; it is set once, in a constructor.
    /// </summary>
    private readonly ITranslationMemoryDescriptor _Descriptor = null;
    /// <summary>
    /// Cached result of the descriptor's setup lookup. Setup fills it on first use, and
    /// RefreshSetup and Create overwrite it.
    /// </summary>
    private TranslationMemorySetup _LazySetup = null;
    /// <summary>
    /// Cached server status. It stays null until StatusInfo is first read or RefreshStatusInfo
    /// runs.
    /// </summary>
    private ProviderStatusInfo _StatusInfo = null;

    public ITranslationMemoryService Service 
    {
      get { return _Descriptor.Service; }
    }

    // ITranslationProviderLifeCycle
    public string Name 
    {
      get { return _Descriptor.Name; }
    }

    /// <summary>
    /// Reading this triggers the lazy Setup load, so it can throw if the memory does not exist or
    /// the service faults.
    /// </summary>
    public Core.LanguagePair LanguageDirection 
    {
			get
			{
        return Setup.LanguageDirection;
			}
    }

    // ITranslationProvider
    public virtual string Uri
    {
      get { return string.Empty; }
    }

    /// <summary>
    /// The first read queries the server. Later reads return the cached value until
    /// RefreshStatusInfo is called again.
    /// </summary>
    public virtual ProviderStatusInfo StatusInfo 
    {
      get 
      {
        if (_StatusInfo == null) 
        {
          RefreshStatusInfo();
        }

        return _StatusInfo;
      }
    }

    public virtual void RefreshStatusInfo()
    {
      _StatusInfo = GetStatusInfo();
    }

    //Call the server in order to get the ProviderStatusInfo as it really is. Any exception is reported as a non-available status.
    private ProviderStatusInfo GetStatusInfo() 
    {
      try 
      {
        // Any failure here, including the server call itself, ends in the catch below and yields a
        // not-available status with the exception's message. Status reads therefore never throw.
        ServerInfo serverInfo = Service.QueryServerInfo(Container);
        return new ProviderStatusInfo(
          serverInfo.Status == ServerInfo.ServerStatus.Running,
          serverInfo.StatusMessage);
      }
      catch (Exception ex) 
      {
        return new ProviderStatusInfo(false, ex.Message);
      }
    }

    // TranslationProvider
    public TranslationMemorySetup Setup 
    {
			// The value is cached only after a successful, non-null lookup. If the lookup throws
			// or returns null, the field is left null (or the null is thrown on), so the next
			// access tries the service again.
			get
			{
        if (_LazySetup == null) 
        {
          try 
          {
            _LazySetup = _Descriptor.GetTranslationMemorySetup();

            if (_LazySetup == null) 
            {
              // A null setup is treated as "memory does not exist". Callers of any operation below
              // see this error instead of a null reference.
              throw new LanguagePlatformException(
                ErrorCode.TranslationMemoryDoesNotExist);
            }
          }
          catch (FaultException<FaultDescription> ex) 
          {
            // Only faults that carry a FaultDescription are converted. A bare
            // FaultException<FaultDescription> is rethrown with "throw;" so its stack trace is
            // kept. This pattern repeats in every service call below.
            if (ex.Detail != null) 
            {
              throw new LanguagePlatformException(ex.Detail); 
            }
            
            throw;
          }
        }
        
        return _LazySetup;
			}
    }

    /// <summary>
    /// Asks the descriptor every time and neither reads nor updates the cached setup. A missing
    /// memory gives false here rather than the exception that Setup throws.
    /// </summary>
    public bool Exists
    {
      get
      {
        try 
        {
          TranslationMemorySetup setup = _Descriptor.GetTranslationMemorySetup();
          return (setup != null);
        }
        catch (FaultException<FaultDescription> ex) 
        {
          if (ex.Detail != null) 
          {
            throw new LanguagePlatformException(ex.Detail); 
          }
          throw;
        }
      }
    }

    public void RefreshSetup() 
    {
      try 
      {
        // The result is stored as returned, even if it is null. In that case the next Setup access
        // fetches again and throws TranslationMemoryDoesNotExist if the memory is still missing.
        _LazySetup = _Descriptor.GetTranslationMemorySetup();
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Sends the current Setup object, including any changes made to it in memory, to the service.
    /// The boolean result of ChangeTranslationMemory is dropped.
    /// </summary>
    public void UpdateSetup() 
    {
      ChangeTranslationMemory();
    }

    /// <summary>
    /// This capability flag and the other constant ones below report support regardless of the
    /// memory's settings. Only the target concordance, reverse direction and read-only answers
    /// depend on Setup.
    /// </summary>
    public bool SupportsTaggedInput 
    {
      get 
      {
        return true; 
      }
    }

    public bool SupportsScoring
    {
      get
      {
        return true;
      }
    }

    public bool SupportsSearchForTranslationUnits
    {
      get
      {
        return true;
      }
    }

    public bool SupportsMultipleResults
    {
      get
      {
        return true;
      }
    }

    public bool SupportsFilters
    {
      get
      {
        return true;
      }
    }

    public bool SupportsPenalties
    {
      get
      {
        return true;
      }
    }

    public bool SupportsStructureContext
    {
      get
      {
        return true;
      }
    }

    public bool SupportsDocumentSearches
    {
      get
      {
        return true;
      }
    }

    public bool SupportsUpdate
    {
      get
      {
        return true;
      }
    }

    public bool SupportsPlaceables
    {
      get
      {
        return true;
      }
    }

    public bool SupportsTranslation
    {
      get { return true; }
    }

    public bool SupportsFuzzySearch
    {
      get { return true; }
    }

    public bool SupportsConcordanceSearch
    {
      get { return true; }
    }

    public bool SupportsSourceConcordanceSearch
    {
      get { return true; }
    }

    public bool SupportsTargetConcordanceSearch
    {
      get
      {
        VerifyOpenTM();
        // True when either target-side fuzzy index flag is set. For example, a memory with only
        // source indexes gives false, and one with TargetWordBased gives true. Reading this loads
        // Setup if it is not cached yet.
        return (Setup.FuzzyIndexes & FuzzyIndexes.TargetCharacterBased) != 0 ||
          (Setup.FuzzyIndexes & FuzzyIndexes.TargetWordBased) != 0;
      }
    }

    public bool SupportsWordCounts
    {
      get { return true; }
    }

    public bool CanReverseLanguageDirection
    {
      get
      {
        VerifyOpenTM();
        return Setup.CanReverseLanguageDirection;
      }
    }

    public bool IsReadOnly
    {
      get
      {
        VerifyOpenTM();
        return Setup.IsReadOnly;
      }
    }

    public TranslationMethod TranslationMethod
    {
      get
      {
        return TranslationMethod.TranslationMemory;
      }
    }

    public void Create(TranslationMemorySetup setup)
    {
      try 
      {
        // Creation goes straight to the service, not through the descriptor. The new memory's
        // setup is then loaded by the returned id and cached, so later calls on this object target
        // the created memory.
        PersistentObjectToken translationMemoryId = Service.CreateTranslationMemory(Container, setup);
        _LazySetup = Service.GetTranslationMemoryFromId(Container, translationMemoryId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public void Delete()
    {
      VerifyOpenTM();
      try 
      {
        // Uses the cached setup's ResourceId. If Setup was never loaded, it is fetched first,
        // which throws if the memory is not found.
        Service.DeleteTranslationMemory(Container, Setup.ResourceId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public int DeleteAllTranslationUnits()
    {
      VerifyOpenTM();
      try 
      {
        return Service.DeleteAllTranslationUnits(Container, Setup.ResourceId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public bool ChangeTranslationMemory()
    {
      VerifyOpenTM();

      try
      {
        // Sends the whole Setup object, not just its ResourceId. The service's boolean result is
        // returned as is.
        return Service.ChangeTranslationMemory(Container, Setup);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public bool DeleteTranslationUnit(PersistentObjectToken tuId)
    {
      VerifyOpenTM();

      try
      {
        return Service.DeleteTranslationUnit(Container, Setup.ResourceId, tuId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Deletes in batches. Each service call advances the shared iterator by reference and reports
    /// how many units it deleted.
    /// </summary>
    public int DeleteTranslationUnits(FilterExpression filter)
    {
      VerifyOpenTM();

      try
      {
        int deletedCount = 0;
        
        // Use an iterator
        int currentCount = 0;
        RegularIterator iter = new RegularIterator();
        iter.Filter = filter;
        // The loop stops at the first call that reports zero deletions. For example, batch counts
        // of 100, 100, 37 and then 0 return 237.
        do
        {
          currentCount = Service.DeleteTranslationUnitsWithIterator(Container, Setup.ResourceId, ref iter);
          deletedCount += currentCount;
        }
        while (currentCount > 0);
        return deletedCount;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public int DeleteTranslationUnits(PersistentObjectToken[] tuIds)
    {
      VerifyOpenTM();

      try
      {
        return Service.DeleteTranslationUnits(Container, Setup.ResourceId, tuIds);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Runs a single batch only. The caller owns the iterator and must repeat the call to continue,
    /// reading the updated iterator after each call.
    /// </summary>
    public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
    {
      if (iterator == null)
      {
        throw new ArgumentNullException("iterator");
      }

      VerifyOpenTM();

      try
      {
        return Service.DeleteTranslationUnitsWithIterator(Container, Setup.ResourceId, ref iterator);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode)
    {
      // The cast selects the filter overload, because a bare null would also match the overload
      // that takes a PersistentObjectToken[] array.
      return EditTranslationUnits(editScript, updateMode, (FilterExpression)null);
    }

    public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, FilterExpression filter)
    {
      if (editScript == null)
      {
        throw new ArgumentNullException("editScript");
      }

      VerifyOpenTM();

      try
      {
        int totalCount = 0;
        RegularIterator iter = new RegularIterator();
        // Force forward iterator, otherwise it's possible to edit a TU twice.
        iter.Forward = true;
        iter.Filter = filter;
        int count = 0;
        // Same batching as the filtered delete: the total sums each batch's edit count, and the
        // loop stops at the first batch that edits nothing.
        do
        {
          count = Service.EditTranslationUnitsWithIterator(Container, Setup.ResourceId, editScript, updateMode, ref iter);
          totalCount += count;
        }
        while (count > 0);
        return totalCount;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Runs a single edit batch over a caller-driven iterator. Both the script and the iterator
    /// must be non-null.
    /// </summary>
    public int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
    {
      if (editScript == null)
      {
        throw new ArgumentNullException("editScript");
      }

      if (iterator == null)
      {
        throw new ArgumentNullException("iterator");
      }

      VerifyOpenTM();

      try
      {
        return Service.EditTranslationUnitsWithIterator(Container, Setup.ResourceId, editScript, updateMode, ref iterator);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Passes the caller's iterator by reference, so the caller repeats the call to reindex further
    /// batches. Unlike the other iterator methods, it does not check the iterator for null.
    /// </summary>
    public bool ReindexTranslationUnits(ref RegularIterator iterator)
    {
      VerifyOpenTM();
      
      try
      {
        return Service.ReindexTranslationUnits(Container, Setup.ResourceId, ref iterator);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public TranslationUnit[] PreviewEditTranslationUnits(EditScript editScript, FilterExpression filter)
    {
      if (editScript == null)
      {
        throw new ArgumentNullException("editScript");
      }

      VerifyOpenTM();

      try
      {
        TranslationUnit[] tus = null;
        RegularIterator iter = new RegularIterator();
        iter.Filter = filter;
        iter.Forward = true;
        int count = 0;
        // This returns only the first non-empty batch of previewed units, not all matches. Empty
        // or null batches just advance the iterator, until a batch scans no units (the end).
        do
        {
          tus = Service.PreviewEditTranslationUnitsWithIterator(Container, Setup.ResourceId, editScript, ref iter);
          count = (tus != null) ? tus.Length : 0;
        }
        while (count == 0 && iter.ScannedTranslationUnits > 0);
        // If the scan ends without finding any units, this is the last batch received, which is
        // null or empty.
        return tus;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Edits only the listed units, in one service call, with no iterator involved.
    /// </summary>
    public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
    {
      if (editScript == null)
      {
        throw new ArgumentNullException("editScript");
      }

      VerifyOpenTM();

      try
      {
        return Service.EditTranslationUnits(Container, Setup.ResourceId, editScript, updateMode, tuIds);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// The service's ImportResult is returned unchanged. The import settings decide how the unit is
    /// added.
    /// </summary>
    public ImportResult AddTranslationUnit(TranslationUnit tu, ImportSettings settings)
    {
      VerifyOpenTM();

      try
      {
        return Service.AddTranslationUnit(Container, Setup.ResourceId, tu, settings);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public ImportResult[] AddTranslationUnits(TranslationUnit[] tus, ImportSettings settings)
    {
      VerifyOpenTM();

      try
      {
        return Service.AddTranslationUnits(Container, Setup.ResourceId, tus, settings);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// The previous-translation hashes are forwarded as given, alongside the units.
    /// </summary>
    public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
    {
      VerifyOpenTM();
      try
      {
        return Service.AddOrUpdateTranslationUnits(Container, Setup.ResourceId, tus, previousTranslationHashes, settings);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// The mask is forwarded with the units. Its meaning per unit is decided by the service.
    /// </summary>
    public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] tus, ImportSettings settings, bool[] mask)
    {
      VerifyOpenTM();

      try
      {
        return Service.AddTranslationUnitsMasked(Container, Setup.ResourceId, tus, settings, mask);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
    {
      VerifyOpenTM();
      
      try
      {
        return Service.AddOrUpdateTranslationUnitsMasked(Container, Setup.ResourceId, tus, previousTranslationHashes, settings, mask);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public TranslationUnit GetTranslationUnit(PersistentObjectToken tuId)
    {
      VerifyOpenTM();

      try
      {
        return Service.GetTranslationUnit(Container, Setup.ResourceId, tuId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Returns one batch of units and advances the caller's iterator by reference. The caller loops
    /// to read the whole memory.
    /// </summary>
    public TranslationUnit[] GetTranslationUnits(ref RegularIterator iter)
    {
      VerifyOpenTM();
      try
      {
        return Service.GetTranslationUnits(Container, Setup.ResourceId, ref iter);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Returns one batch of duplicates, paged through its own DuplicateIterator in the same way as
    /// GetTranslationUnits.
    /// </summary>
    public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iter)
    {
      VerifyOpenTM();
      try
      {
        return Service.GetDuplicateTranslationUnits(Container, Setup.ResourceId, ref iter);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public int GetTuCount()
    {
      VerifyOpenTM();
      try
      {
        return Service.GetTuCount(Container, Setup.ResourceId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Writes this provider's Uri and Name into each result, so results from several providers can
    /// be told apart. A null results object is skipped.
    /// </summary>
    private void SetUri(SearchResults results)
    {
      // Set TranslationMemoryUri and TranslationMemoryName in the search results
      if (results != null)
      {
        foreach (SearchResult sr in results)
        {
          sr.TranslationMemoryUri = Uri;
          sr.TranslationMemoryName = Name;
        }
      }
    }

    /// <summary>
    /// Stamps every SearchResults in the sequence, for the methods that return an array of them. A
    /// null sequence is skipped.
    /// </summary>
    private void SetUri(System.Collections.Generic.IEnumerable<SearchResults> results)
    {
      // Set TranslationMemoryUri and TranslationMemoryName in all search results
      if (results != null)
      {
        foreach (SearchResults searchResults in results)
        {
          SetUri(searchResults);
        }
      }
    }

    public SearchResults SearchSegment(SearchSettings settings, Segment segment)
    {
      VerifyOpenTM();

      try
      {
        // Results are stamped before they are returned, so callers always see this provider's
        // identity on each hit.
        SearchResults results = Service.SearchSegment(Container, Setup.ResourceId, settings, segment);
        SetUri(results);
        return results;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Same as the masked search with a null mask.
    /// </summary>
    public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
    {
      return SearchSegmentsMasked(settings, segments, null);
    }

    public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
    {
      VerifyOpenTM();

      try
      {
        SearchResults[] results = Service.SearchSegmentsMasked(Container, Setup.ResourceId, settings, segments, mask);
        // The array overload stamps each SearchResults.
        SetUri(results);
        return results;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Searches raw text instead of a Segment object. The results are stamped the same way.
    /// </summary>
    public SearchResults SearchText(SearchSettings settings, string segment)
    {
      VerifyOpenTM();

      try
      {
        SearchResults results = Service.SearchText(Container, Setup.ResourceId, settings, segment);
        SetUri(results);
        return results;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit tu)
    {
      VerifyOpenTM();

      try
      {
        SearchResults results = Service.SearchTranslationUnit(Container, Setup.ResourceId, settings, tu);
        SetUri(results);
        return results;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Same as the masked version with a null mask.
    /// </summary>
    public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] tus) 
    {
      return SearchTranslationUnitsMasked(settings, tus, null);
    }

    public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] tus, bool[] mask)
    {
      VerifyOpenTM();

      try
      {
        SearchResults[] results = Service.SearchTranslationUnitsMasked(Container, Setup.ResourceId, settings, tus, mask);
        SetUri(results);
        return results;
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Updates an existing unit and returns the service's ImportResult for it.
    /// </summary>
    public ImportResult UpdateTranslationUnit(TranslationUnit tu)
    {
      VerifyOpenTM();

      try
      {
        return Service.UpdateTranslationUnit(Container, Setup.ResourceId, tu);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public ImportResult[] UpdateTranslationUnits(TranslationUnit[] tus)
    {
      VerifyOpenTM();
      
      try
      {
        return Service.UpdateTranslationUnits(Container, Setup.ResourceId, tus);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public ImportResult[] UpdateTranslationUnitsMasked(TranslationUnit[] tus, bool[] mask)
    {
      VerifyOpenTM();

      try
      {
        return Service.UpdateTranslationUnitsMasked(Container, Setup.ResourceId, tus, mask);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// The overwrite flag is forwarded to the service together with the field values for the single
    /// unit.
    /// </summary>
    public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken tuId)
    {
      VerifyOpenTM();

      try
      {
        return Service.ApplyFieldsToTranslationUnit(Container, Setup.ResourceId, values, overwrite, tuId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
    {
      VerifyOpenTM();
      
      try
      {
        return Service.ApplyFieldsToTranslationUnits(Container, Setup.ResourceId, values, overwrite, tuIds);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Asks the service to recompute this memory's statistics. Nothing is returned or cached here.
    /// </summary>
    public void RecomputeStatistics()
    {
      VerifyOpenTM();

      try
      {
        Service.RecomputeStatistics(Container, Setup.ResourceId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Reads the tuning settings from the service on each call; they are not cached.
    /// </summary>
    public FuzzyIndexTuningSettings GetFuzzyIndexTuningSettings()
    {
      VerifyOpenTM();

      try
      {
        return Service.GetFuzzyIndexTuningSettings(Container, Setup.ResourceId);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }

    /// <summary>
    /// Writes the tuning settings through to the service. The cached Setup is not refreshed
    /// afterwards.
    /// </summary>
    public void SetFuzzyIndexTuningSettings(FuzzyIndexTuningSettings settings)
    {
      VerifyOpenTM();

      try
      {
        Service.SetFuzzyIndexTuningSettings(Container, Setup.ResourceId, settings);
      }
      catch (FaultException<FaultDescription> ex) 
      {
        if (ex.Detail != null) 
        {
          throw new LanguagePlatformException(ex.Detail); 
        }
        throw;
      }
    }
  }
}
