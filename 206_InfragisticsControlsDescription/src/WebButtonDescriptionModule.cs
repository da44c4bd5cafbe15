/*
 * Registers the button descriptions in a fixed order: first the base module, which also registers
 * its event argument metadata, and then WebButtonDescriptionMetadata.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebButtonDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebButtonBaseDescriptionModule.Register(context);
            WebButtonDescriptionMetadata.Register(context);
        }
    }
}
