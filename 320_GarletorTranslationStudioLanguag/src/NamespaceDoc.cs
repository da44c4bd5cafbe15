// The cloud project wizard's pages import these namespaces without using a type of them; no part declares them, so
// they are declared here for those imports to resolve.
namespace LCParallelZip
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.Desktop.Platform.Threading
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.Desktop.Platform.Commands
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.Desktop.Platform.Edition
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.Desktop.Platform.Controls.Exceptions
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.TranslationStudio.LanguageCloud.Common.Entitlement
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model.Enum
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.ProjectLanguages.ViewModel
{
	internal static class NamespaceDoc
	{
	}
}

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel.SubViewModel
{
	internal static class NamespaceDoc
	{
	}
}
