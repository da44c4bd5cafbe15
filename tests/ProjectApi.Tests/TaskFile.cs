/*
 * Gives tests an IExecutingTaskFile without implementing that interface: Of wraps a translatable
 * file in a remoting proxy, and Invoke answers reads of TranslatableFile with that file and throws
 * NotSupportedException, naming the method, for any other member.
 */
using System;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>The file a task is configured for: only its translatable file is read.</summary>
    internal sealed class TaskFile : System.Runtime.Remoting.Proxies.RealProxy
    {
        readonly ITranslatableFile _file;
        /// <summary>
        /// Passing the interface type to the base makes the transparent proxy castable to
        /// IExecutingTaskFile.
        /// </summary>
        TaskFile(ITranslatableFile file) : base(typeof(IExecutingTaskFile)) { _file = file; }
        public static IExecutingTaskFile Of(ITranslatableFile file) => (IExecutingTaskFile)new TaskFile(file).GetTransparentProxy();
        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage message)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)message;
            // A property read arrives as a call to its get_ accessor, so this name matches reading
            // TranslatableFile.
            object result = call.MethodName == "get_TranslatableFile" ? _file : throw new NotSupportedException(call.MethodName);
            return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
