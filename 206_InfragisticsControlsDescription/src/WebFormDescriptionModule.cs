/*
 * Registers the form description by passing the context to WebFormDescriptionMetadata.Register,
 * which also brings in its event argument metadata.
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebFormDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebFormDescriptionMetadata.Register(context);
        }
    }
}
