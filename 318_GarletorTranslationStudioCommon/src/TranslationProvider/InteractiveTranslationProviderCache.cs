/*
 * Creates translation providers from a provider URI and retries when authentication fails,
 * prompting the user for credentials through the provider's WinForms UI. Each attempt looks up a
 * factory by URI, prefers a summary factory when the factory implements one, and sets the user
 * name on file-based translation memories. Errors are sorted in the catch block:
 * authentication-type failures lead to a credential prompt, an access-denied error on a
 * server-based memory clears that server's stored credentials, and anything else propagates. The
 * loop ends only by returning a provider or by rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Security;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;
using FileBasedTranslationMemoryUtils = Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTranslationMemoryUtils;

namespace Garletor.TranslationStudio.Common.TranslationProvider
{
    public class InteractiveTranslationProviderCache : TranslationProviderCache
    {
        /// <summary>
        /// Supplies the service context used to find the server connection service, and the default
        /// owner window for credential dialogs.
        /// </summary>
        private readonly IStudioWindow _studioWindow;

        public InteractiveTranslationProviderCache(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        public override ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            // Resolved once before the loop and used only in the catch branches.
            var serverConnectionService = _studioWindow.ServiceContext.GetService<IServerConnectionService>();
            do
            {
                try
                {
                    var factory = TranslationProviderManager.GetTranslationProviderFactory(translationProviderUri);
                    // This plain Exception falls into the final else branch of the catch, so a
                    // missing factory is rethrown without a retry.
                    if (factory == null)
                        throw new Exception(string.Format(StringResources.TranslationProvider_FailedToLocate, translationProviderUri));
                    
                    // A factory that implements the summary interface is asked for a summary
                    // provider instead of a full one.
                    var summaryFactory = factory as ITranslationProviderSummaryFactory;
                    ITranslationProvider translationProvider;
                    if (summaryFactory != null)
                        translationProvider = summaryFactory.GetTranslationProviderSummary(translationProviderUri,
                            translationProviderState, credentialStore);
                    else
                    {
                        translationProvider = factory.CreateTranslationProvider(translationProviderUri, 
                            translationProviderState, credentialStore);
                    }
                    
                    // set user name
                    if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderUri))
                        FileBasedTranslationMemoryUtils.SetTmUserName(translationProvider as FileBasedTranslationMemory);

                    return translationProvider;
                }
                catch (Exception e)
                {
                    // A KeyNotFoundException is handled the same way as an authentication
                    // exception.
                    if (e is KeyNotFoundException || e is TranslationProviderAuthenticationException)
                    {
                        if (ServerBasedTranslationMemory.IsServerBasedTranslationMemory(translationProviderUri))
                        {
                            var userCredentials = serverConnectionService.GetUserCredentials(TranslationMemoryUtilities.ExtractServerUri(translationProviderUri), false);
                            // If credentials are already known for the server, the user is not
                            // prompted and the original exception propagates.
                            if (userCredentials != null) throw;
                        }

                        var result = GetCredentialsFromUser(_studioWindow.DefaultOwnerWindow, translationProviderUri, translationProviderState, credentialStore);
                        // When the prompt returns false the original exception is rethrown; when
                        // it returns true the loop tries again with the same arguments.
                        if (!result) throw;
                    }
                    else if (e is SecurityAccessDeniedException)
                    {
                        // Clears stored server credentials and retries. For a provider that is not
                        // server-based the error is rethrown.
                        if (ServerBasedTranslationMemory.IsServerBasedTranslationMemory(translationProviderUri))
                        {
                            var serverUri = TranslationMemoryUtilities.ExtractServerUri(translationProviderUri);
                            // After the credentials are cleared the loop retries without prompting
                            // on this pass.
                            serverConnectionService.ClearServerUserCredentials(serverUri);
                        }
                        else
                        {
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            } while (true);
        }

        /// <summary>
        /// Lets the method queue a call to itself on the UI thread through Control.Invoke.
        /// </summary>
        delegate bool GetCredentialsFromUserHandler(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
        
        private bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore)
        {
            // The owner may be an IWin32Window that is not a Control, so the control is found from
            // its window handle.
            var ownerControl = owner as Control ?? Control.FromHandle(owner.Handle);
            // Invoke blocks until the call has run on the UI thread and returns the result boxed
            // as object, which is cast back to bool.
            if (ownerControl.InvokeRequired)
                return (bool)ownerControl.Invoke(new GetCredentialsFromUserHandler(GetCredentialsFromUser), new object[] { owner, translationProviderUri, translationProviderState, credentialStore });
            var winFormsUI = TranslationProviderManager.GetTranslationProviderWinFormsUI(translationProviderUri);
            return winFormsUI.GetCredentialsFromUser(owner, translationProviderUri, translationProviderState, credentialStore);
        }

        /// <summary>
        /// Passes the check through to TranslationMemoryUtil with a false flag.
        /// </summary>
        protected override bool HasPermission(ITranslationMemory translationMemory, ITranslationProviderCredentialStore credentialStore, string permission)
        {
            return TranslationMemoryUtil.HasPermission(translationMemory, credentialStore, permission, false);
        }
    }
}
