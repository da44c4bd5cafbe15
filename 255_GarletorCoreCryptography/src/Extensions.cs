/*
 * Converts RSA key parameters to and from their base64-string form. Each byte-array field is
 * base64-encoded with nulls kept as null, and JSON text is deserialized into the same string form.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Garletor.Core.Cryptography
{
	public static class Extensions
	{
		public static RSAParametersJson ToJson(this RSAParameters parameters)
		{
			// Missing fields stay null rather than failing the encoding, such as P through D on a
			// public-only key.
			return new RSAParametersJson
			{
				Modulus = (parameters.Modulus != null) ? Convert.ToBase64String(parameters.Modulus) : null,
				Exponent = (parameters.Exponent != null) ? Convert.ToBase64String(parameters.Exponent) : null,
				P = (parameters.P != null) ? Convert.ToBase64String(parameters.P) : null,
				Q = (parameters.Q != null) ? Convert.ToBase64String(parameters.Q) : null,
				DP = (parameters.DP != null) ? Convert.ToBase64String(parameters.DP) : null,
				DQ = (parameters.DQ != null) ? Convert.ToBase64String(parameters.DQ) : null,
				InverseQ = (parameters.InverseQ != null) ? Convert.ToBase64String(parameters.InverseQ) : null,
				D = (parameters.D != null) ? Convert.ToBase64String(parameters.D) : null
			};
		}

		public static RSAParametersJson ToJson(this string rsaJsonKey)
			=> JsonConvert.DeserializeObject<RSAParametersJson>(rsaJsonKey);
	}
}
