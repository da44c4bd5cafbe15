using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Extensions
{
	/// <summary>
	/// Abstract <see cref="ICondition"/> initializer.
	/// </summary>
    public abstract class AbstractConditionInitializer : IConditionInitializer
    {
		#region IConditionInitializer Members

		/// <summary>
		/// Initialize a condition.
		/// </summary>
		/// <param name="condition">The condition.</param>
        public void InitializeCondition(ICondition condition)
        {
            // Conditions that do not need a service context are left untouched.
            IServiceContextAwareCondition serviceContextAwareCondition = condition as IServiceContextAwareCondition;

            if (serviceContextAwareCondition == null)
            {
                return;
            }

            // With the base GetServiceContext this assigns null, so subclasses must override it to
            // give conditions a usable context.
            serviceContextAwareCondition.ServiceContext = this.GetServiceContext();
        }

		#endregion

		/// <summary>
		/// Get the service context.
		/// </summary>
		/// <returns>The service context.</returns>
        protected virtual IServiceContext GetServiceContext()
        {
            return null;
        }
    }
}
