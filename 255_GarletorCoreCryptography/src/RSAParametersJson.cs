/*
 * Holds RSA key parameters as base64 strings so they can travel as JSON. ToString and the string
 * conversion produce JSON text, and the RSAParameters conversion decodes each field back to bytes.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Garletor.Core.Cryptography
{
	public class RSAParametersJson
	{
		public string Modulus { get; set; }

		public string Exponent { get; set; }

		public string P { get; set; }

		public string Q { get; set; }

		public string DP { get; set; }

		public string DQ { get; set; }

		public string InverseQ { get; set; }

		/// <summary>
		/// The private exponent; it is null when only public parameters were exported.
		/// </summary>
		public string D { get; set; }

		public override string ToString()
		{
			return JsonConvert.SerializeObject(this);
		}

		/// <summary>
		/// Lets a deserialized instance be passed where RSAParameters is expected, as
		/// ImportAsymmetricKeys does. A null field stays null, and invalid base64 throws
		/// FormatException.
		/// </summary>
		public static implicit operator RSAParameters(RSAParametersJson paramsJson)
		{
			return new RSAParameters
			{
				Modulus = (paramsJson.Modulus != null) ? Convert.FromBase64String(paramsJson.Modulus) : null,
				Exponent = (paramsJson.Exponent != null) ? Convert.FromBase64String(paramsJson.Exponent) : null,
				P = (paramsJson.P != null) ? Convert.FromBase64String(paramsJson.P) : null,
				Q = (paramsJson.Q != null) ? Convert.FromBase64String(paramsJson.Q) : null,
				DP = (paramsJson.DP != null) ? Convert.FromBase64String(paramsJson.DP) : null,
				DQ = (paramsJson.DQ != null) ? Convert.FromBase64String(paramsJson.DQ) : null,
				InverseQ = (paramsJson.InverseQ != null) ? Convert.FromBase64String(paramsJson.InverseQ) : null,
				D = (paramsJson.D != null) ? Convert.FromBase64String(paramsJson.D) : null
			};
		}

		public static implicit operator string(RSAParametersJson paramsJson) => paramsJson.ToString();
	}
}
