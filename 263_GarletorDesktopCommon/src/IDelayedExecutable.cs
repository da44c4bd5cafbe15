/*
 * Describes work with a delay, an optional last execution time and an Execute method.
 */
using System;

namespace Garletor.Desktop.Common
{
	internal interface IDelayedExecutable
	{
		int Delay { get; }
		DateTime? LastExecutionTime { get; }
		void Execute();
	}
}
