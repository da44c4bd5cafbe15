/*
 * Schema tag for the entry level, creating EntryLevel levels over empty conceptGrp nodes; it is
 * not editable, so the inherited ReadOnly is always true.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema {
  public class MtixEntryLevelSchemaTag : AbstractMtixSchemaTag
    {

        //***Inherited from AbstractSchemaTag***
    public override PersistanceLevel createPersistanceLevel( PersistanceTag persistanceTag )
    {
      return new EntryLevel( this, persistanceTag );
    }

        //***Inherited from AbstractXmlTag*** 
    public override bool appearOnce()
    {
      return false;
    }

        protected internal override XmlElement createPersistanceTagNodeInternal( XmlDocument ownerDocument )
    {
      // The group starts empty; no text or attributes are added here.
      return ownerDocument.CreateElement( "conceptGrp" );
    }



        //***Accessors***
    public override bool Editable
    {
      get
      {
        // Not editable, so ReadOnly always reports true.
        return false;
      }
    }
  }
}
