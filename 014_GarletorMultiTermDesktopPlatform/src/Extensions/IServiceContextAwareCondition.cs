/*
 * A condition that also carries a settable service context.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public interface IServiceContextAwareCondition : ICondition
    {
        IServiceContext ServiceContext { get; set; }
    }
}
