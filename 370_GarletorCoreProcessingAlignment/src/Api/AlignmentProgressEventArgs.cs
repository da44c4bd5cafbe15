using System;

namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// How far an alignment operation has come, in percent. A handler stops the operation by throwing
	/// <see cref="UserCancelledException"/>.
	/// </summary>
	public class AlignmentProgressEventArgs : EventArgs
	{
		public AlignmentProgressEventArgs(int progress)
		{
			Progress = progress;
		}

		public int Progress { get; }
	}
}
