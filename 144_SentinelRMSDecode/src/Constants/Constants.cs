/*
 * Collects the status codes, size limits and option selectors used by the license decode library
 * as named constants in one class, along with a single nested enum. Every value is const, so the
 * compiler copies it into each assembly that uses it. Changing a value therefore has no effect on
 * those assemblies until they are rebuilt. Values with the same number but different names are
 * separate declarations, so editing one never moves the others.
 */
#region


#endregion

namespace SentinelRMSDecode.Constants
{
    /// <summary>
    ///     This Class holds the constants used by the license decode library
    /// </summary>
    public class Constants
    {
        #region Constructor

        /// <summary>
        /// The class has a public parameterless constructor but no instance state, because every
        /// member is const or a nested type; callers reach the values through the type name, as in
        /// Constants.VLScg_SUCCESS, without creating an object.
        /// </summary>
        public Constants()
        {
        }

        #endregion //Constructor

        #region Global_Constants

        /// <summary>
        /// Status codes start here, with 0 as the only success value. The numbering is not
        /// contiguous: 1, 62–69, 123–129 and 132–499 are unused. Any table or range check over
        /// these codes must not assume a dense sequence.
        /// </summary>
        public const uint VLScg_SUCCESS = 0;
        public const uint VLScg_NO_FEATURE_NAME = 2;
        public const uint VLScg_INVALID_INT_TYPE = 3;
        public const uint VLScg_EXCEEDS_MAX_VALUE = 4;
        public const uint VLScg_LESS_THAN_MIN_VALUE = 5;
        public const uint VLScg_EXCEEDS_MAX_STRLEN = 6;
        public const uint VLScg_NOT_MULTIPLE = 7;
        public const uint VLScg_INVALID_DEATH_YEAR = 8;
        public const uint VLScg_INVALID_BIRTH_YEAR = 9;
        public const uint VLScg_INVALID_DATE = 10;
        public const uint VLScg_INVALID_HEX_TYPE = 11;
        public const uint VLScg_INVALID_IP_TYPE = 12;
        public const uint VLScg_INVALID_YEAR = 13;
        public const uint VLScg_RESERV_STR_ERR = 14;
        public const uint VLScg_INVALID_RANGE = 15;
        public const uint VLScg_INVALID_CHARS = 16;
        public const uint VLScg_SHORT_STRING = 17;
        public const uint VLScg_PREMATURE_TERM = 18;
        public const uint VLScg_REMAP_DEFAULT = 19;
        public const uint VLScg_DECRYPT_FAIL = 20;
        public const uint VLScg_DYNAMIC_DECRYPT_FAILURE = 21;
        public const uint VLScg_INVALID_CHKSUM = 22;
        public const uint VLScg_FIXED_STR_ERROR = 23;
        public const uint VLScg_SECRET_DECRYPT_FAILURE = 24;
        public const uint VLScg_SIMPLE_ERROR = 25;
        public const uint VLScg_MALLOC_FAILURE = 26;
        public const uint VLScg_INTERNAL_ERROR = 27;
        public const uint VLScg_UNKNOWN_LOCK = 28;
        public const uint VLScg_VALUE_LARGE = 29;
        public const uint VLScg_INVALID_INPUT = 30;
        public const uint VLScg_MAX_LIMIT_CROSSED = 31;
        public const uint VLScg_NO_RESOURCES = 32;
        public const uint VLScg_BAD_HANDLE = 33;
        public const uint VLScg_FAIL = 34;

        /// <summary>
        /// Codes 35–39 all name a vendor code, vendor encryption or expiry-date problem, so a
        /// caller can test the range 35–39 for that group of conditions.
        /// </summary>
        public const uint VLScg_INVALID_VENDOR_CODE = 35;
        public const uint VLScg_VENDOR_ENCRYPTION_FAIL = 36;
        public const uint VLScg_INVALID_EXP_DATE = 37;
        public const uint VLScg_INVALID_EXP_YEAR = 38;
        public const uint VLScg_INVALID_EXP_MONTH = 39;

