/*
 * Command that builds a knowledge-base search URL from the KnowledgeBaseUrl app setting and a
 * stored query value, and opens it in the browser through the inherited process starter.
 * Exceptions are logged and not rethrown. No notification is removed.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using System;
using System.Configuration;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public class OpenKBArticleCommand : ProcessStarterLanguageCloudCommandBase
	{
		private readonly string _folderStructureProjectMigrationKBArticle;
		private readonly ILogger _log;


		public OpenKBArticleCommand(IProcessStarter processStarter, string folderStructureProjectMigrationKBArticle, NotificationCommandData notificationCommandData) : base(processStarter, notificationCommandData)
		{
			_folderStructureProjectMigrationKBArticle = folderStructureProjectMigrationKBArticle;
			// The logger is resolved from the plugin manager once, at construction.
			_log = StudioPluginManager.Resolve<Microsoft.Extensions.Logging.ILoggerFactory>().CreateLogger<OpenKBArticleCommand>();
		}

		public override void Execute(object parameter)
		{
			try
			{
				var baseUrl = ConfigurationManager.AppSettings["KnowledgeBaseUrl"];
				// The query is joined with '&', so the configured base URL must already carry a
				// query part; the value is appended without encoding.
				_processStarter.StartBrowser(baseUrl + "&query=" + _folderStructureProjectMigrationKBArticle);
			}
			catch (Exception ex)
			{
				_log.LogError(ex, ex.Message);
			}
		}
	}
}
