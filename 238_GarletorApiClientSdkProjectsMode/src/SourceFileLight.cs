/*
 * Describes a source file as the projects API returns it: identity, role, size, language, format,
 * latest version, permissions and folder path. Each property is optional and is left out of
 * serialized JSON while null, so a partly filled instance writes no empty fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class SourceFileLight
	{
		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		/// <summary>
		/// Nullable enum, so a missing role stays null instead of taking the enum's default member.
		/// </summary>
		[JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public SourceFileLightRole? Role { get; set; }


		/// <summary>
		/// Nullable double; stays null when the service sends no size.
		/// </summary>
		[JsonProperty("initialSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? InitialSize { get; set; }

		[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Settings Settings { get; set; }

		[JsonProperty("latestVersion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public FileVersion LatestVersion { get; set; }

		[JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string SourceLanguage { get; set; }

		/// <summary>
		/// Typed as object, so Json.NET keeps whatever JSON shape arrives without mapping it to a
		/// class.
		/// </summary>
		[JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public object Metadata { get; set; }


		[JsonProperty("format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Format { get; set; }

		/// <summary>
		/// . Inherited from the related project.
		/// </summary>
		[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Permissions { get; set; }

		[JsonProperty("supportedFileTypeSettingIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> SupportedFileTypeSettingIds { get; set; }

		/// <summary>
		/// Path is a list of strings here, while ProjectTemplateResponse uses a list of Path
		/// objects.
		/// </summary>
		[JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Path { get; set; }
	}
}
