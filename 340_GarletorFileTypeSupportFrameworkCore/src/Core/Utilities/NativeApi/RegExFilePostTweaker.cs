using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    /// <summary>
    /// A post-tweaker that replaces regular expression matches in the file after it is written: each pair of
    /// <see cref="ReplaceInfo"/> is a pattern and its replacement, applied in order.
    /// </summary>
    public class RegExFilePostTweaker : AbstractFilePostTweaker
    {
        protected List<Pair<string, string>> ReplaceInfo { get; set; } = new List<Pair<string, string>>();

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            if (ReplaceInfo == null || ReplaceInfo.Count == 0)
            {
                return;
            }
            var encoding = outputFileProperties.Encoding?.Encoding ?? Encoding.UTF8;
            string content;
            using (var reader = new StreamReader(outputFileProperties.OutputFilePath, encoding, true))
            {
                content = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            foreach (var replace in ReplaceInfo)
            {
                content = Regex.Replace(content, replace.First, replace.Second);
            }
            File.WriteAllText(outputFileProperties.OutputFilePath, content, encoding);
        }
    }
}
