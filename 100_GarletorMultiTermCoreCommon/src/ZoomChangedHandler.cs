/*
 * Declares a delegate type for handlers receiving an Int32 percent value.
 */
using System;

namespace Garletor.MultiTerm.Core.Common
{
	public delegate void ZoomChangeHandler(Int32 percent);
}
