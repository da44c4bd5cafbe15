using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction
{
    /// <summary>
    /// A batch edit script: the edit actions run in order on each entry, and the filter that selects the entries. A
    /// saved script (a .sdlmt.batchedit file) holds the actions; the filter belongs to the termbase and is not saved.
    /// </summary>
    [DataContract]
    public class EditScript
    {
        public EditScript()
        {
            Actions = new List<EditAction>();
        }

        [DataMember]
        public List<EditAction> Actions { get; set; }

        public IFilterDefinition Filter { get; set; }
    }
}
