using System;

namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// Thrown from a progress handler to stop an alignment operation when the user cancels it.
	/// </summary>
	[Serializable]
	public class UserCancelledException : Exception
	{
		public UserCancelledException()
			: base(StringResources.UserCancelled)
		{
		}
	}
}
