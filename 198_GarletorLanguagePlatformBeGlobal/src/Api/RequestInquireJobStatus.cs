/*
 * Polls a job's status with a user-level GET to the path and query of the descriptor's
 * PollingPath.
 */
using System.Xml.Serialization;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
    public class RequestInquireJobStatus : Request
    {
        private readonly JobDescriptor jobDescriptor;

        public RequestInquireJobStatus(JobDescriptor descriptor)
        {
            this.jobDescriptor = descriptor;
        }

        public override AuthorizationTypeEnum AuthorizationType
        {
            get { return AuthorizationTypeEnum.UserLevel; }
        }

        public override string RequestType
        {
            get { return "GET"; }
        }

        public override string GetPath()
        {
            // The descriptor is not checked in the constructor, so a null descriptor or
            // PollingPath only throws when GetPath is called.
            return jobDescriptor.PollingPath.PathAndQuery;
        }
    }
}
