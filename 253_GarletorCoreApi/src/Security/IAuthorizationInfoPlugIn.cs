/*
 * Contract for looking up an identity's permissions and organization membership.
 */
using System;

namespace Garletor.Core.Api.Security
{
		public interface IAuthorizationInfoPlugIn
		{
			string GetPermissions(IGarletorIdentity identity);

			bool IsInOrganization(string instance, Guid organizationId, Guid objectId);
		}
	}
