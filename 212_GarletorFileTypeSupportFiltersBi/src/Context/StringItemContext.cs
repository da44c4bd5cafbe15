using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
	/// <summary>
	/// This class is used to track the progress of the shared string parser.
	/// </summary>
	internal class StringItemContext
	{
		/// <summary>
		/// Simple constructor with default initialization.
		/// </summary>
		public StringItemContext()
		{
			StringItems = new List<StringItem>();
		}

		/// <summary>
		/// Holds all of the 'StringItem's created/populated thus far.
		/// </summary>
		public List<StringItem> StringItems { get; set; }

		/// <summary>
		/// Holds the current 'StringItem' that is being processed.
		/// </summary>
		public StringItem CurrentStringItem { get; private set; }

		/// <summary>
		/// Holds the current 'RunProperties' that are being processed.
		/// </summary>
		public RunProperties CurrentRunProperties => CurrentRun.RunProperties;

		/// <summary>
		/// Always the last run added, so run properties and text land on the most recently opened
		/// run.
		/// </summary>
		private RichTextRun CurrentRun => CurrentStringItem.LastRun();

		/// <summary>
		/// Helper method used to create and store a new 'StringItem' instance
		/// </summary>
		public void AddNewStringItem()
		{
			// The item is added to the list before it is populated, so StringItems keeps parse
			// order and later runs change the stored instance.
			CurrentStringItem = new StringItem(null);
			StringItems.Add(CurrentStringItem);
		}

		/// <summary>
		/// Helper method used to create and store a new 'RichTextRun' instance.
		/// </summary>
		public void AddNewRun()
		{
			CurrentStringItem.AddRun(new RichTextRun());
		}

		/// <summary>
		/// Helper method used to create and store a new 'RunProperties' instance.
		/// </summary>
		public void AddNewRunProperties()
		{
			// Requires AddNewStringItem and AddNewRun first; otherwise there is no current run to
			// hold the properties.
			CurrentRun.RunProperties = new RunProperties();
		}

		/// <summary>
		/// Helper method used to store text in the 'CurrentStringItem'.
		/// </summary>
		/// <param name="text">The text to store.</param>
		public void StoreText(string text)
		{
			var currentRun = CurrentStringItem.LastRun();
			// Text that arrives before any run is opened is dropped rather than stored.
			if (currentRun != null)
				currentRun.Text = text;
		}
	}
}
