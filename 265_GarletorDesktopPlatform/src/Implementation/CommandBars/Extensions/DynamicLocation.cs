using System;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	/// <summary>
	/// Provides additional information about the dynamic location of a command bar item.
	/// </summary>
	public class DynamicLocation : ILocation
	{
		/// <summary>
		/// The insert before location.
		/// </summary>
		public string InsertBefore { get; private set; }

		/// <summary>
		/// The insert after location.
		/// </summary>
		public string InsertAfter { get; private set; }

		/// <summary>
		/// The path to a command bar item.
		/// </summary>
		public string Path { get; private set; }

		/// <summary>
		/// The target command bar site attribute type.
		/// Each command bar site is identified by a class called an attribute. 
		/// </summary>
		public Type TargetAttributeType { get; set; }

		/// <summary>
		/// Gets or sets the z index.
		/// </summary>
		/// <value>
		/// The z index.
		/// </value>
		public uint ZIndex { get; set; }

		/// <summary>
		/// Is current item only spearator
		/// </summary>	  
		public bool IsSeparator { get; set; }

        /// <summary>
        /// Every string property starts as empty rather than null, while TargetAttributeType stays
        /// null.
        /// </summary>
        public DynamicLocation()
        {
            InsertAfter = string.Empty;
            InsertBefore = string.Empty;
            Path = string.Empty;
        }

        /// <summary>
        /// Copies every ILocation value except the path, which is replaced by the path argument.
        /// </summary>
        public DynamicLocation(string path, ILocation location)
		{
			Path = path;
			InsertBefore = location.InsertBefore;
			InsertAfter = location.InsertAfter;
			TargetAttributeType = location.TargetAttributeType;
			ZIndex = location.ZIndex;
			IsSeparator = location.IsSeparator;
		}
	}
}
