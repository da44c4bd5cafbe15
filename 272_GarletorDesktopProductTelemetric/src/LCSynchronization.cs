/*
 * Periodically drains locally stored TM usage rows to the remote collector. Start creates a timer
 * whose callback, SendData, first retries deletions that failed earlier. It then loads the pending
 * rows from the SQLite repository and sends them one at a time through ApiClient, deleting each
 * row locally once the server reports success. A lock shared by every timer tick keeps runs from
 * overlapping, and the list of ids still to delete carries over from one run to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite;
using System.Runtime.Remoting.Messaging;

namespace Garletor.Desktop.ProductTelemetrics.DataSynchronization
{
    public class LCSynchronization
    {
        List<ReportTmData> TmDataToSend = new List<ReportTmData>();
        /// <summary>
        /// Ids the server accepted but whose local row could not be deleted; each later run retries
        /// them before fetching new rows.
        /// </summary>
        List<long> ItemsToDelete => itemsToDelete.Value;

        private readonly string ApiKey;
        private readonly string ApiUrl;
        private readonly int TimerPeriod;
        private System.Threading.Timer timer;
        private readonly object sendLock = new object();
        private const string appType = "studio";
       
        Lazy<List<long>> itemsToDelete = new Lazy<List<long>>(() => new List<long>());
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LCSynchronization).FullName);

        public LCSynchronization(string lcApiKey, string lcApiUrl, int lcTimerPeriod)
        {
            ApiKey = lcApiKey;
            ApiUrl = lcApiUrl;
            TimerPeriod = lcTimerPeriod;
        }

        private void GetTmData()
        {
            var repository = new ProductTelemetricsSqliteRepository();

            // Replaces the previous batch with every row the repository returns; the list is only
            // touched inside the locked section of SendData.
            TmDataToSend = repository.GetTmData();
          
        }

        private bool DeleteTmData(long tmDataId)
        {
            var repository = new ProductTelemetricsSqliteRepository();

            return repository.DeleteTmData(tmDataId);
        }

        private void ProcessTmData(ReportTmData tmData)
        {
            // Any exception, including from the HTTP call or JSON parsing, is logged and
            // swallowed, so one bad row does not stop the loop over the rest of the batch.
            try
            {
                ApiClient client = new ApiClient(ApiUrl, ApiKey);

                // Counts are written with the invariant culture and the date with the fixed
                // pattern yyyy-MM-dd HH:mm:ss, so the payload does not change with the machine's
                // regional settings.
                var request = new TmDataRequest()
                {                    
                    Type = appType,
                    ApplicationName = tmData.ApplicationName,
                    ApplicationVersion = tmData.ApplicationVersion,
                    TmProvider = tmData.TmProviderId,
                    FromLanguage = tmData.SourceLanguage,
                    ToLanguage = tmData.TargetLanguage,
                    UsageCategory = tmData.UsageCategoryName,
                    SegmentCount = tmData.SegmentCount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    WordCount = tmData.WordCount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    CreationDate = tmData.CreationDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                    UserId = tmData.UserId,
                    InstanceId = tmData.InstanceId,
                    UserUILanguage = tmData.UserUILanguage
                };
                
                TmDataResponse response = client.SendTmData(request);

                if (response.Success)
                {
                    // A failed local delete after a successful send queues the id once, and the
                    // Contains check keeps duplicates out of the retry list.
                    if (!DeleteTmData(tmData.Id))
                    {
                        if (!ItemsToDelete.Contains(tmData.Id))
                            ItemsToDelete.Add(tmData.Id);
                    }
                }
                else
                {
                    Log.Error("Failed to send data to LC: ");
                }

            }
            catch (Exception exception)
            {
                Log.Error("Error while processing TM data", exception);
            }
        }

        private void SendData(object obj)
        {                     
            // A run that starts while the previous one is still sending is skipped.
            if (!System.Threading.Monitor.TryEnter(sendLock))
                return;
            try
            {
            if(ItemsToDelete.Any())
                ItemsToDelete.RemoveAll(DeleteTmData);

            GetTmData();

            if (TmDataToSend.Any())
            {
                foreach (ReportTmData tmData in TmDataToSend)
                {
                    ProcessTmData(tmData);
                    // With one-second spacing, a batch of 30 rows takes at least 30 seconds; if
                    // that exceeds TimerPeriod, ticks that fire in the meantime return early at
                    // TryEnter.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            }
            finally
            {
                System.Threading.Monitor.Exit(sendLock);
            }
        }

        public void Start()
        {
            // Due time 0 runs the first send at once on a thread-pool thread, then repeats every
            // TimerPeriod milliseconds. Keeping the timer in a field keeps it referenced so it is
            // not collected.
            timer = new System.Threading.Timer(SendData, null, 0, TimerPeriod);
        }
    }
}
