using System;

namespace Garletor.Enterprise2.Platform.Contracts.Communication
{
    /// <summary>
    /// Marks a service operation that may run longer than the channel's usual timeout: the client takes
    /// its timeout from the setting that <see cref="TimeSpanPropertyName"/> names (e.g. "Timeouts.GetTermbases").
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OperationTimeoutAttribute : Attribute
    {
        public string TimeSpanPropertyName { get; set; }
    }
}
