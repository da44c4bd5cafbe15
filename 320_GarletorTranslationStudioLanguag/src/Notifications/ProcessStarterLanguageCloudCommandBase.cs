/*
 * Abstract base for notification commands that launch external processes. It passes the command
 * data to NotificationCommand and stores the IProcessStarter for subclasses to use.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public abstract class ProcessStarterLanguageCloudCommandBase : NotificationCommand
	{
		protected readonly IProcessStarter _processStarter;

		protected ProcessStarterLanguageCloudCommandBase(IProcessStarter processStarter, NotificationCommandData notificationCommandData)
			: base(notificationCommandData)
		{
			_processStarter = processStarter;
		}
	}
}
