/*
 * Supplies a fixed set of five tag display modes, each pairing an identifier and a label with an
 * icon. The image paths are WPF pack-style component URIs into the Resource folder of the
 * OpenAI.Provider assembly.
 */
using System.Collections.Generic;
using OpenAI.Provider.Model;

namespace OpenAI.Provider.Providers
{
    public class VisualTagTypesProvider
    {
        public List<VisualTagType> VisualTagTypes { get; }
        public VisualTagTypesProvider()
        {
            // Each Id is a distinct fixed string. The list is created once per instance, and
            // holders of the reference can still change its contents, since only the property
            // setter is absent.
            VisualTagTypes = new List<VisualTagType>
            {
                new VisualTagType
                {
                    Id = "tagId",
                    Name = "Tag Id",
                    ImagePath = "/OpenAI.Provider;component/Resource/ShowTagId.ico"
                },
                new VisualTagType
                {
                    Id = "hideTag",
                    Name = "Hide Tag",
                    ImagePath = "/OpenAI.Provider;component/Resource/HideTag.ico"
                },
                new VisualTagType
                {
                    Id = "noTagText",
                    Name = "No Tag Text",
                    ImagePath = "/OpenAI.Provider;component/Resource/ShowMinimalTag.ico"
                },
                new VisualTagType
                {
                    Id = "partialTagText",
                    Name = "Partial Tag Text",
                    ImagePath = "/OpenAI.Provider;component/Resource/ShowNormalTag.ico"
                },
                new VisualTagType
                {
                    Id = "fullTagText",
                    Name = "Full Tag Text",
                    ImagePath = "/OpenAI.Provider;component/Resource/ShowFullTag.ico"
                },
            };
        }
    }
}
