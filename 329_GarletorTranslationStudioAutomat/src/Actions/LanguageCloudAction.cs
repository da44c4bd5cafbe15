/*
 * Registers an empty action class under the binding key "LanguageCloudAction", so all its behavior
 * comes from AbstractBindedAction.
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions;

[BindAction("LanguageCloudAction")]
public class LanguageCloudAction:AbstractBindedAction
{
}
