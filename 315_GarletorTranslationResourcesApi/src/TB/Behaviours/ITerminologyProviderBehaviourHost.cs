/*
 * Declares a host that registers terminology provider behaviours and hands them back by their
 * type.
 */
namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
    using System;
    using System.Windows.Forms;
    using TranslationResourcesApi;

    public interface ITerminologyProviderBehaviourHost
    {
        /// <exception cref="InvalidOperationException"/>
        T GetBehaviour<T>() where T : ITerminologyProviderBehaviour;

        /// <summary>
        /// The counterpart of GetBehaviour, which is documented as able to throw
        /// InvalidOperationException.
        /// </summary>
        void RegisterBehaviour<T>(T behaviour) where T : ITerminologyProviderBehaviour;
    }
}
