/*
 * Lets a document autopropagate its segment to a list of autopropagation match items.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Editor.Autopropagate;

namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal interface ITranslatableDocumentWithAutopropagation
{
		void AutopropagateSegmentToList(IList<AutopropagateMatchItem> autopropagationList);
}
