/*
 * Callback receiving a concept serialized as a JSON string for saving.
 */
using Newtonsoft.Json;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
    public delegate void OnSaveConcept(string jsonConcept);
}
