/*
 * Whole-list storage for activated features; there is no per-item add or remove.
 */
using System.Collections.Generic;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    internal interface IFeaturesRepository
    {
        void Persist(List<ActivatedFeature> features);
        List<ActivatedFeature> ReadAll();
    }
}
