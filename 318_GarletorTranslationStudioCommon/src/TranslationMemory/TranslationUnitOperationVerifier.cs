/*
 * Decides whether a translation unit may be deleted or edited through a given provider language
 * direction, and returns a Status that pairs the verdict with a user-facing message. Each check
 * method runs an ordered chain and returns at the first rule that fails. The injected permission
 * checker is asked first, but only for translation memory language directions; null, read-only and
 * capability checks follow. The verifier keeps no state besides the checker, so the methods may be
 * called in any order.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{

  public class TranslationUnitOperationVerifier
  {
    private readonly ITranslationMemoryPermissionChecker _translationMemoryPermissionChecker;
    
    public struct Status
    {
      /// <summary>
      /// This constructor sets ErrorMessage to an empty string rather than null, so callers can
      /// display it without a null test.
      /// </summary>
      public Status(bool isAllowed)
      {
        IsAllowed = isAllowed;
        ErrorMessage = string.Empty;
      }

      public Status(bool isAllowed, string errorMessage)
      {
        IsAllowed = isAllowed;
        ErrorMessage = errorMessage;
      }
      public bool IsAllowed { get; }
      public string ErrorMessage { get; }
    }

    public TranslationUnitOperationVerifier(ITranslationMemoryPermissionChecker translationMemoryPermissionChecker)
    {
      _translationMemoryPermissionChecker = translationMemoryPermissionChecker;
    }

    public Status AllowsDelete(ITranslationProviderLanguageDirection translationProviderLanguageDirection)
    {
      // First check object permissions
      if (translationProviderLanguageDirection is ITranslationMemoryLanguageDirection tmld &&
          !_translationMemoryPermissionChecker.CheckPermission(tmld.TranslationProvider, "tm.deletetu"))
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_NoDeletePermission);
      }

      // A null argument fails the type pattern above, so it skips the permission check and is
      // reported here instead.
      if (translationProviderLanguageDirection == null)
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_CouldNotDetermineCurrentProvider);
      }
      if (translationProviderLanguageDirection.TranslationProvider.IsReadOnly)
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_ProviderIsReadOnly);
      }
      // Delete counts as supported if the direction implements either the delete interface or the
      // translation memory interface. A read-only provider has already been rejected above.
      if (!(translationProviderLanguageDirection is ITranslationProviderLanguageDirectionWithDelete) && !(translationProviderLanguageDirection is ITranslationMemoryLanguageDirection))
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportDelete);
      }

      return new Status(true);
    }

    public Status AllowsEdit(ITranslationProviderLanguageDirection translationProviderLanguageDirection)
    {
      // First check object permissions
      if (translationProviderLanguageDirection is ITranslationMemoryLanguageDirection tmld &&
          !_translationMemoryPermissionChecker.CheckPermission(tmld.TranslationProvider, "tm.writetu"))
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_NoEditPermission);
      }

      if (translationProviderLanguageDirection == null)
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_CouldNotDetermineCurrentProvider);
      }
      // Update support is tested before read-only state, so a provider that fails both reports the
      // missing update support.
      if (!translationProviderLanguageDirection.TranslationProvider.SupportsUpdate)
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportUpdate);
      }
      if (translationProviderLanguageDirection.TranslationProvider.IsReadOnly)
      {
        return new Status(false, StringResources.AbstractSpotEditableTranslationMemoryControl_ProviderIsReadOnly);
      }
      return new Status(true);
    }
  }
}
