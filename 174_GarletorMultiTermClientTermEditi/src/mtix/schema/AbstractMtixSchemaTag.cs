/*
 * Base schema tag that reads field and level properties from an XML schema element and creates
 * matching persistence tags in a document. Child schema tags come from the element's "ElementType"
 * children through MtixSchemaTagFactory. An XML node is matched to a child by local name and then
 * by a subclass hook. Occurrence, read-only, history and default properties are resolved through a
 * chain of overridable elements: SchemaTagElement feeds KeyElement, which feeds
 * OccurencesParentElement, from which the level element is found. Subclasses supply the new XML
 * node and the persistence level type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{

  public abstract class AbstractMtixSchemaTag : AbstractXmlSchemaTag
  {

    //***Inherited from AbstractSchemaTag***

    protected internal override IList createSchemaTagsInternal(XmlElement element)
    {
      return MtixSchemaTagFactory.createInstances(element);
    }

    protected internal override bool equalsInternal(SchemaTag oSchemaTag)
    {
      // Adds no condition of its own; the field subclass narrows this by field name.
      return true;
    }

    //***Accessors***
    public override PersistanceTag createChildPersistanceTag(XmlNode xmlNode, PersistanceRoot persistanceRoot)
    {
      // Children are tried in order and the first match wins, so two children matching the same
      // node resolve to the earlier one. Every child must be an AbstractMtixSchemaTag or the cast
      // throws, and null is returned when nothing matches.
      foreach (SchemaTag oSchemaTag  in Children)
      {
        AbstractMtixSchemaTag mtixSchemaTag = (AbstractMtixSchemaTag)oSchemaTag;
        if (mtixSchemaTag.isSchemaTagOf(xmlNode))
        {
          return mtixSchemaTag.createPersistanceTag(xmlNode, persistanceRoot);
        }
      }
      return null;
    }


    public override bool isSchemaTagOf(XmlNode xmlNode)
    {
      // The node's local name must equal this tag's schema name before the subclass check runs.
      if (!xmlNode.LocalName.Equals(Name))
      {
        return false;
      }
      return isSchemaTagOfInternal(xmlNode);
    }

    protected internal virtual bool isSchemaTagOfInternal(XmlNode xmlNode)
    {
      return true;
    }


    public virtual PersistanceLevel createPersistanceLevel()
    {
      // Creates a level with no persistence tag attached.
      return createPersistanceLevel(null);
    }




    public override PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot)
    {
      return new MtixPersistanceTag(persistanceTagNode, this, persistanceRoot);
    }

    public override PersistanceTag createPersistanceTag(PersistanceRoot persistanceRoot)
    {
      // The root must be an XmlPersistanceRoot. The new node is built in its owner document and
      // then wrapped through the node overload, so a subclass override of that overload decides
      // the tag type.
      XmlDocument xmlDoc = ((XmlPersistanceRoot)persistanceRoot).OwnerDocument;
      XmlElement xmlElement = createPersistanceTagNodeInternal(xmlDoc);
      //now create a persistance tag based off that element
      return createPersistanceTag(xmlElement, persistanceRoot);
    }


    protected internal abstract XmlElement createPersistanceTagNodeInternal(XmlDocument ownerDocument);


    //***Inherited from AbstractXmlSchemaTag***

    protected internal override IList XmlChildren
    {
      get
      {
        return ParserHelper.getNamedChildren(SchemaTagElement, "ElementType");
      }
    }

    protected internal virtual XmlElement KeyElement
    {
      get
      {
        return SchemaTagElement;
      }
    }

    protected internal virtual XmlElement OccurencesParentElement
    {
      get
      {
        // Defaults to the key element; the field subclass points this at its type attribute
        // element, so minOccurs and maxOccurs are read from there.
        return KeyElement;
      }
    }

    public override string[] ChildrenExclusionList
    {
      get
      {
        return null;
      }
    }

    public override string DefaultValue
    {
      get
      {
        // Reads the key element's default attribute, which is empty when absent.
        string str = KeyElement.GetAttribute("default");
        if (str == null)
        {
          return "";
        }
        return str;
      }
    }

    //***Inherited from SchemaTag***
    public override int Id
    {
      get
      {
        return MtixSchemaHelper.getElementId(SchemaTagElement);
      }
    }

    public override string Name
    {
      get
      {
        return MtixSchemaHelper.getElementName(SchemaTagElement);


      }
    }

    public override bool Mandatory
    {
      get
      {
        XmlElement levelElement = LevelElement;
        string minOccurs = levelElement.GetAttribute("minOccurs");
        return MtixSchemaHelper.isTrueValue(minOccurs);
      }
    }

    public override bool Multiple
    {
      get
      {
        XmlElement levelElement = LevelElement;
        string maxOccurs = levelElement.GetAttribute("maxOccurs");
        // Multiple is true whenever maxOccurs is not a true value per the helper.
        return !MtixSchemaHelper.isTrueValue(maxOccurs);
      }
    }

    public override bool ReadOnly
    {
      get
      {
        // Non-editable tags are read-only whatever their readOnly attribute says.
        if (!Editable)
        {
          return true;
        }
        XmlElement keyElement = KeyElement;
        string readOnly = keyElement.GetAttribute("readOnly");
        return MtixSchemaHelper.isTrueValue(readOnly);
      }
    }

    public override bool KeepHistory
    {
      get
      {
        XmlElement keyElement = KeyElement;
        string historyAttr = keyElement.GetAttribute("history");
        // A missing or empty history attribute counts as keeping history.
        return (historyAttr.Equals("") || MtixSchemaHelper.isTrueValue(historyAttr));
      }
    }


    public override bool Editable
    {
      get
      {
        return true;
      }
    }


    private XmlElement LevelElement
    {
      get
      {
        return MtixSchemaHelper.getLevelElement(OccurencesParentElement);
      }
    }
  }
}
