/*
 * Declares another empty attribute; with no AttributeUsage, it is inherited by derived classes.
 */
using System;

namespace Garletor.MultiTerm.Core.Contracts {
    public class FinalAttribute : Attribute {
    }
}
