/*
 * Condition base that stores a service context and calls a virtual hook each time one is assigned,
 * so subclasses can react to the new context.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Extensions
{
	public abstract class AbstractServiceContextAwareCondition : AbstractCondition, IServiceContextAwareCondition
	{
		private IServiceContext _serviceContext;

		public IServiceContext ServiceContext
		{
			get
			{
				return _serviceContext;
			}
			set
			{
				_serviceContext = value;
				OnServiceContextChanged();
			}
		}

		protected virtual void OnServiceContextChanged()
		{
		}
	}
}
