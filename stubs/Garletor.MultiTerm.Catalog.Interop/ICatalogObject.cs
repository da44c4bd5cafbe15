// Stand-in for the terminology engine's catalog interop (a native host that isn't here): ICatalogObject, one object of
// the catalog (a layout, filter, input model, import or export definition); only the members its callers use.
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Catalog.Interop
{
    public interface ICatalogObject
    {
        int ID { get; }

        string Name { get; }

        string Description { get; }

        et_ObjectType Type { get; }

        /// <summary>The object's definition as XML.</summary>
        string XMLDescription { get; set; }

        mtObjectUsability Usability { get; }

        /// <summary>The name of the user or role that owns the object.</summary>
        string OwnerName { get; }

        EnumOwnerType OwnerType { get; }

        /// <summary>Above 0 for an object the system owns.</summary>
        int IsSystemObject { get; }
    }
}
