using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze
{
	/// <summary>
	/// Pre-translates and analyzes the task's files on the translation memory server that holds the
	/// server-based memories of their cascade: one job a server, each file sent to it, translated there
	/// and brought back in place of the local file; when all files are translated the job is analyzed,
	/// the files' statistics are taken from the analysis and the job is completed.
	/// </summary>
	internal class TranslateAndAnalyzeTask : AbstractFileLevelAutomaticTaskImplementation
	{
		private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(500);

		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly ITranslationProviderCredentialStore _translationProviderCredentialStore;
		private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
		private readonly Dictionary<Uri, ServerJob> _jobs = new Dictionary<Uri, ServerJob>();

		public TranslateAndAnalyzeTask(IIdentityInfoCache identityInfoCache, ITranslationProviderCredentialStore translationProviderCredentialStore)
			: base(false)
		{
			_identityInfoCache = identityInfoCache;
			_translationProviderCredentialStore = translationProviderCredentialStore;
		}

		protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
		{
			var server = GetServer(executingTaskFile);
			var info = new TranslableFileInfoBuilder(executingTaskFile, _translationProviderCredentialStore).Build();

			var job = GetJob(server, executingTaskFile.TranslatableFile.Project);
			using (var translateService = new TranslateService(server, job.Token, _cancellation.Token))
			{
				int documentId;
				using (var content = File.OpenRead(executingTaskFile.LocalFilePath))
				{
					documentId = Wait(translateService.TriggerTranslation(job.Id, content, Path.GetFileName(executingTaskFile.LocalFilePath), info));
				}

				var status = Poll(() => translateService.QueryTranslationStatus(documentId), s => s.IsFinal);
				if (status.Status == TranslationStage.Failed)
				{
					throw new AutomaticTaskException(status.Error);
				}

				var translated = new MemoryStream();
				Wait(translateService.DownloadTranslation(documentId, translated));
				File.WriteAllBytes(executingTaskFile.LocalFilePath, translated.ToArray());
				lock (_jobs)
				{
					job.Documents[documentId] = executingTaskFile.TranslatableFile;
				}
			}
		}

		/// <summary>
		/// Analyzes each job once its files are translated, and completes it.
		/// </summary>
		public override void TaskComplete()
		{
			foreach (var job in _jobs.Values)
			{
				try
				{
					using (var analyzeService = new AnalyzeService(job.Server, job.Token, _cancellation.Token))
					{
						var analysisId = Wait(analyzeService.TriggerAnalysis(job.Id));
						var status = Poll(() => analyzeService.QueryAnalysisStatus(analysisId), s => s.IsFinal);
						if (status.Status == AnalysisStage.Failed)
						{
							throw new AutomaticTaskException(status.Error);
						}

						var analysis = Wait(analyzeService.GetAnalysis(analysisId));
						foreach (var statistics in analysis?.Statistics ?? new DocumentStatistics[0])
						{
							if (job.Documents.TryGetValue(statistics.DocumentId, out var translatableFile))
							{
								new TranslatableFileStatistics(translatableFile).UpdateStatistics(statistics);
							}
						}
					}
				}
				finally
				{
					using (var translateAndAnalyzeJob = new TranslateAndAnalyzeJob(job.Server, job.Token, _cancellation.Token))
					{
						Wait(translateAndAnalyzeJob.CompleteJob(job.Id));
					}
				}
			}
		}

		public override void Cancel(bool doRollback)
		{
			base.Cancel(doRollback);
			_cancellation.Cancel();
		}

		/// <summary>
		/// The server that holds the memories of the file's cascade: all of them server-based, on one
		/// server.
		/// </summary>
		private Uri GetServer(IExecutingTaskFile executingTaskFile)
		{
			var languageDirection = executingTaskFile.LocalizableFile.LanguageDirection;
			var cache = languageDirection.Configuration.TranslationProviderCache;
			var providers = new TranslationProviders(languageDirection).MainProviders().ToList();
			if (providers.Any(item => !ServerBasedTranslationMemory.IsServerBasedTranslationMemory(item.Uri)))
			{
				throw new AutomaticTaskException(StringResources.OnlyServerTMsAreAllowed);
			}

			var servers = providers
				.Select(item => (cache.GetTranslationProvider(item.Uri, item.State, _translationProviderCredentialStore) as ServerBasedTranslationMemory)?.TranslationProviderServer.Uri)
				.Where(uri => uri != null)
				.Distinct()
				.ToList();
			if (servers.Count == 0)
			{
				throw new AutomaticTaskException(StringResources.NoServerTMAvailable);
			}

			if (servers.Count > 1)
			{
				throw new AutomaticTaskException(StringResources.DifferentTMServers);
			}

			return servers[0];
		}

		/// <summary>
		/// The server's job, started the first time a file goes to it, with the user's token for the
		/// server.
		/// </summary>
		private ServerJob GetJob(Uri server, IProject project)
		{
			lock (_jobs)
			{
				if (_jobs.TryGetValue(server, out var job))
				{
					return job;
				}

				var credentials = _identityInfoCache.GetUserCredentials(server);
				if (string.IsNullOrEmpty(credentials?.AuthToken))
				{
					throw new ProjectApiException(StringResources.ProjectTmTask_UnableToDetermineUserCredentials);
				}

				using (var translateAndAnalyzeJob = new TranslateAndAnalyzeJob(server, credentials.AuthToken, _cancellation.Token))
				{
					var jobId = Wait(translateAndAnalyzeJob.InitiateJob(new AnalysisOptionsBuilder(project).Build()));
					job = new ServerJob { Server = server, Token = credentials.AuthToken, Id = jobId };
				}

				_jobs[server] = job;
				return job;
			}
		}

		/// <summary>
		/// Asks until the answer is final, for as long as the task's timeout allows.
		/// </summary>
		private T Poll<T>(Func<Task<T>> query, Func<T, bool> isFinal)
		{
			var deadline = DateTime.UtcNow + Properties.Settings.Default.TranslateAndAnalyzeTaskTimeout;
			while (true)
			{
				var answer = Wait(query());
				if (isFinal(answer))
				{
					return answer;
				}

				if (DateTime.UtcNow > deadline)
				{
					throw new TimeoutException();
				}

				if (CancelRequested)
				{
					throw new CancelException();
				}

				Thread.Sleep(PollInterval);
			}
		}

		private static T Wait<T>(Task<T> task) => Task.Run(() => task).GetAwaiter().GetResult();

		private static void Wait(Task task) => Task.Run(() => task).GetAwaiter().GetResult();

		private class ServerJob
		{
			public Uri Server { get; set; }
			public string Token { get; set; }
			public int Id { get; set; }
			public Dictionary<int, ITranslatableFile> Documents { get; } = new Dictionary<int, ITranslatableFile>();
		}
	}
}
