/*
 * Three edge kinds, Angle, Split and Unknown; Angle is the default zero value.
 */
namespace Garletor.FileTypeSupport.Filters.Ttx.Entities
{
    public enum EdgeType
    {
        Angle,
        Split,
        Unknown
    }
}
