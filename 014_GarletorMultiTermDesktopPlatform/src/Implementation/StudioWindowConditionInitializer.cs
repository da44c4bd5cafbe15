/*
 * Supplies condition evaluation with the service context of the studio window given at
 * construction.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal class StudioWindowConditionInitializer : Extensions.AbstractConditionInitializer
    {
        private IStudioWindow _window;

        public StudioWindowConditionInitializer(IStudioWindow window)
        {
            _window = window;
        }

        protected override Platform.Services.IServiceContext GetServiceContext()
        {
            return _window.ServiceContext;
        }
    }
}
