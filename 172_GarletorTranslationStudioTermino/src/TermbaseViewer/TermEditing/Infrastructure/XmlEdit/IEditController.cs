/*
 * Declares the operations an editor performs on one terminological entry held as IPersistanceLevel
 * nodes. These cover reading and writing a node's value, adding, removing and reordering nodes,
 * listing the child levels allowed under a node, and saving. Definition and Html expose the
 * governing definition and the rendered output. ExceptionArguments is a settable string that both
 * caller and implementation can read and write.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using System.Collections;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.XmlEdit
{
    /// <summary>
    /// Interface for the editing controller of a terminological entry.
    /// </summary>
    public interface IEditController
    {
        void activateInputControl(IPersistanceLevel level, string value);
        IPersistanceLevel addPersistanceLevel(int index);
        IList getAvailableChildren(IPersistanceLevel level);        
        IDefinition Definition{get;}
        string Html { get; }
        string getValue(IPersistanceLevel level);
        bool isEditable(IPersistanceLevel level);
        void moveDown(IPersistanceLevel level);
        void moveUp(IPersistanceLevel level);
        void removeLevel(IPersistanceLevel level);
        bool save();
        bool setValue(IPersistanceLevel level, string newValue);        
        string ExceptionArguments{get;set;}
     }
}
