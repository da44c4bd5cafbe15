// Stand-in for the terminology engine's catalog interop (a native host that isn't here): ICatalogObjects, the catalog
// objects of one type; only the members its callers use.
namespace Garletor.MultiTerm.Catalog.Interop
{
    public interface ICatalogObjects
    {
        int Count { get; }

        ICatalogObject GetAt(int Index);

        ICatalogObject GetByName(string Name);

        /// <summary>Adds an object of the type for the owner (a user or role) and returns it.</summary>
        ICatalogObject AddObject(int OwnerID, EnumOwnerType OwnerType, string Name, et_ObjectType Type, string Description, int Flags);

        void Remove(int ID);
    }
}
