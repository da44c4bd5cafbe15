/*
 * LicenseItem is a bindable row for the license grid that wraps one LicenseModel. Each property
 * except LicenseHash and LicenseVersion reads and writes the wrapped model directly and raises a
 * change notification under its own name, so the grid and the model always share the same values.
 */
using System.Windows.Controls;
using Garletor.Common.Licensing.NetworkLicenseServer.Mvvm;

namespace Garletor.Common.Licensing.NetworkLicenseServer.UI
{
	public partial class LicenseGridView
	{
		public LicenseGridView()
		{
			InitializeComponent();
		}
	}

	public class LicenseItem : ViewModelBase
	{
		/// <summary>
		/// Replacing the model raises a notification only for License itself, not for the
		/// forwarding properties such as Quantity.
		/// </summary>
		public Model.LicenseModel License { get => _license;
			set
			{
				_license = value;
				RaisePropertyChanged(nameof(License));
			}
		}
		
		/// <summary>
		/// Every forwarding getter dereferences License, so assigning null to License makes them
		/// throw.
		/// </summary>
		public System.DateTime ActivatedDateTime
		{
			get => License.ActivatedDateTime;
			set
			{
				License.ActivatedDateTime = value;
				RaisePropertyChanged(nameof(ActivatedDateTime));
			}
		}

		public string AID
		{
			get => License.AID;
			set
			{
				License.AID = value;
				RaisePropertyChanged(nameof(AID));
			}
		}

		public string ProductKey
		{
			get => License.ProductKey;
		    set 
		    {
				License.ProductKey = value;
				RaisePropertyChanged("ProductKey");
		    }
		}
		public string VersionedProductName
		{
			get => License.VersionedProductName;
		    set
		    {
				License.VersionedProductName = value;
				RaisePropertyChanged("VersionedProductName");
		    }
		}
		
		public int Quantity
		{
			get => License.Quantity;
		    set
		    {
				License.Quantity = value;
				RaisePropertyChanged("Quantity");
		    }
		}

		public int TotalQuantity
		{
			get => License.TotalQuantity;
			set
			{
				License.TotalQuantity = value;
				RaisePropertyChanged("TotalQuantity");
			}
		}

		public int RemainingQuantity
		{
			get => License.RemainingQuantity;
			set
			{
				License.RemainingQuantity = value;
				RaisePropertyChanged(nameof(RemainingQuantity));
			}
		}

		public string ProductName
		{
			get => License.ProductName;
			set
			{
				License.ProductName = value;
				RaisePropertyChanged(nameof(ProductName));
			}
		}
		
		/// <summary>
		/// These two are plain auto-properties: they are not stored in the model and raise no
		/// notifications.
		/// </summary>
		public string LicenseHash { get; set; }
		public string LicenseVersion { get; set; }
		/// <summary>
		/// Starts as an empty model so the forwarding getters work before License is first
		/// assigned.
		/// </summary>
		private Model.LicenseModel _license = new Model.LicenseModel();
	}
}
