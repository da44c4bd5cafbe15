// Stand-in for PostSharp.Laos.OnMethodBoundaryAspect (PostSharp's aspect library): an attribute whose methods the
// PostSharp weaver calls around the methods it marks. No weaver runs in this build, so the aspect is only declared.
using System;

namespace PostSharp.Laos
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method |
	                AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = true)]
	public abstract class OnMethodBoundaryAspect : Attribute
	{
		public virtual void OnEntry(MethodExecutionEventArgs eventArgs)
		{
		}

		public virtual void OnExit(MethodExecutionEventArgs eventArgs)
		{
		}

		public virtual void OnSuccess(MethodExecutionEventArgs eventArgs)
		{
		}

		public virtual void OnException(MethodExecutionEventArgs eventArgs)
		{
		}
	}
}
