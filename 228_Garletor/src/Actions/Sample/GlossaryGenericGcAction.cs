/*
 * Base for actions that need the Glossary Converter; if the converter's path isn't found they stay
 * disabled and the tooltip says why.
 */
using System;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.Actions.Sample
{
    public class GlossaryGenericGcAction : GlossaryGenericAction
    {
        public override void Initialize()
        {
            // Must be set before base.Initialize, which reads it to compute Enabled.
            _gcInstalled = GlossaryConverterDriver.GetGcPath() != null ;
            base.Initialize();
            if (_gcInstalled == false)
                ToolTipText += " - Glossary Converter must be installed to use this function";
        }

	}

}
