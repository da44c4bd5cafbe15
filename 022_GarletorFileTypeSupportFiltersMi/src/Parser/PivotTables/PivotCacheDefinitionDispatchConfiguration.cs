/*
 * Parses one pivot cache definition part by streaming it through a dispatcher.
 * PivotCacheDefinitionParser checks that the file exists, then passes a stream factory and the
 * top-level dispatcher configuration to DispatchingParserService, and reports progress once
 * processing returns. At the top level the dispatcher registers ScopeContextRoute,
 * PivotCacheDefinitionDispatchRoute and DispatchRoute. The pivotCacheDefinition root then switches
 * to a route set that reaches cacheSource and cacheField.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
	internal class PivotCacheDefinitionDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Core.Infrastructure.Container _container;
		private List<IRoute<Entity>> _handlers;

		public PivotCacheDefinitionDispatchConfiguration(Core.Infrastructure.Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// PivotCacheDefinitionDispatchRoute is listed again so that the root's closing tag
			// still matches in this set. CacheSourceDispatchRoute opens the cache source set, and
			// CacheFieldRoute counts the fields.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<PivotCacheDefinitionDispatchRoute>(),
				_container.Resolve<CacheSourceDispatchRoute>(),
				_container.Resolve<CacheFieldRoute>()
			});
		}
	}

	internal class PivotCacheDefinitionDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Core.Infrastructure.Container _container;

		public PivotCacheDefinitionDispatcherConfiguration(Core.Infrastructure.Container container)
		{
			_container = container;
		}

		/// <summary>
		/// The three routes are registered in the order shown on the dispatcher passed in; nothing
		/// is stored on this configuration.
		/// </summary>
		public void Configure(IDispatcher dispatcher)
		{
			dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<PivotCacheDefinitionDispatchRoute>());
			dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
		}
	}

	internal class PivotCacheDefinitionDispatchRoute : IRoute<Entity>
	{
		private readonly Core.Context.DispatchContext _dispatchContext;
		private readonly Core.Context.EntityScopeContext _entityScopeContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly PivotCacheDefinitionDispatchConfiguration _dispatchConfiguration;

		public PivotCacheDefinitionDispatchRoute(Core.Context.DispatchContext dispatchContext,
			Core.Context.EntityScopeContext entityScopeContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			PivotCacheDefinitionDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("pivotCacheDefinition"))
				return false;

			// A pivotCacheDefinition element with an ext parent is not taken, so only an element
			// outside ext switches the route set.
			if (_entityScopeContext.HasParents(entity, new[] { "ext" }))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}

	internal class PivotCacheDefinitionParser
	{
		private readonly IFileService _fileService;
		private readonly DispatchingParserService _dispatchingParserService;
		private readonly PivotCacheDefinitionDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;

		public PivotCacheDefinitionParser(IFileService fileService,
			DispatchingParserService dispatchingParserService,
			PivotCacheDefinitionDispatcherConfiguration dispatcherConfiguration,
			ProgressTracker progressTracker)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
		}

		public void Parse(string pivotCacheDefinitionFilePath)
		{
			var fileInfo = _fileService.GetFileInfo(pivotCacheDefinitionFilePath);
			// A missing file returns without parsing and without reporting progress for that path.
			if (!fileInfo.Exists)
				return;

			// The stream is passed as a factory, so the file is opened only when
			// DispatchingParserService invokes it, not here.
			var fileStreamFunc = new Func<Stream>(() => _fileService.Open(pivotCacheDefinitionFilePath));

			_dispatchingParserService.Process(fileStreamFunc, _dispatcherConfiguration);
			// Progress for this path is reported only after Process returns.
			_progressTracker.ReportProgressForCurrentFile(pivotCacheDefinitionFilePath);
		}
	}
}
