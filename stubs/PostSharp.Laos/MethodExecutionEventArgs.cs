// Stand-in for PostSharp.Laos.MethodExecutionEventArgs (PostSharp's aspect library): the call an aspect is told about.
using System;
using System.Reflection;

namespace PostSharp.Laos
{
	public class MethodExecutionEventArgs : EventArgs
	{
		public MethodExecutionEventArgs(MethodBase method, object instance, object[] arguments)
		{
			Method = method;
			Instance = instance;
			Arguments = arguments;
		}

		public MethodBase Method { get; }

		public object Instance { get; }

		public object[] Arguments { get; }

		public object ReturnValue { get; set; }

		public Exception Exception { get; set; }
	}
}
