/*
 * Background job that deletes the translation units of one memory language direction that match
 * the wizard's filter, working in iterator-driven batches. Execute turns a forbidden HTTP failure
 * into an access error. RunJob counts the units, builds the iterator, then calls the delete
 * method, which advances the iterator by reference. It stops once a batch scans fewer units than
 * the batch size. Progress goes to the job context, and DidDelete reports the result to the wizard
 * data.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
    class BatchDeleteJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// These are the per-batch scan limit and result limit for the iterator. MAX_COUNT is also
        /// the threshold that decides whether another batch follows.
        /// </summary>
        const int MAX_SCAN=400;
        const int MAX_COUNT=200;

        private int _totalTuCount;

        private RegularIterator _regularIterator;

        private readonly BatchDeleteWizardData _wizardData;

	    public BatchDeleteJobRequest(BatchDeleteWizardData wizardData) : base(StringResources.BatchDeleteJobRequest_JobName, true)
	    {
		    _wizardData = wizardData;
	    }
        ITranslationMemoryLanguageDirection LanguageDirection
        {
            get {return _wizardData.TmLanguageDirection.LanguageDirection;}
        }


	    public override void Execute(IJobExecutionContext context)
	    {
		    try
		    {
				RunJob(context);
		    }
		    catch (AggregateException ex) when (ex.InnerExceptions.OfType<System.Net.Http.HttpRequestException>()
			    .Any(exception => exception.Message.Contains(HttpStatusCode.Forbidden.ToString())))
		    {
			    throw new UnauthorizedAccessException(StringResources.AbstractTranslationMemoryManagementObject_NoPermission_BatchDelete, ex);
		    }
	    }

	    private void RunJob(IJobExecutionContext context)
	    {
		    if (LanguageDirection.TranslationProvider.IsReadOnly)
			    throw new InvalidOperationException(StringResources.TranslationProviderReadOnly);

		    _wizardData.DidDelete = false;
		    // The count must be read before InitializeRegularIterator, which uses it as the
		    // server-side batch target, and it is also the denominator for progress.
		    _totalTuCount = LanguageDirection.GetTranslationUnitCount();
		    if (_totalTuCount <= 0)
		    {
			    context.ReportProgress(100, StringResources.BatchDeleteJobRequest_DidNotRunScriptBecauseNoTus);
			    return;
		    }

		    InitializeRegularIterator();

		    int _tusDeleted = 0;
		    int _totalTUsProcessed = 0;
		    bool moreToProcess = true;

		    while (moreToProcess)
		    {
			    if (context.CancelRequested)
			    {
				    _wizardData.DidDelete = (_tusDeleted > 0);
				    return;
			    }

			    var deletedInBatch = LanguageDirection.DeleteTranslationUnitsWithIterator(ref _regularIterator);

			    // A negative count with the iterator cleared means the delete runs as a task on
			    // the server. The job reports that, asks the UI thread to close the memory's
			    // maintenance sessions, and returns with DidDelete still false.
			    if (deletedInBatch < 0 && _regularIterator == null)
			    {
				    var managementService = _wizardData.TranslationMemoryManagementService;

				    context.ReportProgress(StringResources.BatchDeleteJobRequest_TaskRunningOnServer);

				    var selectedLanguageDirection = _wizardData.TmLanguageDirection;

				    StudioPlatform.Studio.BeginInvoke(new MethodInvoker(() =>
				    {
					    if (managementService != null)
						    managementService.CloseAllMaintenanceSessions(
							    selectedLanguageDirection.TranslationMemoryManagementObject, true);
				    }));

				    return;
			    }

			    _tusDeleted += deletedInBatch;

			    // A batch that scanned fewer than MAX_COUNT units is taken as the end of the
			    // memory, so the loop stops.
			    moreToProcess = (_regularIterator.ScannedTranslationUnits >= MAX_COUNT);
				_totalTUsProcessed += _regularIterator.ScannedTranslationUnits;

			    // Overflow can happen if we do this calculation before we do the cast to integer
			    var percentComplete = (int) ((100d*_totalTUsProcessed)/_totalTuCount);
			    // For example, 400 units scanned out of 1000 in total reports 40 here.
			    context.ReportProgress(percentComplete);
		    }

		    _wizardData.DidDelete = (_tusDeleted > 0);
		    context.ReportProgress(100, string.Format(StringResources.BatchDeleteJobRequest_DeletedNTranslationUnits, _tusDeleted));
	    }

	    private void InitializeRegularIterator()
	    {
		    _regularIterator = new RegularIterator
		    {
			    Forward = true,
			    MaxScan = MAX_SCAN,
			    MaxCount = MAX_COUNT,
			    Filter = _wizardData.Filter.Expression
		    };

		    // If we are dealing with a server-based TM then we can speed this up through an 
		    // enhanced regular iterator feature, which is to specify the target number of
		    // results.  So long as the TUs within a target range match our filter, returns the same
		    // number of results as there are scanned TUs in the batch.
		    if (LanguageDirection.TranslationProvider is ServerBasedTranslationMemory)
		    {
			    // MaxCount becomes the whole unit count, for example 5000 instead of 200.
			    _regularIterator.MaxCount = _totalTuCount;
		    }
	    }
    }
}
