/*
 * Starts a batch pre-translation, blocks until its completion event arrives or a configured
 * timeout passes, then checks the completed response for errors before passing the data on. The
 * constructor subscribes OnBatchTranslateFinishedEvent, which sets the finished flag and stores
 * the response when the event's OperationId matches the one returned when the batch started.
 * Handle starts the batch, spins in WaitForResponseOrTimeout, and hands the stored response, or
 * null if none matched, to the error management.
 */
using System;

using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Timers;

using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class BatchTranslateRequestHandler : Handler<BatchTranslationData>
    {
        private readonly ITranslationBFFService _translationBFFService;
        private readonly ILogger _logger;
        private readonly int _batchRequestTimeout;
        private readonly IDisposable _batchTranslateEvent;
        private bool _finishedBatchTranslate;
        private BatchTranslateResponseModel _batchTranslateCompletedeResponse;
        private Guid _operationId;
        private readonly IBatchTranslateErrorManagement _batchTranslateErrorManagement;
        private readonly IStopWatch _stopWatch;

        public BatchTranslateRequestHandler(ITranslationBFFService translationBFFService, IConfigurationManager configurationManager, IEventAggregator eventAggregator, ILogger logger,
            IBatchTranslateErrorManagement batchTranslateErrorManagement, IStopWatch stopWatch)
        {
            _translationBFFService = translationBFFService;
            _logger = logger;
            _batchRequestTimeout = GetBatchRequestTimeout(configurationManager);
            _batchTranslateEvent = eventAggregator.GetEvent<BatchTranslateFinishedEvent>().Subscribe(OnBatchTranslateFinishedEvent);
            _batchTranslateErrorManagement = batchTranslateErrorManagement;
            _stopWatch = stopWatch;
        }

        public override void Handle(BatchTranslationData request)
        {
            try
            {
                GetOperationId(request);
            }
            catch (Exception ex)
            {
                // If HandleException returns instead of throwing, no response will arrive, so the
                // flag is set to end the wait at once.
                _batchTranslateErrorManagement.HandleException(ex, _logger);
                //response from the NRR is null
                _finishedBatchTranslate = true;
            }

            WaitForResponseOrTimeout();

            ProcessResponse();

            base.Handle(request);
        }

        private void WaitForResponseOrTimeout()
        {
            //set a timeout to wait till a response is received
            _stopWatch.Reset();
            _stopWatch.Start();

            // Busy loop that exits as soon as the elapsed seconds reach the timeout or the event
            // callback sets the finished flag.
            while (!(_stopWatch.TotalSeconds >= _batchRequestTimeout) && !_finishedBatchTranslate)
            {
                //try to do nothing here!
            }

            // unsubscribe event
            _batchTranslateEvent.Dispose();

            _stopWatch.Stop();
        }

        private void GetOperationId(BatchTranslationData request)
        {
            var wrappedTask = LegacyAsyncHelpers.WrapAsyncCode(() =>
            {
                return _translationBFFService.BatchTaskPreTranslate(request.BatchTranslateRequest);
            });

            // The id is also written to the request so BatchTranslateResponseHandler can fetch the
            // translated segments of this operation.
            _operationId = wrappedTask.OperationId;
            request.BatchOperationId = _operationId.ToString();
        }

        private void ProcessResponse()
        {
            // A timeout is only logged; the call below still runs and does nothing when no
            // response was stored.
            if (_stopWatch.TotalSeconds >= _batchRequestTimeout)
            {
                _logger.LogError($"Request timed out for operation id {_operationId}");
            }

            _batchTranslateErrorManagement.HandleProcessingErrors(_batchTranslateCompletedeResponse, _logger);
        }

        private void OnBatchTranslateFinishedEvent(BatchTranslateFinishedEvent eventArgs)
        {
            // Ids are compared as strings, so events for other operations leave this handler's
            // state untouched.
            if (eventArgs != null && _operationId.ToString() == eventArgs.BatchTranslateResponseModel.OperationId)
            {
                _logger.LogDebug("OnBatchTranslateFinishedEvent " + eventArgs.BatchTranslateResponseModel.OperationId);
                _finishedBatchTranslate = true;
                _batchTranslateCompletedeResponse = eventArgs.BatchTranslateResponseModel;
            }
        }

        private int GetBatchRequestTimeout(IConfigurationManager configurationManager)
        {
            string timoutSecondsSetting = configurationManager.AppSettings["BatchRequestTimoutSeconds"];
            int timoutSeconds;

            // Example: a setting of "30" gives 30 seconds; a missing setting or "abc" gives 120.
            if (timoutSecondsSetting != null && int.TryParse(timoutSecondsSetting, out timoutSeconds))
            {
                return timoutSeconds;
            }
            else
            {
                //If for some reason the timeout setting can't be read
                return 120;
            }
        }
    }
}
