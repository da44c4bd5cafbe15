/*
 * Declares an attribute with no members; without AttributeUsage it can mark any target, once each.
 */
using System;

namespace Garletor.MultiTerm.Core.Contracts {
    public class EditorLicenceAttribute : Attribute {
    }
}
