/*
 * Registers the base module first, whose metadata also registers the event argument metadata, and
 * then the checkbox metadata. One call therefore covers both "WebCheckboxBase" and "WebCheckbox".
 */
using System.Runtime.CompilerServices;

namespace Infragistics.Controls.Description
{
    [DontObfuscate]
    public class WebCheckboxDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            WebCheckboxBaseDescriptionModule.Register(context);
            WebCheckboxDescriptionMetadata.Register(context);
        }
    }
}
