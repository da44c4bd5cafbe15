/*
 * Registers only the card description itself, by passing the context to
 * WebCardDescriptionMetadata.Register.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebCardDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebCardDescriptionMetadata.Register(context);
        }
    }
}
