using System;

namespace Garletor.ProjectApi
{
	[Flags]
	public enum TaskFileType
	{
		/// <summary>
		/// None is the zero value, which is also what an unset field holds.
		/// </summary>
		None = 0,
		NativeSource = 1,
		BilingualSource = 2,
		BilingualTarget = 3,
		NativeTarget = 4
	}
}
