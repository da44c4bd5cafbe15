using System;

namespace Garletor.Platform.Interfaces
{
    /// <summary>
    /// Gives a start-up action (<see cref="IStudioStartupAction"/>) the order value it asks for among the start-up
    /// actions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class StudioStartupActionAttribute : Attribute
    {
        public StudioStartupActionAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }
}
