/*
 * Gives static access to the application's services through one shared service context.
 * ServiceContext must be assigned before use: while it is null, every service property returns
 * null instead of throwing. Each property asks the context again on every read, so nothing is
 * cached and a newly assigned context takes effect on the next read.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common
{
	public class MultiTermServices
	{
		/// <summary>
		/// Shared by all callers; assigning it changes the source for every service property below
		/// at once.
		/// </summary>
		public static IServiceContext ServiceContext
		{
			get;
			set;
		}

		public static IActionService ActionService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<IActionService>();
			}
		}

		public static ICatalogueService CatalogueService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<ICatalogueService>();
			}					
		}
		
		public static IServerConnectionService ServerConnectionService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<IServerConnectionService>();
			}
		}

		public static ISettingsService SettingsService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<ISettingsService>();
			}			
		}

		public static ITermService TermService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<ITermService>();
			}			
		}

		public static ITermbaseService TermbaseService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<ITermbaseService>();
			}			
		}
		
		public static IAdministratorService AdministratorService
		{
			get
			{
				return ServiceContext == null ? null : ServiceContext.GetService<IAdministratorService>();
			}						
		}
	}
}
