/*
 * Schema tag for the entry class, creating EntryClass levels and MtixEntryClassPersistanceTag
 * wrappers. New nodes are system elements typed entryClass that start with the default class.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;


namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
  public class MtixEntryClassSchemaTag : AbstractMtixSchemaTag
  {

    //***Variables***
    static string DEFAULT_ENTRY_CLASS = "0";

    //***Inherited from AbstractSchemaTag***
    public override PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag)
    {
      return new EntryClass(this, persistanceTag);
    }

    public override PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot)
    {
      return new MtixEntryClassPersistanceTag(persistanceTagNode, this, persistanceRoot);
    }

    protected internal override XmlElement createPersistanceTagNodeInternal(XmlDocument ownerDocument)
    {
      // New nodes look like <system type="entryClass">0</system>, starting with the default class
      // "0".
      XmlElement elem = ownerDocument.CreateElement("system");
      XmlText text = ownerDocument.CreateTextNode(DEFAULT_ENTRY_CLASS);
      elem.AppendChild(text);
      elem.SetAttribute("type", "entryClass");
      return elem;
    }

    //***Inherited from AbstractXmlTag***
    public override bool appearOnce()
    {
      // Reports false, so this tag is not marked as appearing only once.
      return false;
    }
  }
}
