/*
 * Registers the button base description by passing the context straight to
 * WebButtonBaseDescriptionMetadata.Register, which does all the work.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebButtonBaseDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebButtonBaseDescriptionMetadata.Register(context);
        }
    }
}
