/*
 * Code-behind for a user control that only loads its markup. The attribute silences an analyzer
 * warning about the virtual call made during construction.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView
{
	/// <summary>
	/// Interaction logic for TermbaseFieldDefinitionsView.xaml
	/// </summary>
	public partial class TermbaseFieldDefinitionsView : UserControl
	{
		[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
		public TermbaseFieldDefinitionsView()
		{
			InitializeComponent();
		}
	}
}
