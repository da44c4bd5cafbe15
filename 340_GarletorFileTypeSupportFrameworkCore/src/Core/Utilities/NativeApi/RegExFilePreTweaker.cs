using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    /// <summary>
    /// A pre-tweaker that replaces regular expression matches in the file before it is parsed: each pair of
    /// <see cref="ReplaceInfo"/> is a pattern and its replacement, applied in order.
    /// </summary>
    public class RegExFilePreTweaker : AbstractFilePreTweaker
    {
        protected List<Pair<string, string>> ReplaceInfo { get; set; } = new List<Pair<string, string>>();

        protected override void Tweak(IPersistentFileConversionProperties properties)
        {
            if (ReplaceInfo == null || ReplaceInfo.Count == 0)
            {
                return;
            }
            var encoding = properties.OriginalEncoding?.Encoding ?? Encoding.UTF8;
            var source = File.Exists(properties.InputFilePath) ? properties.InputFilePath : properties.OriginalFilePath;
            string content;
            using (var reader = new StreamReader(source, encoding, true))
            {
                content = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            foreach (var replace in ReplaceInfo)
            {
                content = Regex.Replace(content, replace.First, replace.Second);
            }
            File.WriteAllText(properties.InputFilePath, content, encoding);
        }
    }
}
