/*
 * Holds the fixed strings that the email filter shares: a display code and name for subject
 * context, the filter's identifiers, and the file extensions it handles, written without a leading
 * dot.
 */
namespace Garletor.FileTypeSupport.Filters.Email.Common
{
	internal static class EmailContextInfo
	{
		public static readonly string SubjectCode = "S";
		public static readonly string SubjectName = "Subject";
	}

    internal static class Constants
    {
		public const string FileTypeId = "EMAIL v 1.0.0.0";
        public const string DependencyFileId = "Email.DependencyFileId";
    }

	/// <summary>
	/// Each member's name becomes the context type string used when building context info.
	/// </summary>
	internal enum EmailContextInfoType
	{
		Subject,
	}

    internal static class SupportedExtensions
    {
        public const string Msg = "msg";
        public const string Eml = "eml";
        public const string Emlx = "emlx";
        public const string Oft = "oft";
    }
}
