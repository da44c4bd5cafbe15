/*
 * Describes an account with a settable id, name and scopes, plus a read-only decoded name and
 * three image sizes.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.BestMatchService.Common.Identity
{
	public interface IAccount
    {
        string Id { get; set; }

        string Name { get; set; }

        string DecodedName { get; }

        ICollection<string> Scopes { get; set; }

        Image LargeImage { get; }

        Image MediumImage { get; }

        Image SmallImage { get; }
	}
}