        /// <summary>
        /// Codes 40–61 run without gaps and continue straight on from the vendor and expiry group.
        /// Each name here carries its own meaning, so compare against the named constant rather
        /// than a position in the run.
        /// </summary>
        public const uint VLScg_LICMETER_EXCEPTION = 40;
        public const uint VLScg_LICMETER_DECREMENT_OK = 41;
        public const uint VLScg_LICMETER_ACCESS_ERROR = 42;
        public const uint VLScg_LICMETER_COUNTER_TOOLOW = 43;
        public const uint VLScg_LICMETER_CORRUPT = 44;
        public const uint VLScg_LICMETER_VERSION_MISMATCH = 45;
        public const uint VLScg_LICMETER_EMPTY = 46;
        public const uint VLScg_PORTSERV_EXCEPTION = 47;
        public const uint VLScg_PORTSERV_ACCESS_ERROR = 48;
        public const uint VLScg_PORTSERV_VERSION_MISMATCH = 49;
        public const uint VLScg_PORTSERV_CORRUPT = 50;
        public const uint VLScg_EXPIRED_LICENSE = 51;
        public const uint VLScg_INVALID_LICTYPE = 52;
        public const uint VLScg_INVALID_TRIALDAYS = 53;
        public const uint VLScg_INVALID_TRIAL_COUNT = 54;
        public const uint VLScg_TRIALMETER_EMPTY = 55;
        public const uint VLScg_TRIAL_SUCCESS = 56;
        public const uint VLScg_NO_NETWORK_AUTHORIZATION = 57;
        public const uint VLScg_NO_ENABLE_FEATURE = 58;
        public const uint VLScg_VI18N_INITIALIZE_FAIL = 59;
        public const uint VLScg_INVALID_NUM_SERVERS = 60;

        public const uint VLScg_NO_CAPACITY_AUTHORIZATION = 61;
        public const uint VLScg_LICMETER_NOT_SUPPORTED = 70;
        public const uint VLScg_INCORRECT_BASE_FEATURE_VAL = 71;
        public const uint VLScg_ENCRYPTION_FAIL = 72;
        public const uint VLScg_INVALID_CAPACITY_SETTINGS = 73;
        public const uint VLScg_EXP_DATE_BEFORE_START_DATE = 74;
        public const uint VLScg_INVALID_TRIALHOURS = 75;
        public const uint VLScg_INVALID_TRIAL_EXECUTIONCOUNT = 76;
        public const uint VLScg_GETLOCK_FAIL = 77;
        public const uint VLScg_GETLOCK_TIMEOUT = 78;
        public const uint VLScg_VENDOR_DECRYPTION_FAIL = 79;

        /// <summary>
        /// Codes 80–116 all carry the RT_ prefix and form one unbroken run. Several of them differ
        /// only in which tag name they report as missing or mismatched.
        /// </summary>
        public const uint VLScg_RT_VERSION_MISMATCH = 80;
        public const uint VLScg_RT_REHOST_LINE_CORRUPT = 81;
        public const uint VLScg_RT_TRANSACTION_ID_MISMATCH = 82;
        public const uint VLScg_RT_LOCK_CODE_MISMATCH = 83;
        public const uint VLScg_RT_REQUESTED_ACTION_NOT_PERFORMED = 84;
        public const uint VLScg_RT_NON_REQUESTED_ACTION_PERFORMED = 85;
        public const uint VLScg_RT_ACTION_STATUS_NOT_SUCCESS = 86;
        public const uint VLScg_RT_REQUEST_EMPTY = 87;
        public const uint VLScg_RT_REQUEST_LINE_INVALID = 88;
        public const uint VLScg_RT_REHOST_TICKET_INVALID_TLV_STRUCT = 89;
        public const uint VLScg_RT_REHOST_TAG_MISSING = 90;
        public const uint VLScg_RT_VERSION_TAG_MISSING = 91;
        public const uint VLScg_RT_TRANSACTION_ID_TAG_MISSING = 92;
        public const uint VLScg_RT_LOCK_SELECTOR_TAG_MISSING = 93;
        public const uint VLScg_RT_LOCK_SELECTOR_MISMATCH = 94;
        public const uint VLScg_RT_LOCK_CODE_TAG_MISSING = 95;
        public const uint VLScg_RT_REHOST_LINE_TAG_MISSING = 96;
        public const uint VLScg_RT_HASH_TAG_MISSING = 97;
        public const uint VLScg_RT_TIME_STAMP_MISMATCH = 98;
        public const uint VLScg_RT_TIME_STAMP_TAG_MISSING = 99;
        public const uint VLScg_RT_VERIFY_SINGLE_ERROR = 100;
        public const uint VLScg_RT_VERIFY_MULTIPLE_ERRORS = 101;
        public const uint VLScg_RT_BUFFER_TOO_SMALL = 102;
        public const uint VLScg_RT_PARAMETERS_ERROR = 103;
        public const uint VLScg_RT_ALLOCATE_MEMORY_FAILURE = 104;
        public const uint VLScg_RT_UNSUPPORTED_OPERATION_TYPE = 105;
        public const uint VLScg_RT_INVALID_REQUEST_DATA = 106;
        public const uint VLScg_RT_TAG_NOT_FOUND = 107;
        /// <summary>
        /// VLScg_BUFFER_TOO_SMALL (108) and VLScg_RT_BUFFER_TOO_SMALL (102) are different values,
        /// so a check against one of them never matches the other.
        /// </summary>
        public const uint VLScg_BUFFER_TOO_SMALL = 108;
        public const uint VLScg_RT_INSUFFICIENT_TOKENS_TO_REVOKE = 109;
        public const uint VLScg_RT_MIXED_OPERATION_TYPE_UNSUPPORTED = 110;
        public const uint VLScg_RT_INFINITE_LIC_FINITE_REQ = 111;
        public const uint VLScg_RT_RDNT_LIC_UNSUPPORED = 112;
        public const uint VLScg_RT_CORRUPT_ORIG_REQ = 113;
        public const uint VLScg_RT_CUSTOM_DATA_TAG_MISSING = 114;
        public const uint VLScg_RT_CUSTOM_DATA_MISMATCH = 115;
        public const uint VLScg_RT_REVOCATION_TYPE_MISMATCH = 116;

