using System;

namespace Garletor.ProjectApi
{
	[Flags]
	public enum TaskFileType
	{
		/// <summary>
		/// None is the zero value, which is also what an unset field holds.
		/// </summary>
		None = 0,
		NativeSource = 1,
		BilingualSource = 2,
		BilingualTarget = 3,
		NativeTarget = 4,
		/// <summary>
		/// No file type chosen: the same as None.
		/// </summary>
		NoneSelected = None,
		/// <summary>
		/// No specific file type, as of a task that makes no files of its own: the same as None.
		/// </summary>
		Unspecified = None,
		/// <summary>
		/// What a task makes that writes a report and no files.
		/// </summary>
		Report = 5,
		/// <summary>
		/// What a task takes that works on any translatable file of the project, native or
		/// bilingual, in the source language or a target language.
		/// </summary>
		TranslatableFile = 6,
		/// <summary>
		/// The project's files that are translated (its translatable files, the source file and
		/// its target language files), as against its reference files.
		/// </summary>
		ProjectSourceFile = TranslatableFile,
		/// <summary>
		/// The names the target generation tasks give the file types they take and make.
		/// </summary>
		AnyTranslatableOrOriginalFile = TranslatableFile,
		BilingualTargetFile = BilingualTarget,
		/// <summary>
		/// The name the project translation memory task gives the translated bilingual files it takes.
		/// </summary>
		BilingualTranslatedContent = BilingualTarget,
		/// <summary>
		/// A bilingual file, in the source language or a target language.
		/// </summary>
		Bilingual = 7,
		/// <summary>
		/// The names the scan and conversion tasks give the native source files they take.
		/// </summary>
		SourceFile = NativeSource,
		Original = NativeSource,
		Native = NativeSource,
		/// <summary>
		/// The name the word count task gives the translatable files it takes.
		/// </summary>
		Translatable = TranslatableFile,
		/// <summary>
		/// The name the translation memory update tasks give the bilingual files of a project they learn from,
		/// whatever their role.
		/// </summary>
		ProjectReferenceFile = Bilingual,
		/// <summary>
		/// The names the review and verification tasks give the bilingual files they take (merged ones among them),
		/// and the file type of a task that makes no files of a known type.
		/// </summary>
		Sdlxliff = Bilingual,
		SkeletonMergedFile = Bilingual,
		Unknown = None,
		// The retrofit task runs on the bilingual files of a review and leaves only a temporary retrofit file.
		Reviewed = Bilingual,
		Temporary = None,
		// The project as a whole: a task that starts on all the files the project holds, as its start task sequence.
		Project = 8
	}
}
