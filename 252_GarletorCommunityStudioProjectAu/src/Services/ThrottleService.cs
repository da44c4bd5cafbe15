/*
 * Limits how often analyses may run by logging each one in a local LiteDB file and counting the
 * recent entries. The constructor opens analyse.db in the app folder and deletes entries older
 * than the end of the previous day. RegisterAnalysis adds one entry per analysis, and
 * CanRunAnalysis checks the license and, for the freelance edition, the number of entries in the
 * last 60 minutes. All dates are local times from DateTime.Now, and Dispose closes the database.
 */
using System;
using System.IO;
using LiteDB;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public sealed class ThrottleService : IThrottleService, IDisposable
	{
		/// <summary>
		/// Length of the counting window in minutes, applied with AddMinutes.
		/// </summary>
		private const int ThrottleInterval = 60;
		/// <summary>
		/// A freelance check fails once the window already holds this many entries, so at most ten
		/// registered runs fit in any 60 minutes.
		/// </summary>
		private const int NumberOfRuns = 10;
		private readonly IStudioLicenseChecker _studioLicenseChecker;
		private readonly ILocation _location;
		private readonly LiteDatabase _database;
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public ThrottleService(
			IStudioLicenseChecker studioLicenseChecker, ILocation location)
		{
			_location = location;
			_studioLicenseChecker = studioLicenseChecker;
			string filename = Path.Combine(location.GetAppFolder(), "analyse.db");

			try
			{
				var userName = Environment.UserDomainName;
				// Shared: each service instance (one per request) opens the file only for each operation, so
				// instances that are not disposed yet don't lock the others out.
				string connectionString = "Filename=" + filename + ";Password=" + userName + ";Connection=shared";
				_database = new LiteDatabase(connectionString);
				Cleanup();
			}
			catch (LiteException ex)
			{
				// For these two LiteDB error codes the file is deleted, so the next construction
				// starts with a new file.
				if (ex.ErrorCode == 104
				    || ex.ErrorCode == 123)
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
				}
				_logger.Error($"{System.Reflection.MethodBase.GetCurrentMethod().Name} \n {ex}");
				throw;
			}
			catch (Exception e)
			{
				_logger.Error($"{System.Reflection.MethodBase.GetCurrentMethod().Name} \n {e}");
				throw;
			}
		}

		/// <summary>
		/// Deletes entries dated before 23:59:59 of the previous day, and runs on every
		/// construction. At 10:30, for example, the limit is yesterday at 23:59:59, so today's
		/// entries stay and every older entry except one from that last second is removed.
		/// </summary>
		private void Cleanup()
		{
			var col = _database.GetCollection<ThrottleData>("throttleData");
			DateTime currentDate = DateTime.Now;
            var previousDate = currentDate.AddDays(-1);
            var clearDate = new DateTime(previousDate.Year, previousDate.Month, previousDate.Day, 23, 59, 59);
			col.DeleteMany(Query.LT("AnalysisDate", clearDate));
		}

		public long GetLastHourAnalyseCount()
		{
			DateTime currentDate = DateTime.Now;
			DateTime previousDate = currentDate.AddMinutes(-ThrottleInterval);
			var col = _database.GetCollection<ThrottleData>("throttleData");

			// Counts the entries dated from 60 minutes ago up to the current moment.
			return col.LongCount(Query.Between("AnalysisDate", previousDate, currentDate));
		}

		/// <summary>
		/// The edition is logged on every call. An invalid license always refuses. A freelance
		/// edition refuses when 10 or more entries fall in the last 60 minutes, so 10 entries give
		/// false and 9 give true. Other editions are not counted.
		/// </summary>
		public bool CanRunAnalysis()
		{
			_logger.Info($"The current license is: {Garletor.TranslationStudioAutomation.Licensing.LicenseChecker.CurrentEdition}");

			if (!_studioLicenseChecker.IsLicenseValid())
			{
				return false;
			}

			if (_studioLicenseChecker.IsFreelanceEdition() && GetLastHourAnalyseCount() >= NumberOfRuns)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Records one analysis with its file count, its language pairs and the current time, so
		/// request.Files must not be null. The index on AnalysisDate serves the date queries in
		/// Cleanup and GetLastHourAnalyseCount.
		/// </summary>
		public void RegisterAnalysis(AnalysisRequest request)
		{
			var throttleData = new ThrottleData
			{
				NumberOfFiles = request.Files.Count,
				LanguagePairs = GetLanguagePairs(request.TranslationMemories),
				AnalysisDate = DateTime.Now,
			};
			var col = _database.GetCollection<ThrottleData>("throttleData");
            col.Insert(throttleData);
			col.EnsureIndex(x => x.AnalysisDate);
		}

		/// <summary>
		/// Joins every language pair of every translation memory, one per line, ending with a line
		/// break. A null list gives an empty string.
		/// </summary>
		private string GetLanguagePairs(System.Collections.Generic.List<TranslationMemoryInfo> translationMemories)
		{
			if (translationMemories == null)
			{
				return string.Empty;
			}
			var languagePairs = new System.Text.StringBuilder();
			foreach (var translationMemoryInfo in translationMemories)
			{
				foreach (var languagePair in translationMemoryInfo.LanguagePairs)
				{
					languagePairs.AppendLine(languagePair);
				}
			}

			return languagePairs.ToString();
		}

		public void Dispose()
		{
			_database.Dispose();
		}
	}
}
