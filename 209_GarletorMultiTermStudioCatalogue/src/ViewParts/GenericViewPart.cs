/*
 * A base view part that resolves the shared MultiTerm services when it is initialised and hands
 * one WinForms control to the host. Subclasses set _Control in their constructor and call
 * base.OnInit before using any service field.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Studio.Catalogue.Actions;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using static Garletor.MultiTerm.Studio.Common.MultiTermServices;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts
{
	public class GenericViewPart : AbstractViewPart
	{
		protected System.Windows.Forms.Control _Control;

		/// <summary>
		/// These fields are null until OnInit has run.
		/// </summary>
		protected ITermbaseService _TermbaseService;
		protected ITermService _TermService;
		protected ICatalogueService _CatalogueService;
		protected ISettingsService _SettingsService;
		
		protected override void OnInit(IViewPartSite site, ISettingsGroup preferences)
		{			
			base.OnInit(site, preferences);
			_TermbaseService = this.ViewPartSite.Window.ServiceContext.GetService<ITermbaseService>();
			_TermService = this.ViewPartSite.Window.ServiceContext.GetService<ITermService>();
			_SettingsService = this.ViewPartSite.Window.ServiceContext.GetService<ISettingsService>();
			// The catalogue service comes from the part site's own service context, while the
			// other three come from the window's context.
			_CatalogueService = this.ViewPartSite.ServiceContext.GetService<ICatalogueService>();
		}

		/// <summary>
		/// This replaces whatever control GetControl returns, including one a subclass set in its
		/// constructor.
		/// </summary>
		public void SetControl(System.Windows.Forms.Control control)
		{
			_Control = control;
		}

		public override System.Windows.Forms.Control GetControl()
		{
			return _Control;
		}
	}
}