        public const uint VLScg_TOO_MANY_OPERATIONS_FOR_SINGLE_PT = 117;
        public const uint VLScg_VENDOR_ID_MISMATCH = 118;
        public const uint VLScg_CODGEN_VERSION_UNSUPPORTED = 119;
        public const uint VLScg_DEFERRED_REVOKE_DAYS_INVALID = 120;
        public const uint VLScg_OLD_PT_GENERATION_UNSUPPORTED = 121;
        public const uint VLScg_INVALID_LICENSE = 122;

        public const uint VLScg_RESERV_CHAR_ERR = 130;
        public const uint VLScg_LOWER_THAN_MIN_STRLEN = 131;
        /// <summary>
        /// Codes 500 and 501 sit far apart from the rest of the status codes, so a test such as
        /// "code &lt;= 131" excludes them.
        /// </summary>
        public const uint VLScg_NULL_VALUE_PARAMETER = 500;
        public const uint VLScg_SYSTEM_EXCEPTION = 501;

        /// <summary>
        /// Length and count limits start here. They are uint like the status codes, so comparing
        /// them with an int length or using them as an array size needs an explicit cast.
        /// </summary>
        public const uint VLS_MAXFEALEN = 64;
        public const uint RMS_MAX_PARAMETER_LEN = 512;
        public const uint RMS_MAX_NUM_SERVER_LOCK = 11;
        public const uint RMS_MAX_NUM_CLIENT_LOCK = 7;
        public const uint RMS_MAX_NUM_SUBNET = 7;
        public const uint RMS_MAX_SUBNET_LEN = 16;
        public const uint RMS_MAX_LOCK_CODE_LEN = 20;
        public const uint RMS_LICENSE_SZ = 2048;
        public const uint RMS_MAX_TEMPLATE_NAME_SZ = 50;
        public const uint RMS_MAX_TMPLGROUP_NAME_SZ = 50;
        public const uint RMS_MAX_NUM_TEMPLATES = 40;
        public const uint RMS_MAX_STRING_DATA_VALUE_SZ = 512;
        public const uint VLS_MAXSRVLOCKLEN = 250;

        /// <summary>
        /// This buffer length, 1024, is half of RMS_LICENSE_SZ, which is 2048.
        /// </summary>
        public const uint MAX_BUFFER_LEN = 1024;

        /// <summary>
        /// Each version constant's value equals the number in its name, so the five values run from
        /// 7 to 11 in order and can be compared numerically.
        /// </summary>
        public const uint VLScg_CODEGEN_VERSION_7 = 7;
        public const uint VLScg_CODEGEN_VERSION_8 = 8;
        public const uint VLScg_CODEGEN_VERSION_9 = 9;
        public const uint VLScg_CODEGEN_VERSION_10 = 10;
        public const uint VLScg_CODEGEN_VERSION_11 = 11;

