using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Post-tweaker that turns the "[[-##-GARLETOR_XML_ENTITY:name-##-]]" markers back into the
    /// five predefined entity references.
    /// </summary>
    public class XmlFilePostTweaker : RegExFilePostTweaker
    {
      public XmlFilePostTweaker()
      {
        // we're dealing with XML; "&" should have been checked way before, 
        // when encoding the original entities...
        List<Pair<string, string>> rel = new List<Pair<string, string>>();
        // "[" and "]" are regex metacharacters and must stay escaped in every pattern.
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:amp-##-\]\]", "&amp;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:apos-##-\]\]", "&apos;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:quot-##-\]\]", "&quot;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:gt-##-\]\]", "&gt;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:lt-##-\]\]", "&lt;"));

        this.ReplaceInfo = rel;
      }
    }
}
