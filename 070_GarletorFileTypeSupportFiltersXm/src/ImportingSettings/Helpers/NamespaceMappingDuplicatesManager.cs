/*
 * Merges the namespace mappings of one generated settings result into a shared list of existing
 * mappings while keeping prefixes unambiguous. When a prefix already belongs to a different URI,
 * the namespace gets a fresh prefix from the generator. When its URI already has another prefix,
 * that prefix is reused. In both cases the parser rule selectors are rewritten to the new prefix,
 * and a per-call list of rewritten rules keeps any rule from being rewritten twice. Results whose
 * first translate rule uses local-name() are left untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers
{
	/// <summary>
	/// This class makes sure namespace mappings do not have duplicate prefixes
	/// </summary>
	internal class NamespaceMappingDuplicatesManager
	{
		private readonly NamespacePrefixGenerator _nsPrefixGenerator;
		private readonly XPathRuleBuilder _xPathRuleBuilder;
		/// <summary>
		/// Rules whose selector was rewritten during the current AppendNamespaceMappings call;
		/// cleared at the start of each call.
		/// </summary>
		private readonly List<XmlParserRule> _updatedRules = new List<XmlParserRule>();

		public NamespaceMappingDuplicatesManager( NamespacePrefixGenerator nsPrefixGenerator )
		{
			_nsPrefixGenerator = nsPrefixGenerator;
			_xPathRuleBuilder = new XPathRuleBuilder();
		}

		public void AppendNamespaceMappings( GeneratedSettings settings, List<XmlNamespace> existingNamespaceMappings )
		{
			if ( GeneratedRulesAreOfTypeElement( settings ) )
			{
				return;
			}
			_updatedRules.Clear();
			var namespaceMappings = settings.NamespaceMappings.Namespaces;
			var parserRules = settings.XmlParserRulesSettings;
			// Example: the existing list holds p0=urn:a. A mapping p0=urn:b gets a generated
			// prefix, such as p1, and is then added. A mapping x=urn:a rewrites x: selectors to
			// p0: and is not added. A mapping p0=urn:a is skipped as a duplicate.
			foreach ( var xmlNamespace in namespaceMappings )
			{
				if ( PrefixIsMappedToAnotherNamespace( existingNamespaceMappings, xmlNamespace ) )
				{
					GenerateNewPrefixForNamespace( xmlNamespace, parserRules );
				}
				else if ( NamespaceIsMappedToAnotherPrefix( existingNamespaceMappings, xmlNamespace ) )
				{
					ReuseExistingPrefixForNamespace( xmlNamespace, parserRules, existingNamespaceMappings );
					// The mapping itself keeps its old prefix and is not added, since the existing
					// mapping already covers the URI.
					continue;
				}
				else if ( MappingWithSamePrefixAndUriExists( xmlNamespace, existingNamespaceMappings ) )
				{
					continue;
				}
				existingNamespaceMappings.Add( xmlNamespace );
			}
		}

		private bool GeneratedRulesAreOfTypeElement( GeneratedSettings settings )
		{
			var translateRules = settings.XmlParserRulesSettings.TranslateRules;
			if ( !translateRules.Any() )
			{
				return false;
			}
			// Only the first translate rule is inspected.
			return translateRules.First()
				.XPathSelector.Contains( "local-name()" );
		}

		private bool MappingWithSamePrefixAndUriExists( XmlNamespace xmlNamespace, List<XmlNamespace> existingNamespaceMappings )
		{
			return existingNamespaceMappings.Any( ns => ns.Uri == xmlNamespace.Uri
				&& ns.Prefix == xmlNamespace.Prefix );
		}

		private void ReuseExistingPrefixForNamespace(
			XmlNamespace xmlNamespace,
			XmlParserSettings parserRules,
			List<XmlNamespace> existingNamespaceMappings )
		{
			var existingPrefix = existingNamespaceMappings
				.First( ns => ns.Uri == xmlNamespace.Uri ).Prefix;
			string oldPrefix = xmlNamespace.Prefix;
			UpdatePrefixOnCreatedRules( oldPrefix, existingPrefix, parserRules );
		}

		private void GenerateNewPrefixForNamespace( XmlNamespace xmlNamespace, XmlParserSettings parserRules )
		{
			var newPrefix = _nsPrefixGenerator.GetNextPrefix();
			var oldPrefix = xmlNamespace.Prefix;
			xmlNamespace.Prefix = newPrefix;
			UpdatePrefixOnCreatedRules( oldPrefix, newPrefix, parserRules );
		}

		private bool NamespaceIsMappedToAnotherPrefix( List<XmlNamespace> existingNamespaceMappings, XmlNamespace xmlNamespace )
		{
			return existingNamespaceMappings.Any( ns => ns.Uri == xmlNamespace.Uri && ns.Prefix != xmlNamespace.Prefix );
		}

		private static bool PrefixIsMappedToAnotherNamespace( List<XmlNamespace> existingNamespaceMappings, XmlNamespace xmlNamespace )
		{
			return existingNamespaceMappings.Any( ns => ns.Prefix == xmlNamespace.Prefix && ns.Uri != xmlNamespace.Uri );
		}

		private void UpdatePrefixOnCreatedRules( string oldPrefix, string newPrefix,
			XmlParserSettings parserRules )
		{
			foreach ( var translateRule in parserRules.TranslateRules )
			{
				UpdatePrefixOnRule( oldPrefix, newPrefix, translateRule );
			}
			foreach ( var withinTextRule in parserRules.WithinTextRules )
			{
				UpdatePrefixOnRule( oldPrefix, newPrefix, withinTextRule );
			}
		}

		private void UpdatePrefixOnRule( string oldPrefix, string newPrefix, XmlParserRule parserRule )
		{
			// A reference check stops a rule already moved to a new prefix in this call from being
			// matched again by a later rename; for example, after a renamed to p0, a later p0 to
			// p1 rename leaves it alone.
			if ( _updatedRules.Any( r => ReferenceEquals( r, parserRule ) ) )
			{
				return;
			}
			// Treats the selector as //name, the form XPathRuleBuilder produces; the rebuilt
			// selector uses the same form.
			var elementName = GetElementName( parserRule.XPathSelector );
			if ( OldPrefixIsUsed( elementName, oldPrefix ) )
			{
				var updatedElementName = UpdatePrefix( elementName, newPrefix );
				parserRule.XPathSelector = _xPathRuleBuilder.BuildXPathSelector( updatedElementName );
				_updatedRules.Add( parserRule );
			}
		}

		private bool OldPrefixIsUsed( string elementNameWithPrefix, string oldPrefix )
		{
			// A name with no colon has no prefix and never matches; for "p:item" the first part
			// "p" is compared.
			var fullElementName = elementNameWithPrefix.Split( ':' );
			if ( fullElementName.Length < 2 )
			{
				return false;
			}
			// first part is namespace prefix
			return fullElementName[0] == oldPrefix;
		}

		/// <summary>
		/// Drops the first two characters without checking what they are.
		/// </summary>
		private string GetElementName( string xPathSelector )
		{
			// remove '//'
			return xPathSelector.Substring( 2, xPathSelector.Length - 2 );
		}

		private string UpdatePrefix( string elementNameWithPrefix, string newPrefix )
		{
			// assuming that elementNameWithPrefix is prefix:element 
			var elementName = RemoveNamespacePrefix( elementNameWithPrefix );
			return newPrefix + ":" + elementName;
		}

		private string RemoveNamespacePrefix( string elementName )
		{
			var namespaceAndElementName = elementName.Split( ':' );
			// Without a colon the whole name is returned unchanged.
			if ( namespaceAndElementName.Length < 2 )
			{
				return elementName;
			}
			return namespaceAndElementName[1];
		}
	}
}
