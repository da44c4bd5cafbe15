/*
 * Builds context info as the base class does. Only file contexts get a fixed display code, their
 * own name as display name, and a format-specific description.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders
{
    public class MXliffContextBuilder : ContextInfoBuilder
    {
        public MXliffContextBuilder(IPropertiesFactory propertiesFactory)
            : base(propertiesFactory)
        {
        }

        internal override IContextInfo Build(string contextName, string contextType = null)
        {
            var contextInfo = base.Build(contextName, contextType);

            // The type is compared ignoring case, so "file" and "FILE" match too. A null result or
            // a null type returns the base values unchanged.
            if (contextInfo != null && contextType != null && contextType.Equals("File", StringComparison.OrdinalIgnoreCase))
            {
                contextInfo.DisplayCode = "FL";
                contextInfo.DisplayName = contextName;
                contextInfo.Description = StringResources.MXliffFileContextDescription;
            }

            return contextInfo;
        }
    }
}
