/*
 * Eight custom attribute value kinds, fixed at 0 to 7, each marked EnumMember for data contract
 * serialization.
 */
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings
{
    public enum CustomAttributeTypeEnum
    {
        [EnumMember]
        Int = 0,

        [EnumMember]
        String = 1,

        [EnumMember]
        Bool = 2,

        [EnumMember]
        Date = 3,

        [EnumMember]
        Attachment = 4,

        [EnumMember]
        Html = 5,

        [EnumMember]
        Url = 6,

        [EnumMember]
        List = 7
    }
}
