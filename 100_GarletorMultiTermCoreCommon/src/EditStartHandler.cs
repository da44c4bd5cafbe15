/*
 * Declares a delegate type for handlers taking one Int32 pass value.
 */
using System;

namespace Garletor.MultiTerm.Core.Common
{
    public delegate void EditStartHandler(Int32 pass);
}
