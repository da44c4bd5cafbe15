/*
 * Registers three routes for markup Entity items on a dispatcher, resolving each from the
 * container given at construction.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration.DrawingML
{
	internal class DrawingParagraphPropertiesDispatcherConfiguration : IDispatcherConfiguration
	{
		/// <summary>
		/// Routes are resolved from this container only when Configure runs, not in the
		/// constructor.
		/// </summary>
		private readonly Container _container;

		public DrawingParagraphPropertiesDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Routes are registered in this order: scope context, then drawing paragraph
			// properties, then the general DispatchRoute.
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingParagraphPropertiesDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}
}
