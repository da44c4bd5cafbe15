// Stand-in for the FileCheck engine's product identification.
namespace Garletor.Core.FileCheck
{
	public class ProductInfo
	{
		public int ProductId { get; set; }
		public string CustomerNumber { get; set; }
		public int X { get; set; }
		public int Y { get; set; }
		public int Z { get; set; }
	}
}
