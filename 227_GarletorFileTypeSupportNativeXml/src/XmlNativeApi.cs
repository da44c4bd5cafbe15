/*
 * Provides a pair of regex tweakers for XML entity handling. The pre-tweaker turns entity
 * references into "[[SDLENTITYREF[...]]]" placeholders, and its list is rebuilt whenever its
 * entity settings are assigned. The post-tweaker's list is fixed at construction and maps marker
 * text back to the five predefined entity references. Each tweaker only fills ReplaceInfo, a list
 * of pattern and replacement pairs handed to its base class.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

using Garletor.FileTypeSupport.Framework;
using Garletor.Core.Globalization;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using href.Utils;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlFilePreTweaker : RegExFilePreTweaker
    {
      private DefaultXmlEntitySettings _DefaultXmlEntitySettings;

      public XmlFilePreTweaker()
      {
      }

      /// <summary>
      /// Assigning this property is what fills ReplaceInfo. The setter stores the settings before
      /// calling SetReplaceInfo, because that method reads them.
      /// </summary>
      private DefaultXmlEntitySettings DefaultXmlEntitySettings
      {
        set
        {
          _DefaultXmlEntitySettings = value;
          SetReplaceInfo();
        }
        get
        {
          return _DefaultXmlEntitySettings;
        }
      }

      protected void SetReplaceInfo()
      {
        // The numeric pair goes into the list first. The lazy \S+? stops at the first semicolon,
        // so "&#0160;" becomes "[[SDLENTITYREF[#0160]]]".
        List<Pair<string, string>> rel = new List<Pair<string, string>>();

        // placeholderize numeric entity references if requested
        if (_DefaultXmlEntitySettings.NumericEntitiesToPlaceholders)
        {
          // "$2" preserves all digits in entities starting with a "0"
          rel.Add(new Pair<string, string>("(&#)(\\S+?)(;)", "[[SDLENTITYREF[#$2]]]"));
        }

        // When this lookup yields null, the list holds only the numeric pair, if that was
        // requested.
        EntitySet es = _DefaultXmlEntitySettings.EntitySettings.EntitySets["DefaultXMLEntitySet"];
        if (es != null)
        {
          foreach (EntityMapping m in es.Mappings)
          {
            // Mappings marked Active add nothing. An inactive mapping adds a pair only if its name
            // is lt, gt, quot, apos or amp; any other name falls through the switch.
            if (m.Active)
              continue; // to next mapping 

            switch (m.Name)
            {
              case "lt":
                rel.Add(new Pair<string, string>("&lt;", "[[SDLENTITYREF[lt]]]"));
                break;

              case "gt":
                rel.Add(new Pair<string, string>("&gt;", "[[SDLENTITYREF[gt]]]"));
                break;

              case "quot":
                rel.Add(new Pair<string, string>("&quot;", "[[SDLENTITYREF[quot]]]"));
                break;

              case "apos":
                rel.Add(new Pair<string, string>("&apos;", "[[SDLENTITYREF[apos]]]"));
                break;

              case "amp":
                rel.Add(new Pair<string, string>("&amp;", "[[SDLENTITYREF[amp]]]"));
                break;
            }
          }
        }

        // The new list replaces any earlier one, so reassigning the settings does not accumulate
        // pairs.
        this.ReplaceInfo = rel;

      }


    }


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
        // The square brackets are escaped because these patterns are regular expressions, while
        // the replacements are plain entity text.
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:amp-##-\]\]", "&amp;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:apos-##-\]\]", "&apos;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:quot-##-\]\]", "&quot;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:gt-##-\]\]", "&gt;"));
        rel.Add(new Pair<string, string>(@"\[\[-##-GARLETOR_XML_ENTITY:lt-##-\]\]", "&lt;"));

        this.ReplaceInfo = rel;
      }
    }
}
