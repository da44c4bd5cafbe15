/*
 * Schema tag for a descriptive field, identified by the type value under its descrip key element.
 * The key element's data type picks the field model created for a persistence tag. New nodes are
 * descripGrp groups holding one typed descrip with the default value. Nodes are matched by element
 * name and then by the first descrip's type attribute. Occurrence limits come from the type
 * attribute element instead of the key element, and history falls back to the parent element's
 * setting.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
  public class MtixFieldSchemaTag : AbstractMtixSchemaTag, FieldSchemaTag
  {

    //this a factory, and not another abstraction
    //its essentially the same thing
    public static SchemaTag getInstance(XmlElement elem)
    {
      MtixFieldSchemaTag f = new MtixFieldSchemaTag();
      // A temporary tag is bound to the element so that KeyElement can resolve its descrip child
      // and read the type.
      f.SchemaTagElement = elem;
      string type = MtixSchemaHelper.getElementType(f.KeyElement);

      // An "enumeration" type selects the picklist subclass; any other type gives a plain field
      // tag.
      if ("enumeration".Equals(type))
      {
        return new MtixPicklistFieldSchemaTag();
      }
      else
      {
        return new MtixFieldSchemaTag();
      }
    }

    //***Inherited from AbstractMtixSchemaTag***

  public override PersistanceLevel createPersistanceLevel( PersistanceTag persistanceTag )
  {
    // Maps the data type to a field model: date, string, file, boolean, ui4 and enumeration each
    // get their own model, and any other type yields null.
    string datatype = MtixSchemaHelper.getElementType(KeyElement);
    if ("date".Equals(datatype))
    {
      return new DateTimeField( this, persistanceTag );
    }
    else if ("string".Equals(datatype))
    {
      return new TextField(this, persistanceTag);
    }
    else if ("file".Equals(datatype))
    {
      return new MultimediaField(this, persistanceTag);
    }
    else if ("boolean".Equals(datatype))
    {
      return new BooleanField( this, persistanceTag );
    }
    else if ("ui4".Equals(datatype))
    {
      return new NumberField( this, persistanceTag );
    }
    else if ("enumeration".Equals(datatype))
    {
      return new PicklistField( this, persistanceTag );
    }
    return null;
  }

    public override PersistanceTag createPersistanceTag(XmlNode persistanceTagNode, PersistanceRoot persistanceRoot)
    {
      return new MtixFieldPersistanceTag(persistanceTagNode, this, persistanceRoot);
    }

    protected internal override XmlElement createPersistanceTagNodeInternal(XmlDocument ownerDocument)
    {
      XmlElement element = ownerDocument.CreateElement("descripGrp");
      XmlElement child = ownerDocument.CreateElement("descrip");
      // For a field named Note with no default attribute, this builds <descripGrp><descrip
      // type="Note"></descrip></descripGrp>.
      XmlText defaultText = ownerDocument.CreateTextNode(DefaultValue);
      child.AppendChild(defaultText);
      child.SetAttribute("type", FieldName);
      element.AppendChild(child);
      return element;
    }



    /// <summary>
    /// This is an exlusion list.  Any node not in it will be persisted
    /// Things like definition can appear multiple times, so the use of a 
    /// list here prevents writing the same value node twice for what should
    /// only be one node
    /// </summary>
    public override string[] ChildrenExclusionList
    {
      get
      {
        return new string[]{"descrip"};
      }
    }

    //***Inherited from AbstractXmlTag*** 
    public override bool appearOnce()
    {
      return false;
    }

    //***Inherited from AbstractSchemaTag***
    protected internal override bool equalsInternal(SchemaTag oSchemaTag)
    {
      // The other tag must be an MtixFieldSchemaTag or the cast throws; tags are equal here when
      // their field names match.
      MtixFieldSchemaTag fieldSchemaTag = (MtixFieldSchemaTag)oSchemaTag;
      if (!FieldName.Equals(fieldSchemaTag.FieldName))
      {
        return false;
      }
      return true;
    }


    protected internal override bool isSchemaTagOfInternal(XmlNode xmlNode)
    {
      XmlElement node = (XmlElement)xmlNode;
      // Takes the first descrip descendant, so the node is expected to contain one; its type
      // attribute must equal this field's name.
      XmlElement el = ((XmlElement)node.GetElementsByTagName("descrip")[0]);
      string type = el.GetAttribute("type");
      return this.FieldName.Equals(type);
    }

    //***Accessors***
    public virtual string FieldName
    {
      get
      {
        XmlElement keyElement = KeyElement;
        XmlElement subElem = MtixSchemaHelper.getNamedAttribute(keyElement, "type");
        // The field name is the first value listed under the key element's type attribute element.
        return MtixSchemaHelper.getElementValues(subElem)[0];
      }
    }

        protected internal override XmlElement OccurencesParentElement
        {
            get
            {
                XmlElement keyElement = KeyElement;
                return MtixSchemaHelper.getNamedAttribute(keyElement, "type");
            }
        }

    protected internal override XmlElement KeyElement
    {
      get
      {
        return MtixSchemaHelper.getNamedChild(SchemaTagElement, "descrip");
      }
    }

    public virtual bool XrefEnabled
    {
      get
      {
        // Xref support is on exactly when the descrip key element has an xref child.
        return MtixSchemaHelper.getNamedChild(KeyElement, "xref") != null;
      }
    }

    public override bool KeepHistory
    {
      get
      {
        //this one has a special case
        XmlElement keyElement = KeyElement;
        string historyAttr = keyElement.GetAttribute("history");
        // When the descrip has no history attribute, the parent's is used; if that is also empty,
        // history is kept.
        if (historyAttr.Length == 0)
        {
          XmlElement parent = (XmlElement)keyElement.ParentNode;
          if (parent != null)
          {
            historyAttr = parent.GetAttribute("history");
          }
        }
        return (historyAttr.Equals("") || MtixSchemaHelper.isTrueValue(historyAttr));
      }
    }



  }
}
