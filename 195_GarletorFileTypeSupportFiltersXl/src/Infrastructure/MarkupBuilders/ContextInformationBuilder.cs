/*
 * Fills the context properties of the current paragraph unit and builds a context info that
 * carries a length limit. Contexts passed in are appended to the ones already present, while the
 * structure info is replaced.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
	internal class ContextInformationBuilder : BaseBuilder
	{
		private readonly IDocumentItemFactory _documentItemFactory;
		private readonly IPropertiesFactory _propertiesFactory;

		public ContextInformationBuilder(IDocumentItemFactory documentItemFactory, IPropertiesFactory propertiesFactory, ContainersContext context, PropertiesContext propertiesContext) : base(context, propertiesContext)
		{
			_documentItemFactory = documentItemFactory;
			_propertiesFactory = propertiesFactory;
		}

		/// <summary>
		/// The structure info reference is overwritten, but each context info is appended, so
		/// calling this twice with the same properties adds the same context infos twice.
		/// </summary>
		internal virtual void AssignContext(IContextProperties context)
		{
			ContainersContext.CurrentParagraphUnit.Properties.Contexts.StructureInfo = context.StructureInfo;
			foreach (var contextInfo in context.Contexts)
			{
				ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
			}
		}

		/// <summary>
		/// Assigns freshly created context properties, so the unit's structure info becomes
		/// whatever the factory supplies.
		/// </summary>
		internal void InitializeContext()
		{
			var context = _propertiesFactory.CreateContextProperties();
			AssignContext(context);
		}

		/// <summary>
		/// Copies display name, code, color and description from the standard x-tm-length-info
		/// entry and marks the info for matching. Lengths are counted in characters, and max or min
		/// is recorded only when given: passing only max "50" yields just length_type and
		/// length_max_value metadata.
		/// </summary>
		internal IContextInfo CreateLengthInformationContextInfo(string max, string min)
		{
			var contextInfo = _documentItemFactory.PropertiesFactory.CreateContextInfo("x-tm-length-info");
			var lengthInfo = StandardContextTypes.StandardContextData["x-tm-length-info"];
			contextInfo.DisplayName = lengthInfo.Name;
			contextInfo.DisplayCode = lengthInfo.Code;
			contextInfo.DisplayColor = lengthInfo.Color;
			contextInfo.Description = lengthInfo.Description;
			contextInfo.Purpose = ContextPurpose.Match;
			contextInfo.SetMetaData("length_type", "chars");
			if (!string.IsNullOrEmpty(max))
			{
				contextInfo.SetMetaData("length_max_value", max);
			}
			if (!string.IsNullOrEmpty(min))
			{
				contextInfo.SetMetaData("length_min_value", min);
			}
			return contextInfo;
		}
	}
}
