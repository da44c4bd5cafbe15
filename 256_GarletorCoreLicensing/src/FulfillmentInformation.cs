/*
 * Wraps one native product-licence specification as read-only managed data. The constructor reads
 * the fulfillment id, trust flags, expiry date, entitlement id, product id and fulfillment type
 * once through NativeMethods getters. The properties only return those stored values, so later
 * changes to the native record are not seen.
 */
using System;

namespace Garletor.Core.Licensing
{
    [Flags]
    public enum TrustFlag
    {
        Host                = 1,
        Restore             = 0,
        Time                = 2
    }

    public enum FulfillmentType
    {
        Unknown             = 0,
        Trial               = 1,
        ShortCode           = 2,
        Emergency           = 3,
        Served              = 4,
        ServedOverdraft     = 5,
        Publisher           = 6,
        PublisherOverdraft  = 7
    }

    public class FulfillmentInformation
    {
        internal unsafe FulfillmentInformation(flxActProdLicSpc* prodSpec)
        {
            _fulfillmentId = new String(NativeMethods.flxActCommonProdLicSpcFulfillmentIdGet(prodSpec));
            // Kept as the raw native bit mask; TrustFlags translates it to the public enum on
            // every read.
            _trustFlags = (int)NativeMethods.flxActCommonProdLicSpcTrustFlagsGet(prodSpec);
            _expiryDate = new String(NativeMethods.flxActCommonProdLicSpcExpDateGet(prodSpec));
            _entitlementId = new String(NativeMethods.flxActCommonProdLicSpcEntitlementIdGet(prodSpec));
            _productId = new String(NativeMethods.flxActCommonProdLicSpcProductIdGet(prodSpec));

            int enumValue = (int)NativeMethods.flxActCommonProdLicSpcFulfillmentTypeGet(prodSpec);
            // Enum.Parse on the decimal text maps the number to the enum: native 4 becomes "4" and
            // then Served. A number with no named member is kept as that numeric value rather than
            // rejected.
            _type = (FulfillmentType) Enum.Parse(typeof(FulfillmentType), enumValue.ToString());
        }

        public String FulfillmentId
        {
            get
            {
                return _fulfillmentId;
            }
        }

        public FulfillmentType Type
        {
            get
            {
                return _type;
            }
        }

        public TrustFlag TrustFlags
        {
            get
            {
                TrustFlag flags = (TrustFlag)0;
 
                // The native bits differ from TrustFlag's values, so each is remapped: native 2
                // becomes Host (1) and native 4 becomes Time (2), so a raw value of 6 yields Host
                // | Time.
                if((_trustFlags & 2) != 0)
                    flags |= TrustFlag.Host;
                if((_trustFlags & 1) != 0)
                    flags |= TrustFlag.Restore;
                if((_trustFlags & 4) != 0)
                    flags |= TrustFlag.Time;
                return  flags;
            }
        }

        public String ExpiryDate
        {
            get
            {
                return _expiryDate;
            }
        }

        public String EntitlementId
        {
            get
            {
                return _entitlementId;
            }
        }

        public String ProductId
        {
            get
            {
                return _productId;
            }
        }

        private String _fulfillmentId;
        private FulfillmentType  _type;
        private int _trustFlags;
        private String _expiryDate;
        private String _entitlementId;
        private String _productId;
    }
}
