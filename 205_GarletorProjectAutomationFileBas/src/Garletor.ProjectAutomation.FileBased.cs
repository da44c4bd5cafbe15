/*
 * A PostSharp aspect that catches exceptions from the methods it wraps and throws whatever
 * ExceptionMapper maps them to.
 */
using System;
using PostSharp.Laos;

namespace Garletor.ProjectAutomation.FileBased {
	#region ExceptionMapperAttribute

	[Serializable]
	internal class ExceptionMapperAttribute : OnMethodBoundaryAspect
	{
		public override void OnException(MethodExecutionEventArgs eventArgs)
		{
			base.OnException(eventArgs);
			var studioException = ExceptionMapper.MapException(eventArgs.Exception);
			// A null mapping throws nothing here and leaves the exception to the base aspect's
			// handling.
			if (studioException != null)
			{
				throw studioException;
			}
		}
	}

	#endregion
}
