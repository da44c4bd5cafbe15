/*
 * Lets a field hold three kinds of links: Xref, Href and Clink. Every add, get, modify and remove
 * method first calls verifyXrefSupport. That call throws NoXrefSupportException unless the field's
 * schema tag enables cross references. The method then casts PersistanceTag to the tag class for
 * that link kind and hands the work to it. Indexes are passed through unchanged, so their range
 * rules belong to the tag classes. The one PersistanceTag must be of the type each used link kind
 * casts to, or the cast throws InvalidCastException.
 */
using Garletor.MultiTerm.Client.TermEditing.mtix.persistance;
namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
    using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
    using FieldSchemaTag = Garletor.MultiTerm.Client.TermEditing.mtix.schema.FieldSchemaTag;

    /// <summary>
    /// GARLETOR MultiDictionary Server ref container field type definition.
    /// All field types that implement ref containers will extend this field type. 
    /// These are fields that can contain cross references, which in turn are based on this field type.
    /// </summary>
    public class RefContainer : Field
    {
        public RefContainer(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        public RefContainer(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }

        public virtual void addXref(Xref xref)
        {
            // The support check runs before the cast. A field without xref support therefore
            // reports NoXrefSupportException rather than a cast failure.
            verifyXrefSupport();
            // Throws InvalidCastException when the tag is not an XrefPersistanceTag.
            XrefPersistanceTag xrefTag = (XrefPersistanceTag)PersistanceTag;

            xrefTag.addXref(xref);
        }

        public virtual void addHref(Href href)
        {
            verifyXrefSupport();
            // Needs an HrefPersistanceTag; any other tag type fails this cast.
            HrefPersistanceTag hrefTag = (HrefPersistanceTag)PersistanceTag;

            hrefTag.addHref(href);
        }

        public virtual void addClink(Clink clink)
        {
            verifyXrefSupport();
            // Needs a ClinkPersistanceTag; any other tag type fails this cast.
            ClinkPersistanceTag clinkTag = (ClinkPersistanceTag)PersistanceTag;

            clinkTag.addClink(clink);
        }

        public virtual Xref getXref(int index)
        {
            verifyXrefSupport();
            XrefPersistanceTag xrefTag = (XrefPersistanceTag)PersistanceTag;

            // No bounds check is done here; an out-of-range index is handled by the tag class.
            return xrefTag.getXref(index);
        }

        public virtual Href getHref(int index)
        {
            verifyXrefSupport();
            HrefPersistanceTag hrefTag = (HrefPersistanceTag)PersistanceTag;

            return hrefTag.getHref(index);
        }

        public virtual Clink getClink(int index)
        {
            verifyXrefSupport();
            ClinkPersistanceTag clinkTag = (ClinkPersistanceTag)PersistanceTag;

            return clinkTag.getClink(index);
        }

        public virtual void modifyXref(int index, Xref xref)
        {
            verifyXrefSupport();
            XrefPersistanceTag xrefTag = (XrefPersistanceTag)PersistanceTag;
            // The entry at the given index is replaced through the tag, not through a copy held by
            // this field.
            xrefTag.modifyXref(index, xref);
        }

        public virtual void modifyHref(int index, Href href)
        {
            verifyXrefSupport();
            HrefPersistanceTag hrefTag = (HrefPersistanceTag)PersistanceTag;

            hrefTag.modifyHref(index, href);
        }

        public virtual void modifyClink(int index, Clink clink)
        {
            verifyXrefSupport();
            ClinkPersistanceTag clinkTag = (ClinkPersistanceTag)PersistanceTag;

            clinkTag.modifyClink(index, clink);
        }

        public virtual void removeXref(int index)
        {
            verifyXrefSupport();
            XrefPersistanceTag xrefTag = (XrefPersistanceTag)PersistanceTag;
            // Removal is delegated as is; whether later indexes shift is up to the tag class.
            xrefTag.removeXref(index);
        }

        public virtual void removeHref(int index)
        {
            verifyXrefSupport();
            HrefPersistanceTag hrefTag = (HrefPersistanceTag)PersistanceTag;
            hrefTag.removeHref(index);
        }

        public virtual void removeClink(int index)
        {
            verifyXrefSupport();
            ClinkPersistanceTag clinkTag = (ClinkPersistanceTag)PersistanceTag;

            clinkTag.removeClink(index);
        }

        /// <summary>
        /// If you try to access the cross references illegally (i.e. on a field type that doesn't support it), a 
        /// NoXrefSupportException will be thrown.
        /// </summary>
        private void verifyXrefSupport()
        {
            // Reads the schema tag on each call, so a change to XrefEnabled takes effect on the
            // next call. Requires a FieldSchemaTag, or the cast throws.
            FieldSchemaTag schemaTag = (FieldSchemaTag)SchemaTag;
            // When XrefEnabled is false, all twelve link methods in this class throw before
            // touching the persistance tag.
            if (!schemaTag.XrefEnabled)
            {
                throw new NoXrefSupportException();
            }
        }
    }
}
