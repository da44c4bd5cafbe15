using System;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// A license feature attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LicensedFeatureAttribute : Attribute
	{
		#region Constructors
		/// <summary>
		/// A license feature attribute constructor.
		/// </summary>
		/// <param name="feature"></param>
		public LicensedFeatureAttribute(int feature) : base()
		{
			// The feature number is stored as given; no range is checked.
			Feature = feature;
		}
		#endregion Constructors

		#region Public interface
		/// <summary>
		/// Provides access to the feature.
		/// </summary>
		public int Feature { get; private set; }
		#endregion Public interface
	}

	/// <summary>
	/// A license feature attribute that can be overridden.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LicensedFeatureOverridableAttribute : LicensedFeatureAttribute
	{
		#region private member variables
		/// <summary>
		/// Overriding license object instance.
		/// </summary>
		private readonly object overrideTarget;

		/// <summary>
		/// Overriding license object method.
		/// </summary>
		private readonly System.Reflection.MethodInfo overrideMethod;
		#endregion
		#region Public properties
		/// <summary>
		/// Signals override or not.
		/// </summary>
		public bool OverrideLicense
		{
			get
			{
				// Invokes the named method on every read; it must be parameterless and return
				// bool, or the cast or call throws.
				return (bool)overrideMethod.Invoke(overrideTarget, null);
			}
		}
		#endregion Public properties
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="delegateType"></param>
		/// <param name="delegateName"></param>
		public LicensedFeatureOverridableAttribute(int feature, Type delegateType, string delegateName)
			: base(feature)
		{
			// Runs when the attribute is instantiated by reflection: the delegate type needs a
			// public parameterless constructor.
			overrideTarget = Activator.CreateInstance(delegateType);
			// Null if no public method has that name, which only fails later when OverrideLicense
			// is read.
			overrideMethod = delegateType.GetMethod(delegateName);
		}
		#endregion Constructors
	}

	
	/// <summary>
	/// A licensed version attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LicensedVersionAttribute : Attribute
	{
		#region Constructors
		/// <summary>
		/// A licensed version attribute.
		/// </summary>
		/// <param name="version"></param>
		public LicensedVersionAttribute(int version) : base()
		{
			// Stored as given; no range is checked.
			Version = version;
		}
		#endregion Constructors

		#region Public interface
		/// <summary>
		/// A property to provide access to the version value.
		/// </summary>
		public int Version { get; private set; }
		#endregion Public interface
	}
}
