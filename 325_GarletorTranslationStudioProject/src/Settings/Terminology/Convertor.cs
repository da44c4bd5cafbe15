/*
 * Converts termbase field lists to and from the checkable tree of field nodes that the settings
 * page shows. A tree is built either from a termbase definition's descriptive fields, with
 * everything unchecked, or from fields saved in project settings, which keep their selection. Each
 * provider node holds its general fields, then a source node and a target node, and each of those
 * holds language-level fields and a term node. StoreTermbaseProviders flattens such a tree into a
 * list tagged by level, and ReadTermbaseProvider reads those tags back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels;
using Field = Garletor.ProjectApi.Implementation.Xml.Field;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology
{
	internal static class Convertor
	{
		#region Termbase definition -> GUI

		internal static void AddTermbaseProvider(string providerName, IEnumerable<DescriptiveField> fields, FieldModel root)
		{
			var provider = AddProviderNode(providerName, root);
			// The provider node is added even when the definition has no fields, so the termbase
			// still appears in the tree.
			if (fields == null || !fields.Any())
			{
				return;
			}
			// Where is lazy, so each filtered sequence is enumerated again for every node it
			// fills; the source and target nodes get the same language and term fields.
			var allFields = fields.Where(f => f.Level == FieldLevel.General);
			var entryFields = fields.Where(f => f.Level == FieldLevel.Language);
			var termFields = fields.Where(f => f.Level == FieldLevel.Term);

			AddFieldsToNode(allFields, provider);

			var sourceNode = new SourceNodeModel(StringResources.Source, provider);
			AddFieldsToNode(entryFields, sourceNode);
			AddTermsToLanguage(termFields, sourceNode);

			var targetNode = new TargetNodeModel(StringResources.Target, provider);
			AddFieldsToNode(entryFields, targetNode);
			AddTermsToLanguage(termFields, targetNode);
		}

		private static ProviderNodeModel AddProviderNode(string providerName, FieldModel root)
		{
			return new ProviderNodeModel(providerName, providerName, root);
		}

		private static void AddTermsToLanguage(IEnumerable<DescriptiveField> termFields, LabeledNodeModel languageNode)
		{
			var termNode = new TermNodeModel(StringResources.Term, languageNode);
			AddFieldsToNode(termFields, termNode);
		}

		private static void AddFieldsToNode(IEnumerable<DescriptiveField> fields, FieldModel parent)
		{
			foreach (var field in fields)
			{
				// The node gets its parent at construction and starts unchecked; the local is not
				// used afterwards.
				var config = new FieldNodeModel(field.Label, parent, false);
			}
		}
		#endregion

		#region GUI -> XML

		/// <summary>
		/// Level tags encode the node's position in the tree: general becomes General, source
		/// language becomes Language, source term becomes Term, target language becomes
		/// Unspecified, and target term becomes Entry. ReadTermbaseProvider decodes the same tags,
		/// so both methods must change together. For example, a checked "Note" under Target/Term is
		/// stored as Name "Note", IsSelected true, Level Entry.
		/// </summary>
		internal static List<Field> StoreTermbaseProviders(FieldModel updatedFields)
		{
			var result = new List<Field>();
			if (updatedFields?.Fields is null ||
				updatedFields.Fields.Any() is false)
			{
				return result;
			}
			// The type test keeps only direct field children, which leaves out the source and
			// target nodes.
			var allFields = updatedFields.Fields.Where(f => f is FieldNodeModel);
			AddFieldsToProvider(result, SelectedFieldLevel.General, allFields);

			// Single throws unless the provider has exactly one source node and one target node,
			// and each of those has exactly one term node.
			var providerNode = updatedFields.Fields.Single(f => f is SourceNodeModel);
			var entryFields = providerNode.Fields.Where(f => f is FieldNodeModel);
			AddFieldsToProvider(result, SelectedFieldLevel.Language, entryFields);
			var terms = providerNode.Fields.Single(f => f is TermNodeModel);
			AddFieldsToProvider(result, SelectedFieldLevel.Term, terms.Fields);

			providerNode = updatedFields.Fields.Single(f => f is TargetNodeModel);
			entryFields = providerNode.Fields.Where(f => f is FieldNodeModel);
			AddFieldsToProvider(result, SelectedFieldLevel.Unspecified, entryFields);
			terms = providerNode.Fields.Single(f => f is TermNodeModel);
			AddFieldsToProvider(result, SelectedFieldLevel.Entry, terms.Fields);

			return result;
		}

		private static void AddFieldsToProvider(List<Field> result, SelectedFieldLevel level, IEnumerable<FieldModel> entryFields)
		{
			var xmlEntries = ConvertForLevel(level, entryFields);
			if (xmlEntries.Any())
			{
				result.AddRange(xmlEntries);
			}
		}

		private static IEnumerable<Field> ConvertForLevel(SelectedFieldLevel level, IEnumerable<FieldModel> entryFields)
		{
			foreach (var field in entryFields)
			{
				// Conversion is deferred until the caller enumerates, so any exception from
				// Convert surfaces inside AddFieldsToProvider.
				yield return Convert(level, field);
			}
		}

		/// <summary>
		/// IsChecked must hold a value; if it is null, .Value throws InvalidOperationException.
		/// </summary>
		private static Field Convert(SelectedFieldLevel level, FieldModel field)
		{
			return new Field
			{
				Name = field.DisplayLabel,
				IsSelected = field.IsChecked.Value,
				Level = level
			};
		}

		#endregion

		#region XML -> GUI

		/// <summary>
		/// Rebuilds the same shape as AddTermbaseProvider, but the target fields come from their
		/// own level tags and every node keeps its stored selection.
		/// </summary>
		internal static void ReadTermbaseProvider(string name, List<Field> xmlFields, FieldModel root)
		{
			var allFields = xmlFields.Where(f => f.Level == SelectedFieldLevel.General);
			var entryFields = xmlFields.Where(f => f.Level == SelectedFieldLevel.Language);
			var termFields = xmlFields.Where(f => f.Level == SelectedFieldLevel.Term);
			var entryTargetFields = xmlFields.Where(f => f.Level == SelectedFieldLevel.Unspecified);
			var termTargetFields = xmlFields.Where(f => f.Level == SelectedFieldLevel.Entry);
			var provider = new ProviderNodeModel(name, name, root);
			AddFieldsToNode(allFields, provider);

			var sourceNode = new SourceNodeModel(StringResources.Source, provider);
			AddFieldsToNode(entryFields, sourceNode);
			AddTermsToLanguage(termFields, sourceNode);

			var targetNode = new TargetNodeModel(StringResources.Target, provider);
			AddFieldsToNode(entryTargetFields, targetNode);
			AddTermsToLanguage(termTargetFields, targetNode);
		}

		private static void AddTermsToLanguage(IEnumerable<Field> termFields, LabeledNodeModel languageNode)
		{
			var termNode = new TermNodeModel(StringResources.Term, languageNode);
			AddFieldsToNode(termFields, termNode);
		}

		private static void AddFieldsToNode(IEnumerable<Field> fields, FieldModel parent)
		{
			foreach (var field in fields)
			{
				// The node gets its parent at construction, and its checked state comes from the
				// saved IsSelected.
				var config = new FieldNodeModel(field.Name, parent, field.IsSelected);
			}
		}
		#endregion
	}
}
