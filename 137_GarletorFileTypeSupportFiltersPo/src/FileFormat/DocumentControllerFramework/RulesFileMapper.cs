/*
 * Lazily loads Rules.xml into a static two-level table keyed by rule category string, then file
 * type, holding Rule objects with XSLT file names. GetRule looks up both levels and returns null
 * when either key is missing. The table is built once, on the first GetRulesMap call, where each
 * category's string value serves as the XPath selecting its rule nodes.
 */
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	internal class RulesFileMapper
	{
		public RulesFileMapper() {}

		#region Private Members
		static private Hashtable _RulesMap;

		#endregion

		#region Public Methods
		static public Hashtable GetRulesMap()
		{
			// Built only on the first call; later calls return the same table, so Rules.xml is
			// read once.
			if(_RulesMap == null)
			{
				_RulesMap = new Hashtable();
				Load(_RulesMap);
			}
						
			return _RulesMap;			
		}
		/// <summary>
		/// for supporting this schemetype we need rule.
		/// This gives rule information
		/// </summary> 
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <returns>xslt file location if found else null</returns>
		static public string GetRule(string name, RuleFileType type)
		{
			Hashtable ruleList = GetRulesMap();
			string key = EnumUtils.StringValueOf(type);

			// A category whose XPath matched no nodes was never added, so its lookups end here.
			if(!ruleList.ContainsKey(key))
			{
				return null;
			}

			Hashtable currentRules = (Hashtable)ruleList[key];

			if(!currentRules.ContainsKey(name))
			{	
				return null;
			}

			Rule rule = (Rule)currentRules[name];

			return rule.XslFile;
		}
		#endregion	


		#region Private Methods

		static private void Load(IDictionary rules)
		{
			XMLParser parser = GetRulesParser();

			IterateRules(rules, RuleFileType.EXTRACTOR, parser);
			IterateRules(rules, RuleFileType.GENERATOR, parser);
			IterateRules(rules, RuleFileType.GENERATOR_BUILDER, parser);
			IterateRules(rules, RuleFileType.UNZIP, parser);
		}

		static private void IterateRules(IDictionary rules, System.Enum ruleFileType,
			                                XMLParser parser)
		{
			Hashtable currentRules = GetRulesTypes(EnumUtils.StringValueOf(ruleFileType), parser);
				
			if(currentRules == null)
			{
				return;
			}
			rules.Add(EnumUtils.StringValueOf(ruleFileType), currentRules);	
		}

		static private Rule AddRules(XPathNavigator filemap)
		{
			// GetAttribute yields an empty string for a missing attribute, so such a node keys or
			// maps to an empty string.
			string fileType = filemap.GetAttribute("type", "");
			string xsltFile = filemap.GetAttribute("xslt", "");

			Rule fileMap = new Rule(fileType,xsltFile);

			return fileMap;
		}

		static private XMLParser GetRulesParser()
		{
			XMLParser x = new XMLParser();
			x.Parse("Rules.xml", true);
			return x;
		}

		static private Hashtable GetRulesTypes(string ruleType, XMLParser parser)
		{
			// Works on a clone so the shared parser's own navigator is left where it is across the
			// four category selections.
			XPathNavigator xp = parser.Navigator.Clone();

			XPathNodeIterator nodeIterator = 
					xp.Select(ruleType, parser.NsManager);

			if(nodeIterator.Count == 0)
			{
				return null;
			}

			Hashtable rules = new Hashtable();
			
			foreach (XPathNavigator filemap in nodeIterator)
			{
				Rule fileMap = AddRules(filemap);
				// Hashtable.Add throws if two nodes in one category share a type attribute.
				rules.Add(fileMap.FileType, fileMap);
			}
				
			return rules;
		}
		#endregion
	}
}
