/*
 * Serves the plugin's tips content and the tips provider, building each lazily on first access and
 * caching it for the service's lifetime. The content is loaded from Tips.xml in the
 * language-specific tips folder. The provider wraps that content together with the same folder,
 * the settings and the markdown converter created in the constructor.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Model;
using Garletor.RalbeTia.Settings;

namespace Garletor.RalbeTia.Services
{
	internal class RalbeTiaService : AbstractService, IRalbeTiaService
	{
		private RalbeTiaContent _ralbeTiaContent;
		private TipsProvider _tipsProvider;
		private readonly IMarkDownToHtmlConverter _markDownToHtmlConverter;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IResourceService _resourceService;
		private readonly IStudioWindow _studioWindow;

		public RalbeTiaService(ILoggerFactory loggerFactory, IResourceService resourceService, IStudioWindow studioWindow)
		{
			_loggerFactory = loggerFactory;
			_resourceService = resourceService;
			_studioWindow = studioWindow;
			_markDownToHtmlConverter = new MarkDownToHtmlConverter();
			Settings = new RalbeTiaSettings();
		}
		public RalbeTiaContent RalbeTiaContent
		{
			get
			{
				// A null result from Load is not cached, so every later access tries the load
				// again.
				if (_ralbeTiaContent == null)
				{
					var localizedPath = PathService.GetLanguageSpecificTipsPath(_resourceService);
					var provider = new RalbeTiaContentProvider(_loggerFactory);
					_ralbeTiaContent = provider.Load(localizedPath, "Tips.xml");
				}
				return _ralbeTiaContent;
			}
		}

		public ITipsProvider Provider
		{
			get
			{
				if (_tipsProvider == null)
				{
					var localizedPath = PathService.GetLanguageSpecificTipsPath(_resourceService);
					// Without content the provider stays null and is retried on the next access,
					// so callers must handle a null provider.
					_tipsProvider = RalbeTiaContent == null ? null : new TipsProvider(RalbeTiaContent, Settings, localizedPath, _markDownToHtmlConverter, _studioWindow);
				}
				return _tipsProvider;
			}
		}
		public IRalbeTiaSettings Settings { get; private set; }

	}
}
