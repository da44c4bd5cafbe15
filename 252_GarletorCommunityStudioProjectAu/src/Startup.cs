/*
 * Sets up the OWIN-hosted Web API for the project automation service. Configuration builds one
 * HttpConfiguration in a fixed order: assembly resolution, CORS, a user filter, controller
 * discovery, routes and Swagger. It then registers the Unity container as the dependency resolver,
 * initializes the static AutoMapper maps, replaces the exception handler and attaches the
 * configuration to the app pipeline. A failure while registering dependencies is logged and not
 * rethrown, so startup continues without the Unity resolver.
 */
using System;
using System.Reflection;
using AutoMapper;
using Owin;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Services;
using Garletor.Community.Studio.Project.Automation.Service.Services.Analyse;
using Garletor.Community.Studio.Project.Automation.Service.Services.Report;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Swashbuckle.Application;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using System.Web.Http.ExceptionHandling;
using NLog;
using Garletor.Desktop.Logger;
using Studio.AssemblyResolver;
using Unity;
using Unity.Injection;


namespace Garletor.Community.Studio.Project.Automation.Service
{
	public class Startup
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		public void Configuration(IAppBuilder app)
		{
			_logger.Info("Service Configuration() method was triggered");
			AssemblyResolver.Resolve();

			var config = new HttpConfiguration();
			config.EnableCors();
			config.Filters.Add(new UserFilter());
			// Web API asks IAssembliesResolver which assemblies to scan for controllers, so this
			// swap decides which controllers the service exposes.
			config.Services.Replace(typeof(IAssembliesResolver), new WebApiAssembliesResolver());

			// Web API configuration and services
			config.MapHttpAttributeRoutes();

			// Because id is optional, both api/{controller} and api/{controller}/{id} match this
			// route.
			config.Routes.MapHttpRoute(
				name: "DefaultAPI",
				routeTemplate: "api/{controller}/{id}",
				defaults: new { id = RouteParameter.Optional }
			);
			config
				.EnableSwagger(c => c.SingleApiVersion("v1", "Drarovex Analyse API service"))
				.EnableSwaggerUi();

			// Both registrations must finish before UseWebApi, since controllers are created
			// through the resolver and map types with the static Mapper.
			RegisterDependecies(config);
			RegisterMappings();

			// IExceptionHandler receives exceptions that escape controllers and filters; replacing
			// it changes how those errors become responses.
			config.Services.Replace(typeof(IExceptionHandler), new ProjectAutomationServiceExceptionHandler());
			_logger.Info("After RegisterMappings() method, config.Services.Replace executed");

			app.UseWebApi(config);
			_logger.Info("app.UseWebApi(config) executed");
		}

		private void RegisterMappings()
		{
			// Mapper.Initialize sets up the global static configuration. Id is copied from Guid,
			// LocalDataFolder is flattened from ProjectsProvider, and the language and translation
			// memory members are computed by the resolver classes.
			Mapper.Initialize(cfg =>
			{
				cfg.CreateMap<IProjectTemplate, ProjectTemplateInfo>()
					.ForMember(dest => dest.Id, opts => opts.MapFrom(p => p.Guid))
					.ForMember(dest => dest.SourceLanguage, opts => opts.MapFrom<SourceLanguageValueResolver>())
					.ForMember(dest => dest.TargetLanguages, opts => opts.MapFrom<TargetLanguageValueResolver>())
					.ForMember(dest => dest.TranslationMemories, opts => opts.MapFrom<CascadeEntryValueResolver>())
					.ForMember(dest => dest.LocalDataFolder, opts => opts.MapFrom(p => p.ProjectsProvider.LocalDataFolder));

				cfg.CreateMap<Language, LanguageInfo>()
					.ForMember(dest => dest.LanguageCode, opts => opts.MapFrom(p => p.IsoAbbreviation));
			});
			_logger.Info("RegisterMappings() method was triggered and executed");
		}

