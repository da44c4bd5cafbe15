/*
 * A named list type for the set of terminology providers cached per project.
 */
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	internal class Termbases : List<ITerminologyProvider>
    {
    }
}