        /// <summary>
        /// Option selectors begin here. Several groups reuse the same small numbers: 0x01 is
        /// VLScg_LONG_CODE, VLScg_EXCLUSIVE, VLScg_BOTH_NODE_LOCKED, VLScg_HOLD_VENDOR and others
        /// at once. Because all of them are plain uint, the compiler cannot catch a value taken
        /// from the wrong group.
        /// </summary>
        public const uint VLScg_SHORT_CODE = 0x0; /* default */
        public const uint VLScg_LONG_CODE = 0x1;
        public const uint VLScg_SHORT_NUMERIC_CODE = 0x02;

        public const uint VLScg_ADDITIVE = 0x0; /* default */
        public const uint VLScg_EXCLUSIVE = 0x01;

        public const uint VLScg_FLOATING = 0x0; /* default */
        public const uint VLScg_BOTH_NODE_LOCKED = 0x01;
        public const uint VLScg_DEMO_MODE = 0x02;
        public const uint VLScg_CLIENT_NODE_LOCKED = 0x03;

        public const uint VLScg_HOLD_NONE = 0x0; /* default */
        public const uint VLScg_HOLD_VENDOR = 0x01;
        public const uint VLScg_HOLD_CODE = 0x02;

        public const uint VLScg_NO_SHARING = 0x0; /* default */
        public const uint VLScg_USER_SHARING = 0x01;
        public const uint VLScg_HOSTNAME_SHARING = 0x02;
        public const uint VLScg_XDISPLAY_SHARING = 0x03;
        public const uint VLScg_VENDOR_SHARING = 0x04;

        /// <summary>
        /// The team selectors pair up with the sharing selectors above by value, from 0 to 4, and
        /// the two groups use matching name stems, such as USER and HOSTNAME.
        /// </summary>
        public const uint VLScg_NO_TEAM = 0x0; /* default */
        public const uint VLScg_USER_BASED_TEAM = 0x01;
        public const uint VLScg_HOSTNAME_BASED_TEAM = 0x02;
        public const uint VLScg_XDISPLAY_BASED_TEAM = 0x03;
        public const uint VLScg_VENDOR_BASED_TEAM = 0x04;

        public const uint VLScg_NETWORK = 0x0; /* default */
        public const uint VLScg_STANDALONE = 0x1;
        public const uint VLScg_PERPETUAL = 0x2;

        /// <summary>
        /// VLScg_MAX_NUM_SERVERS (11) has the same value as RMS_MAX_NUM_SERVER_LOCK and
        /// MAX_REDUNDANT_SERVERS_IN_PT. VLScg_MAX_NUM_NL_CLIENTS and VLScg_MAX_NUM_SUBNETS (7)
        /// match RMS_MAX_NUM_CLIENT_LOCK and RMS_MAX_NUM_SUBNET. These are separate declarations,
        /// so they must be kept equal by hand.
        /// </summary>
        public const uint VLScg_MAX_NUM_SERVERS = 11;
        public const uint VLScg_MAX_NUM_NL_CLIENTS = 7;
        public const uint VLScg_MAX_NUM_ADDL_NL_CLIENTS = 1000;
        public const uint VLScg_MAX_CODE_COMP_LEN = 512;
        public const uint VLScg_MAX_SERVER_LOCK_INFO_LEN = 16;
        public const uint VLScg_MAX_NL_CLIENT_INFO_LEN = 16;

        public const uint VLScg_MAX_NUM_FEATURES = 63;
        public const uint VLScg_MAX_NUM_SUBNETS = 7;
        public const uint VLScg_MAX_SUBNET_INFO_LEN = 40;

        public const uint VLScg_MAX_NUM_SECRETS = 7;
        public const uint VLScg_MAX_SECRET_LEN = 16;

        public const uint VLScg_MAX_VENINFOLEN = 511;

        /// <summary>
        /// The format, tamper, key, redundancy, majority, capacity and grace selectors below all
        /// start at 0. Only some of them mark that 0 as the default.
        /// </summary>
        public const uint VLScg_ENCRYPTED = 0; /* default value */
        public const uint VLScg_EXPANDED_READABLE = 1;
        public const uint VLScg_CONCISE_READABLE = 2;

