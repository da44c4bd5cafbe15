/*
 * Declares the row model that a project files grid binds to. It exposes one project file's type
 * image, language, name, status icon, word count and context menu. It also holds tree links for a
 * merged file and its children: Parent, ParentId, ChildFiles, IsMergedFile and IsChildrenExpanded.
 * PropertyChanged serves the bindings, and the string indexer returns a value by property name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IProjectFileDataGridItemModel
	{
		event PropertyChangedEventHandler PropertyChanged;

		void RaisePropertyChanged();

		Bitmap FileTypeImage { get; }
		string LanguageDisplayName { get; }
		IProjectFile ProjectFile { get; }
		System.Drawing.Image LanguageFlag { get; }
		string Name { get; }
		DrawingImage FileStatusIcon { get; }
		int WordCount { get; }
		ObservableCollection<MenuItem> ContextMenuItemsSource { get; set; }

		ObservableCollection<IProjectFileDataGridItemModel> ChildFiles { get; }

		bool IsMergedFile { get; set; }
		IProjectFileDataGridItemModel Parent { get; set; }
		bool IsItemVisible { get; set; }
		bool IsItemReadOnly { get; }
		ITranslatableFile TranslatableFile { get; }
		bool IsChildrenExpanded { get; set; }
		Guid Id { get; }
		Guid ParentId { get; set; }
		string PathInProject { get; }
		object this[string propertyName] { get; }
	}
}
