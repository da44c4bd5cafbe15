using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// What the parser and the writers of the regular expression file type share: the keys of the metadata the parser
    /// leaves for the writers, and how a placeholder tag is written back.
    /// </summary>
    public static class RegExHelper
    {
        /// <summary>
        /// The line break the file uses ("\r\n", "\n" or "\r"), kept in the file conversion properties.
        /// </summary>
        public const string LineBreakTypeMetadataKey = "LineBreakType";

        /// <summary>
        /// "True" when the original file started with a UTF-8 byte-order mark, kept in the file conversion properties.
        /// </summary>
        public const string HasUtf8BomMetadataKey = "HasUtf8Bom";

        /// <summary>
        /// Marks a placeholder tag that stands for a line break in a paragraph.
        /// </summary>
        public const string LineBreakTagMetadataKey = "RegExLineBreak";

        /// <summary>
        /// The placeholder tag a line break in a paragraph becomes.
        /// </summary>
        public static IPlaceholderTagProperties CreateLineBreakPlaceholder(IPropertiesFactory factory, string lineBreak)
        {
            var properties = factory.CreatePlaceholderTagProperties(lineBreak);
            properties.DisplayText = "\u21B5";
            properties.TextEquivalent = " ";
            properties.IsWordStop = true;
            properties.SetMetaData(LineBreakTagMetadataKey, bool.TrueString);
            return properties;
        }

        /// <summary>
        /// The text a placeholder tag is written as: a line break placeholder becomes <paramref name="lineBreakType"/>,
        /// the line break of the file, any other placeholder the text it was made of.
        /// </summary>
        public static string ProcessInlinePlaceholderTagForWriting(IPlaceholderTagProperties tagInfo, string lineBreakType)
        {
            return tagInfo.MetaDataContainsKey(LineBreakTagMetadataKey) ? lineBreakType : tagInfo.TagContent;
        }
    }
}
