/*
 * Exception type for the unit metadata namespace that carries only a message.
 */
namespace Garletor.Core.Globalization.UnitMetadata
{
    public class UnitMetadataRegistryException : System.Exception
    {
        public UnitMetadataRegistryException(string msg)
            : base(msg)
        {
        }
    }
}
