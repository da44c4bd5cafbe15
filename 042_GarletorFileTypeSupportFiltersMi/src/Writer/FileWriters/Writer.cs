/*
 * Generic driver that runs one writer service. Write first lets subclasses initialize, then
 * registers in the container a factory that takes the current paragraph unit from TContext. It
 * then resolves TService and executes it only if CanExecute accepts the configuration.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
	internal class Writer<TService, TContext> : IWriter where TService : IWriterService where TContext : IWriterContext
	{
		private readonly Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container _container;

		public Writer(Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container container)
		{
			_container = container;
		}

		public void Write(SequencedFilesWriterServiceConfiguration configuration)
		{
			Initialize();
			// This must come before CreateService, so the service is resolved only after the
			// paragraph unit source has been registered.
			OverrideCurrentParagraphUnit();

			var service = CreateService();

			if (service.CanExecute(configuration))
			{
				service.Execute(configuration);
			}
		}

		protected virtual void Initialize()
		{
		}

		protected virtual TService CreateService()
		{
			return _container.Resolve<TService>();
		}

		/// <summary>
		/// Subclasses can override this to register a different paragraph unit from the context
		/// through OverrideCurrentParagraphUnitSource.
		/// </summary>
		protected virtual void OverrideCurrentParagraphUnit()
		{
			OverrideCurrentParagraphUnitSource(context => context.CurrentParagraphUnit);
		}

		protected void OverrideCurrentParagraphUnitSource(Func<TContext, IParagraphUnit> changeSource)
		{
			// With NullWriterContext no registration is made, and the container is left unchanged.
			if (typeof(TContext) != typeof(NullWriterContext))
			{
				// The lambda is not run here; it resolves TContext and reads the paragraph unit
				// only when the container invokes it.
				_container.Register(c => changeSource(c.Resolve<TContext>()));
			}
		}
	}
}
