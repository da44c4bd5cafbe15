/*
 * Schema tag for the entry id that creates EntryId levels, MtixEntryIdPersistanceTag wrappers and
 * new concept nodes holding "0". It overrides Editable to false, so the inherited ReadOnly is
 * always true for this tag.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;


namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema {
  public class MtixEntryIdSchemaTag : AbstractMtixSchemaTag
    {

        //***Variables***
        static string DEFAULT_ENTRY_ID = "0";

        //***Inherited from AbstractSchemaTag***
    public override PersistanceLevel createPersistanceLevel( PersistanceTag persistanceTag )
    {
      return new EntryId( this, persistanceTag );
    }


    public override PersistanceTag createPersistanceTag( XmlNode persistanceTagNode, PersistanceRoot persistanceRoot )
    {
      return new MtixEntryIdPersistanceTag( persistanceTagNode, this, persistanceRoot );
    }

        protected internal override XmlElement createPersistanceTagNodeInternal( XmlDocument ownerDocument ) {
            // A new node is <concept>0</concept>, with the default id as its text.
            XmlElement elem = ownerDocument.CreateElement( "concept" );
            XmlText text = ownerDocument.CreateTextNode( DEFAULT_ENTRY_ID );
            elem.AppendChild( text );
            return elem;
        }



        //***Inherited from AbstractXmlTag*** 
    public override bool appearOnce()
    {
      return false;
    }


        //***Accessors***
    public override bool Editable
    {
      get
      {
        // Keeps the entry id out of editing; ReadOnly returns true without reading any readOnly
        // attribute.
        return false;
      }
    }

  }
}
