/*
 * Declares string keys for access-protection settings as constants of a data-free struct nested in
 * the ReaderConfig namespace. Each value is "AccessProtection." followed by the member name, so
 * the key reads as a dotted path. Callers refer to members as
 * ReaderConfig.AccessProtection.Password and so on.
 */
namespace LORNEBEX
{
    namespace ReaderConfig
    {
        public struct AccessProtection
        {
            /// <summary>
            /// Const strings are copied into calling assemblies at compile time, so changing any
            /// value here needs every assembly that uses it to be rebuilt.
            /// </summary>
            public const string Password = "AccessProtection.Password";
            /// <summary>
            /// Single-index lock keys run without gaps from CFG0 to CFG21. Indexes 22 to 35 have no
            /// single keys and appear only in the ranged names below.
            /// </summary>
            public const string Lock_CFG0 = "AccessProtection.Lock_CFG0";
            public const string Lock_CFG1 = "AccessProtection.Lock_CFG1";
            public const string Lock_CFG2 = "AccessProtection.Lock_CFG2";
            public const string Lock_CFG3 = "AccessProtection.Lock_CFG3";
            public const string Lock_CFG4 = "AccessProtection.Lock_CFG4";
            public const string Lock_CFG5 = "AccessProtection.Lock_CFG5";
            public const string Lock_CFG6 = "AccessProtection.Lock_CFG6";
            public const string Lock_CFG7 = "AccessProtection.Lock_CFG7";
            public const string Lock_CFG8 = "AccessProtection.Lock_CFG8";
            public const string Lock_CFG9 = "AccessProtection.Lock_CFG9";
            public const string Lock_CFG10 = "AccessProtection.Lock_CFG10";
            public const string Lock_CFG11 = "AccessProtection.Lock_CFG11";
            public const string Lock_CFG12 = "AccessProtection.Lock_CFG12";
            public const string Lock_CFG13 = "AccessProtection.Lock_CFG13";
            public const string Lock_CFG14 = "AccessProtection.Lock_CFG14";
            public const string Lock_CFG15 = "AccessProtection.Lock_CFG15";
            public const string Lock_CFG16 = "AccessProtection.Lock_CFG16";
            public const string Lock_CFG17 = "AccessProtection.Lock_CFG17";
            public const string Lock_CFG18 = "AccessProtection.Lock_CFG18";
            public const string Lock_CFG19 = "AccessProtection.Lock_CFG19";
            public const string Lock_CFG20 = "AccessProtection.Lock_CFG20";
            public const string Lock_CFG21 = "AccessProtection.Lock_CFG21";

            public const string Lock_CFG36 = "AccessProtection.Lock_CFG36";
            public const string Lock_CFG37 = "AccessProtection.Lock_CFG37";
            public const string Lock_CFG38 = "AccessProtection.Lock_CFG38";
            public const string Lock_CFG39 = "AccessProtection.Lock_CFG39";

            public const string Lock_CFG48 = "AccessProtection.Lock_CFG48";

            public const string Lock_CFG63 = "AccessProtection.Lock_CFG63";

            /// <summary>
            /// The ranged names overlap one another and the single keys: 30_35 and 30_39 share 30
            /// to 35, and singles 36 to 39 and 48 fall inside ranged names. Every value string is
            /// still distinct, so no two keys collide.
            /// </summary>
            public const string Lock_CFG22_29 = "AccessProtection.Lock_CFG22_29";
            public const string Lock_CFG30_35 = "AccessProtection.Lock_CFG30_35";
            public const string Lock_CFG30_39 = "AccessProtection.Lock_CFG30_39";
            public const string Lock_CFG40_49 = "AccessProtection.Lock_CFG40_49";
            public const string Lock_CFG50_59 = "AccessProtection.Lock_CFG50_59";
            public const string Lock_CFG60_62 = "AccessProtection.Lock_CFG60_62";
            public const string Lock_CFG64_86 = "AccessProtection.Lock_CFG64_86";

            public const string CryptoMode = "AccessProtection.CryptoMode";




        };
    }
}
