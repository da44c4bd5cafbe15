/*
 * Registers this assembly's services with the dependency-injection container. Initialize registers
 * every startup action found in the assembly, the action and telemetry services as singletons, and
 * the statistics and chart helpers as transient, so each resolution gets a new instance.
 * StartServices does nothing.
 */
using Garletor.Platform.Interfaces.DI;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model;
using MideLix.ProjectManagement.UI.Model.Statistics;
using MideLix.ProjectManagement.UI.Services;

namespace MideLix.ProjectManagement.UI
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WonderlandModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.RegisterAll<Garletor.Platform.Interfaces.IStudioStartupAction>(typeof(WonderlandModule).Assembly);

            // Singleton, so every consumer shares one action list.
            container.Register<IWonderlandActionService, WonderlandActionService>(Lifestyle.Singleton);
            container.Register<IConfirmationStatisticModelsProvider, ConfirmationStatisticModelsProvider>(Lifestyle.Transient);
            container.Register<IAnalysisStatisticModelsProvider, AnalysisStatisticModelsProvider>(Lifestyle.Transient);
            container.Register<IPieChartHelper, PieChartHelper>(Lifestyle.Transient);
            container.Register<IStatisticsModelProvider, StatisticsModelProvider>(Lifestyle.Transient);
            container.Register<IManagerViewTelemetryService, ManagerViewTelemetryService>(Lifestyle.Singleton);
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
