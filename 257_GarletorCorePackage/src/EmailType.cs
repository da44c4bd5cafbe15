using System;
using System.CodeDom.Compiler;

namespace Garletor.Core.Package
{
	[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[Serializable()]
	public enum EmailType
	{
		None,
		
		Smtp,
		
		MicrosoftExchange,
	}
}
