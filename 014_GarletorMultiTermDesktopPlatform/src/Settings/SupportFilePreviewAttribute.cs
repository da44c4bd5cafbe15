/*
 * Marker for classes; having no members, only its presence carries meaning.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SupportFilePreviewAttribute : Attribute
    {

    }
}