        public const uint VLScg_NO_CHECK_TAMPER = 0; /* default */
        public const uint VLScg_CHECK_TAMPER = 1;

        public const uint VLScg_SINGLE_KEY = 0; /* default */
        public const uint VLScg_MULTI_KEY = 1;

        public const uint VLScg_NON_REDUNDANT_CODE = 0;
        public const uint VLScg_REDUNDANT_CODE = 1;

        public const uint VLScg_MAJORITY_RULE_NOT_FOLLOWS = 0;
        public const uint VLScg_MAJORITY_RULE_FOLLOWS = 1;

        public const uint VLScg_CAPACITY_NONE = 0;
        public const uint VLScg_CAPACITY_NON_POOLED = 1;
        public const uint VLScg_CAPACITY_POOLED = 2;

        public const uint VLScg_NO_GRACE_PERIOD = 0;
        public const uint VLScg_STANDARD_GRACE_PERIOD = 1;

        /// <summary>
        /// The custom size limit below, 10400, is exactly twice this standard size of 5200.
        /// </summary>
        public const uint VLS_MAX_LICENSE_SIZE = 5200;

        public const uint VLS_MAX_CUSTOM_LICENSE_SIZE = 10400;

        /// <summary>
        /// FAIL is 1, and 1 is one of the numbers unused by the VLScg_ status codes, so FAIL never
        /// collides with them. LS_SUCCESS has the same value, 0, as VLScg_SUCCESS.
        /// </summary>
        public const uint FAIL = 1;
        public const uint LS_SUCCESS = 0;

        public const uint VLScg_VM_ALLOWED = 0;
        public const uint VLScg_VM_DISALLOWED = 1;

        /// <summary>
        /// These strings are the decimal text of VLScg_VM_ALLOWED and VLScg_VM_DISALLOWED. For
        /// example, VLScg_VM_DISALLOWED.ToString() equals VLScg_VM_DISALLOWED_STRING.
        /// </summary>
        public const string VLScg_VM_ALLOWED_STRING = "0";
        public const string VLScg_VM_DISALLOWED_STRING = "1";

        /// <summary>
        /// Each of these two values is a single distinct bit, 0x1000 and 0x2000, so they do not
        /// overlap. OR-ing them gives 0x3000, and a mask test with either one isolates its own bit.
        /// </summary>
        public const uint VLScg_LOCK_CPU_INFO = 0x00001000;
        public const uint VLScg_LOCK_UUID = 0x00002000;

        /// <summary>
        /// All three vendor-info limits here equal 395. The private buffer length below, 2116, is
        /// 116 more than the private allowed length of 2000.
        /// </summary>
        public const uint VLScg_MAX_PRIVATE_VENINFOLEN_OLD = 395;
        public const uint VLScg_MAX_PUBLIC_VENINFOLEN = 395;

        public const uint VLScg_MAX_REDUNDANT_VENINFOLEN = 395;

        public const uint VLScg_MAX_PRIVATE_VENINFO_BUFFER_LEN = 2116;
        public const uint VLScg_MAX_PRIVATE_VENINFO_ALLOWED_LEN = 2000;

        public const uint VLS_MAX_LICENSE_HASH_LEN = 17;

        public const uint VLS_TRANSACTION_ID_LENGTH = 8;

        /// <summary>
        /// Each byte value is the ASCII code of the letter in its comment, so it compares equal to
        /// a char cast to byte; for example, (byte)'R' == 0x52.
        /// </summary>
        public const byte VLScg_REHOST_OPERATION_ADD = 0x41; /* 'A' */
        public const byte VLScg_REHOST_OPERATION_REVOKE_FULL = 0x52; /* 'R' */
        public const byte VLScg_REHOST_OPERATION_REVOKE_PARTIAL = 0x50; /*'P'*/

        public const uint MAX_REDUNDANT_SERVERS_IN_PT = 11;

        #endregion

        #region Constants

        /// <summary>
        /// This nested enum is the only non-const member, referenced as Constants.vmDetectionFlagT.
        /// Its underlying type is int, so assigning it to a uint field needs an explicit cast.
        /// </summary>
        public enum vmDetectionFlagT
        {
            disable_vm_detection = 0,
            enable_vm_detection = 1
        }

        #endregion //Constants
    }
}
