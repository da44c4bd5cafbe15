// Stand-in for the FlexNet Publisher client library's C structures: the job handle, the licence record a checkout
// gives (CONFIG), the trusted-storage property handle and the activation product licence spec.
public struct lm_handle
{
	public int lastError;
}

public unsafe struct config
{
	public sbyte* notice;
	public int users;
	public int upgradecount;
	public int upgraderemaining;
	public fixed sbyte pVersion[11];
	public sbyte* pFeaturename;
	public sbyte* pVendorDefined;
	public sbyte* jpleveldata;
}

public struct flexinit_property_handle
{
	public int reserved;
}

public struct flxActProdLicSpc
{
	public int reserved;
}
