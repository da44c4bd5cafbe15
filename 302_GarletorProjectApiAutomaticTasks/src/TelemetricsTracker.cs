/*
 * Reports translation memory usage from batch tasks to the local product telemetrics client. The
 * public entry turns the cascade entries that were actually used into provider URIs. A private
 * helper then checks the feedback opt-in, totals source words once across all segments, and sends
 * one record per provider, each carrying the same counts. Exceptions raised while building or
 * sending the records are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using log4net;
using Garletor.Desktop.Common;
using Garletor.Desktop.Common.CustomerExperienceFeedback;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.ProductTelemetrics.Client;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks
{
  public static class TelemetricsTracker
  {
    private const string TelemetricsAppNameKey = "ApplicationName";
    private const string TelemetricsAppVersionKey = "ApplicationVersion";
    private static readonly ILog _log = LogManager.GetLogger(typeof(TelemetricsTracker));

    public static void SendBatchTaskTelemetricsData(List<TranslationUnit> segmentsSearched, ProjectCascade searchCascade)
    {
      // Nothing is sent when no cascade entry was used.
      if (searchCascade.CascadeEntryIndexesUsed.Count == 0)
        return;

      // Each used index picks its entry's provider URI, so a repeated index would produce a
      // repeated record.
      List<Uri> translationProviders =
        searchCascade.CascadeEntryIndexesUsed.Select(cascadeEntryIndex => searchCascade.CascadeEntries[cascadeEntryIndex].ProjectCascadeEntryData.TranslationProviderItem.Uri).ToList();

      SendTelemetricsData(segmentsSearched, translationProviders, searchCascade.SourceLanguage.Name, searchCascade.TargetLanguage.Name, UsageCategory.Analysis);
    }

    private static void SendTelemetricsData(List<TranslationUnit> segmentsSearched, IEnumerable<Uri> translationProviders, string sourceLanguage, string targetLanguage, UsageCategory usage)
    {
      try
      {
        var cef = new CustomerExperienceFeedbackOptions();
        // An explicit policy value wins, and the user's own feedback choice decides only when no
        // policy is set; either being false means nothing is sent.
        if ((cef.ProvideFeedbackPolicy.HasValue && !cef.ProvideFeedbackPolicy.Value) ||
            (!cef.ProvideFeedbackPolicy.HasValue && !cef.ProvideFeedback)) //either not manage or not agreed to send anonymous stats
        {
          return;
        }

        int wordCount = 0;
        foreach (TranslationUnit tu in segmentsSearched)
        {
          // Missing tokens are stored back on the unit, so the caller's segments keep them
          // afterwards, and a segment that still has no tokens adds no words.
          if (tu.SourceSegment.Tokens == null)
          {
            tu.SourceSegment.Tokens = tu.SourceSegment.TokenizeSegment();
          }
          if (tu.SourceSegment.Tokens != null)
          {
            var counts = new WordCounts(tu.SourceSegment.Tokens);
            wordCount += counts.Words;
          }
        }

        // For example, 3 segments holding 120 words and two providers give two records, each with
        // SegmentCount 3 and WordCount 120.
        foreach (var translationProvider in translationProviders)
        {
          var tmd = new TmData
            {
              Application = new ApplicationData()
            };
          var application = Assembly.GetEntryAssembly();
          FileVersionInfo info = FileVersionInfo.GetVersionInfo(application.Location);
          tmd.Application.Name = info.ProductName;
          tmd.Application.Version = info.FileVersion;
          tmd.SegmentCount = segmentsSearched.Count;
          tmd.SourceLanguage = sourceLanguage;
          tmd.TargetLanguage = targetLanguage;
          tmd.Timestamp = DateTime.Now;
          String providerId = TelemetricsUtil.GetProviderId(translationProvider);
          String providerName = TelemetricsUtil.GetProviderName(translationProvider);
          // The provider name stands in when the id is null or empty.
          tmd.TmProviderId = string.IsNullOrEmpty(providerId) ? providerName : providerId;
          tmd.UsageCategory = usage;
          tmd.WordCount = wordCount;
          tmd.UserId = CurrentUser.Hash;
          tmd.UserUILanguage = GlobalServices.ResourceService.UILanguage.TwoLetterISOLanguageName;

          IProductTelemetrics client = ProductTelemetricsClientFactory.GetLocalClient();
          client.AddTmTelemetrics(tmd);
        }
      }
      catch(Exception e)
      {
        _log.Error("Failed to send product telemetrics",e);
      }
    }
  }
}
