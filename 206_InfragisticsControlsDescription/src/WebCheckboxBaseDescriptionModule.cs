/*
 * Registers the checkbox base description by passing the context to
 * WebCheckboxBaseDescriptionMetadata.Register, which also registers its event argument metadata.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebCheckboxBaseDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebCheckboxBaseDescriptionMetadata.Register(context);
        }
    }
}