		private void RegisterDependecies(HttpConfiguration config)
		{
			try
			{
				var container = new UnityContainer();

				container.RegisterType<ILocation, Location>();

				// Without a lifetime manager, Unity runs this factory on every resolve. When
				// UserContext.RoamingFolder is null or empty, it returns null, so anything
				// depending on IApplication receives null.
				container.RegisterType<IApplication>(new InjectionFactory(_ =>
				{
					if (!string.IsNullOrEmpty(UserContext.RoamingFolder))
					{
						var location = container.Resolve<ILocation>();
						
						var nonPublicInstance = BindingFlags.Instance | BindingFlags.NonPublic;
						var studioProperty = new ApplicationRepository(LoggerFactory.GetLogger(nameof(IApplication)), location.GetStudioProjectSettings());
						var parameters = new object[] { studioProperty };
						// The NonPublic|Instance flags let Activator call a non-public constructor
						// that takes the single ApplicationRepository argument.
						return Activator.CreateInstance(typeof(Application), nonPublicInstance, null, parameters, null);
					}

					return null;
				}));
				
				container.RegisterType<IAnalyseService, AnalyseService>();

				container.RegisterType<IProjectService, ProjectService>();

				container.RegisterType<IReportService, ReportService>();

				container.RegisterType<IPersistance, PersistenceService>();

				container.RegisterType<ISettingsService, SettingsService>();

				container.RegisterType<IStudioLicenseChecker, StudioLicenseChecker>();

				container.RegisterType<IThrottleService, ThrottleService>();

				container.RegisterType<IStudioSettingsService, StudioSettingsService>();

				container.RegisterType<IAnalysisResultService, AnalysisResultsService>();

				// These registrations are named, so a plain resolve of IAnalysisStatisticService
				// does not return them. They are reached by name or by resolving all named
				// registrations.
				container.RegisterType<IAnalysisStatisticService, CharacterNumberAnalysisStatisticService>(
					"CharacterNumber");

				container.RegisterType<IAnalysisStatisticService, CharacterPercentageAnalysisStatisticService>(
					"CharacterPercentage");

				container.RegisterType<IAnalysisStatisticService, SegmentNumberAnalysisStatisticService>(
					"SegmentNumber");

				container.RegisterType<IAnalysisStatisticService, SegmentPercentageAnalysisStatisticService>(
					"SegmentPercentage");

				container.RegisterType<IAnalysisStatisticService, WordNumberAnalysisStatisticService>(
					"WordNumber");

				container.RegisterType<IAnalysisStatisticService, WordPercentageAnalysisStatisticService>(
					"WordPercentage");

				container.RegisterType<IAnalysisStatisticService, LineAnalysisStatisticService>(
					"Line");

				// This unnamed registration is the default that a plain resolve of
				// IAnalysisStatisticService returns.
				container.RegisterType<IAnalysisStatisticService, AnalysisStatisticServiceComposer>();

				// Same pattern as the statistics: the composer is the unnamed default, and each
				// output format is registered under its own name.
				container.RegisterType<IReportGeneratorService, ReportGeneratorComposer>();
				container.RegisterType<IReportGeneratorService, HtmlReportGenerator>(
					"Html");
				container.RegisterType<IReportGeneratorService, XlsxReportGenerator>(
					"Xlsx");
				container.RegisterType<IReportGeneratorService, CsvReportGenerator>(
					"Csv");
				container.RegisterType<IReportGeneratorService, XmlReportGenerator>(
					"Xml");
				container.RegisterType<IReportGeneratorService, ClipboardReportGenerator>(
					"Clipboard");
				// Web API builds controllers and their dependencies through this container via
				// UnityResolver.
				config.DependencyResolver = new UnityResolver(container);

				_logger.Info($"{nameof(ProjectService)} type was registered");
			}
			catch (Exception e)
			{
				// Only the method name and exception are logged. Configuration continues
				// afterwards, and no DependencyResolver is set if the failure happened before the
				// line above.
				_logger.Error($"{MethodBase.GetCurrentMethod().Name} \n {e}");
			}
		}
	}
}
