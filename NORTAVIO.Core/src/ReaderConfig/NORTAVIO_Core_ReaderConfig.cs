/*
 * Declares a tree of string constants that name reader configuration parameters, grouped by nested
 * structs for access protection, the air interface, barcode decoding, the clock and the device
 * identifier. The value of each constant spells out its own place in the tree as a dot-separated
 * path, so AirInterface.Antenna.UHF.No3.RSSIFilter holds the text
 * "AirInterface.Antenna.UHF.No3.RSSIFilter". The structs carry no instance state and no methods.
 * They act only as a hierarchy that lets callers pick a key by member access instead of typing the
 * path. Because the members are const, the compiler copies each string into every calling assembly
 * at build time, so changing a value means rebuilding those callers.
 */
using System;

namespace NORTAVIO.Core.ReaderConfig
{
    /// <summary>
    /// Holds the AccessProtection keys: one Password key, a Lock_CFG key for each single index or
    /// index range, and a CryptoMode key. All members are const, so an instance of the struct has
    /// nothing to read or set, and the struct is only ever used as a qualifier.
    /// </summary>
    public struct AccessProtection
    {
        /// <summary>
        /// This constant is only the name of the password parameter. The secret itself is not
        /// stored here; any value is passed elsewhere together with this key.
        /// </summary>
        public const string Password = "AccessProtection.Password";
        public const string Lock_CFG0 = "AccessProtection.Lock_CFG0";
        /// <summary>
        /// A raw string prefix test is not enough to tell these keys apart.
        /// "AccessProtection.Lock_CFG1" is a prefix of "AccessProtection.Lock_CFG10" through
        /// "AccessProtection.Lock_CFG19", and "AccessProtection.Lock_CFG2" is a prefix of
        /// Lock_CFG20, Lock_CFG21 and Lock_CFG22_29. Code that filters keys with StartsWith must
        /// therefore compare whole strings.
        /// </summary>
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
        /// <summary>
        /// The single-index keys stop at 21 and then resume at 36 to 39, 48 and 63. Lock_CFG30_39
        /// also names a span that covers 36 to 39. These are independent strings, and nothing in
        /// this file links a single key to a range key that seems to contain it.
        /// </summary>
        public const string Lock_CFG36 = "AccessProtection.Lock_CFG36";
        public const string Lock_CFG37 = "AccessProtection.Lock_CFG37";
        public const string Lock_CFG38 = "AccessProtection.Lock_CFG38";
        public const string Lock_CFG39 = "AccessProtection.Lock_CFG39";
        public const string Lock_CFG48 = "AccessProtection.Lock_CFG48";
        public const string Lock_CFG63 = "AccessProtection.Lock_CFG63";
        /// <summary>
        /// Range keys put two numbers in the name, joined by an underscore, for example
        /// Lock_CFG22_29. Lock_CFG30_35 and Lock_CFG30_39 both start at 30 but have different
        /// strings, so selecting one never selects the other.
        /// </summary>
        public const string Lock_CFG22_29 = "AccessProtection.Lock_CFG22_29";
        public const string Lock_CFG30_35 = "AccessProtection.Lock_CFG30_35";
        public const string Lock_CFG30_39 = "AccessProtection.Lock_CFG30_39";
        public const string Lock_CFG40_49 = "AccessProtection.Lock_CFG40_49";
        public const string Lock_CFG50_59 = "AccessProtection.Lock_CFG50_59";
        public const string Lock_CFG60_62 = "AccessProtection.Lock_CFG60_62";
        public const string Lock_CFG64_86 = "AccessProtection.Lock_CFG64_86";
        /// <summary>
        /// CryptoMode comes after the lock keys. The order of declarations inside a struct has no
        /// effect on any value, because each const stands on its own.
        /// </summary>
        public const string CryptoMode = "AccessProtection.CryptoMode";
    }

    /// <summary>
    /// Holds the AirInterface keys. Three keys sit directly under the root, and four nested groups
    /// follow: Antenna, Miscellaneous, Multiplexer and Region. Each nested group adds a path
    /// segment, so a key's depth in code equals the number of dots in its string.
    /// </summary>
    public struct AirInterface
    {
        /// <summary>
        /// These keys have two-segment paths. Barcode.ScanTime shares the member name ScanTime, but
        /// its string is "Barcode.ScanTime". Code that brings both structs into scope through a
        /// using static directive must qualify the name to get the intended key.
        /// </summary>
        public const string TimeLimit = "AirInterface.TimeLimit";
        public const string RFPower = "AirInterface.RFPower";
        public const string ScanTime = "AirInterface.ScanTime";

        /// <summary>
        /// Per-antenna keys are split into HF and UHF branches. Because the branch name is part of
        /// each string, keys with the same leaf name never collide, for example
        /// "AirInterface.Antenna.HF.No1.OutputPower" and
        /// "AirInterface.Antenna.UHF.No1.OutputPower".
        /// </summary>
        public struct Antenna
        {
            public struct HF
            {
                /// <summary>
                /// These keys apply to the HF antenna as a whole rather than to a numbered antenna.
                /// A struct named Miscellaneous also appears under UHF and directly under
                /// AirInterface, and each one carries its own prefix. For example, Enable_DCPower
                /// exists here and under UHF as two different strings.
                /// </summary>
                public struct Miscellaneous
                {
                    public const string Enable_PowerUpTuning = "AirInterface.Antenna.HF.Miscellaneous.Enable_PowerUpTuning";
                    public const string Enable_DCPower = "AirInterface.Antenna.HF.Miscellaneous.Enable_DCPower";
                    /// <summary>
                    /// MinimumLevelMode and MinimumLevel are separate keys. Nothing in this struct
                    /// ties one to the other, so any dependence between them lies with the code
                    /// that consumes the keys.
                    /// </summary>
                    public const string MinimumLevelMode = "AirInterface.Antenna.HF.Miscellaneous.MinimumLevelMode";
                    public const string MinimumLevel = "AirInterface.Antenna.HF.Miscellaneous.MinimumLevel";
                    public const string Enable_TagDetect = "AirInterface.Antenna.HF.Miscellaneous.Enable_TagDetect";
                }

                /// <summary>
                /// HF declares only No1, and it alone carries PowerOnTime and the nested Filter. A
                /// reference to AirInterface.Antenna.HF.No2 does not compile, unlike the UHF
                /// branch, which declares No1 to No4.
                /// </summary>
                public struct No1
                {
                    public const string OutputPower = "AirInterface.Antenna.HF.No1.OutputPower";
                    public const string PowerOnTime = "AirInterface.Antenna.HF.No1.PowerOnTime";

                    /// <summary>
                    /// Filter adds one more nesting level, which gives the deepest HF antenna key,
                    /// "AirInterface.Antenna.HF.No1.Filter.SensitivityLevel", with six segments.
                    /// </summary>
                    public struct Filter
                    {
                        public const string SensitivityLevel = "AirInterface.Antenna.HF.No1.Filter.SensitivityLevel";
                    }
                }
            }

            /// <summary>
            /// Int and No1 to No4 each declare the same pair, OutputPower and RSSIFilter. Structs
            /// cannot be indexed by number, so code looping over antennas must name each struct. If
            /// it builds the key as "AirInterface.Antenna.UHF.No" + n + ".OutputPower", it matches
            /// the constant for n from 1 to 4 only because the strings mirror the nesting exactly.
            /// </summary>
            public struct UHF
            {
                /// <summary>
                /// Int has the same two leaf names as the numbered structs, but its path segment is
                /// the literal "Int". It is therefore outside the No1 to No4 sequence, and
                /// formatted key building with a number never produces it.
                /// </summary>
                public struct Int
                {
                    public const string OutputPower = "AirInterface.Antenna.UHF.Int.OutputPower";
                    public const string RSSIFilter = "AirInterface.Antenna.UHF.Int.RSSIFilter";
                }

                public struct Miscellaneous
                {
                    public const string Gain = "AirInterface.Antenna.UHF.Miscellaneous.Gain";
                    /// <summary>
                    /// Inside this struct, because of the using System directive, the simple name
                    /// Type binds to this constant rather than to System.Type. Code added here that
                    /// needs the reflection type must write System.Type in full.
                    /// </summary>
                    public const string Type = "AirInterface.Antenna.UHF.Miscellaneous.Type";
                    public const string Enable_DCPower = "AirInterface.Antenna.UHF.Miscellaneous.Enable_DCPower";
                }

                /// <summary>
                /// Each numbered struct repeats its own number in the string. Adding an antenna
                /// means writing a new struct and updating both of its strings by hand, since
                /// renaming or copying a struct never changes the text of a const.
                /// </summary>
                public struct No1
                {
                    public const string OutputPower = "AirInterface.Antenna.UHF.No1.OutputPower";
                    public const string RSSIFilter = "AirInterface.Antenna.UHF.No1.RSSIFilter";
                }

                public struct No2
                {
                    public const string OutputPower = "AirInterface.Antenna.UHF.No2.OutputPower";
                    public const string RSSIFilter = "AirInterface.Antenna.UHF.No2.RSSIFilter";
                }

                public struct No3
                {
                    public const string OutputPower = "AirInterface.Antenna.UHF.No3.OutputPower";
                    public const string RSSIFilter = "AirInterface.Antenna.UHF.No3.RSSIFilter";
                }

                public struct No4
                {
                    public const string OutputPower = "AirInterface.Antenna.UHF.No4.OutputPower";
                    public const string RSSIFilter = "AirInterface.Antenna.UHF.No4.RSSIFilter";
                }
            }
        }

        /// <summary>
        /// This Miscellaneous differs from the one under Antenna in the order of its segments. Its
        /// keys read "AirInterface.Miscellaneous.HF...", whereas the antenna keys read
        /// "AirInterface.Antenna.HF.Miscellaneous...". It contains only an HF struct.
        /// </summary>
        public struct Miscellaneous
        {
            public struct HF
            {
                /// <summary>
                /// A Modulation key appears both here and under ISO_15693, as
                /// "AirInterface.Miscellaneous.HF.Modulation" and
                /// "AirInterface.Miscellaneous.HF.ISO_15693.Modulation". Taking one for the other
                /// sets a different parameter.
                /// </summary>
                public const string Modulation = "AirInterface.Miscellaneous.HF.Modulation";
                public const string ReceiverChannel = "AirInterface.Miscellaneous.HF.ReceiverChannel";
                public const string ReceiverSensitivity = "AirInterface.Miscellaneous.HF.ReceiverSensitivity";

                /// <summary>
                /// ASK_Modulation, ICodeUID_ICodeEPC, ISO_15693_ICode1 and ISO_18000_3M3 each nest
                /// an ErrorHandling struct with one WeakCollision key. The leaf name is the same in
                /// all four, but the protocol segment makes each string unique.
                /// </summary>
                public struct ASK_Modulation
                {
                    public struct ErrorHandling
                    {
                        public const string WeakCollision = "AirInterface.Miscellaneous.HF.ASK_Modulation.ErrorHandling.WeakCollision";
                    }
                }

                public struct ICodeUID_ICodeEPC
                {
                    public struct ErrorHandling
                    {
                        public const string WeakCollision = "AirInterface.Miscellaneous.HF.ICodeUID_ICodeEPC.ErrorHandling.WeakCollision";
                    }
                }

                /// <summary>
                /// ISO_15693 carries Modulation and SubCarrier but no ErrorHandling struct. As a
                /// raw string, "AirInterface.Miscellaneous.HF.ISO_15693" is a prefix of the
                /// ISO_15693_ICode1 keys, so a prefix filter must include the trailing dot to keep
                /// the two apart.
                /// </summary>
                public struct ISO_15693
                {
                    public const string Modulation = "AirInterface.Miscellaneous.HF.ISO_15693.Modulation";
                    public const string SubCarrier = "AirInterface.Miscellaneous.HF.ISO_15693.SubCarrier";
                }

                public struct ISO_15693_ICode1
                {
                    public struct ErrorHandling
                    {
                        public const string WeakCollision = "AirInterface.Miscellaneous.HF.ISO_15693_ICode1.ErrorHandling.WeakCollision";
                    }
                }

                /// <summary>
                /// This ErrorHandling.WeakCollision is the last of the four protocol-specific keys.
                /// Its full string is
                /// "AirInterface.Miscellaneous.HF.ISO_18000_3M3.ErrorHandling.WeakCollision".
                /// </summary>
                public struct ISO_18000_3M3
                {
                    public struct ErrorHandling
                    {
                        public const string WeakCollision = "AirInterface.Miscellaneous.HF.ISO_18000_3M3.ErrorHandling.WeakCollision";
                    }
                }
            }
        }

        /// <summary>
        /// Multiplexer keys are split into three shared keys and separate HF and UHF branches.
        /// "AirInterface.Multiplexer.Enable" is a string prefix of
        /// "AirInterface.Multiplexer.EnableAntennas", so matching on these keys must compare whole
        /// strings.
        /// </summary>
        public struct Multiplexer
        {
            public const string Enable = "AirInterface.Multiplexer.Enable";
            public const string EnableAntennas = "AirInterface.Multiplexer.EnableAntennas";
            public const string SelectedDefaultAntenna = "AirInterface.Multiplexer.SelectedDefaultAntenna";

            /// <summary>
            /// The HF branch declares only External. Under it sit three channel-setup keys, eight
            /// numbered antennas and an Output group.
            /// </summary>
            public struct HF
            {
                public struct External
                {
                    public const string SwitchCondition = "AirInterface.Multiplexer.HF.External.SwitchCondition";
                    public const string InputChannelMode = "AirInterface.Multiplexer.HF.External.InputChannelMode";
                    public const string NoOfOutputChannels = "AirInterface.Multiplexer.HF.External.NoOfOutputChannels";

                    /// <summary>
                    /// No1 to No8 each hold one ActiveTime key of the form
                    /// "AirInterface.Multiplexer.HF.External.Antenna.No{n}.ActiveTime" for n from 1
                    /// to 8. The UHF Internal branch has a matching pattern that stops at No4.
                    /// </summary>
                    public struct Antenna
                    {
                        public struct No1
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No1.ActiveTime";
                        }

                        public struct No2
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No2.ActiveTime";
                        }

                        public struct No3
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No3.ActiveTime";
                        }

                        public struct No4
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No4.ActiveTime";
                        }

                        public struct No5
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No5.ActiveTime";
                        }

                        public struct No6
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No6.ActiveTime";
                        }

                        public struct No7
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No7.ActiveTime";
                        }

                        public struct No8
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No8.ActiveTime";
                        }
                    }

                    /// <summary>
                    /// Output declares only No2, so HF.External.Output.No1 does not compile. The
                    /// UHF External Output group, by contrast, runs from No1 to No4.
                    /// </summary>
                    public struct Output
                    {
                        public struct No2
                        {
                            public const string SelectedAntennas = "AirInterface.Multiplexer.HF.External.Output.No2.SelectedAntennas";
                        }
                    }
                }
            }

            /// <summary>
            /// UHF has both External and Internal. External holds only Output entries with
            /// SelectedAntennas, while Internal holds mode keys and numbered antennas. Neither
            /// branch copies the other's layout.
            /// </summary>
            public struct UHF
            {
                public struct External
                {
                    public struct Output
                    {
                        public struct No1
                        {
                            public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No1.SelectedAntennas";
                        }

                        public struct No2
                        {
                            public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No2.SelectedAntennas";
                        }

                        public struct No3
                        {
                            public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No3.SelectedAntennas";
                        }

                        public struct No4
                        {
                            public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No4.SelectedAntennas";
                        }
                    }
                }

                /// <summary>
                /// Internal places SelectedAntennas directly under itself, whereas External places
                /// it under each numbered Output. The two keys therefore differ in depth, for
                /// example "AirInterface.Multiplexer.UHF.Internal.SelectedAntennas" and
                /// "AirInterface.Multiplexer.UHF.External.Output.No1.SelectedAntennas".
                /// </summary>
                public struct Internal
                {
                    public const string SwitchCondition = "AirInterface.Multiplexer.UHF.Internal.SwitchCondition";
                    public const string AntennaSelectionMode = "AirInterface.Multiplexer.UHF.Internal.AntennaSelectionMode";
                    public const string NoOfAntennas = "AirInterface.Multiplexer.UHF.Internal.NoOfAntennas";
                    public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.Internal.SelectedAntennas";

                    /// <summary>
                    /// No1 to No4 each hold one ActiveTime key. The value for No3 is
                    /// "AirInterface.Multiplexer.UHF.Internal.Antenna.No3.ActiveTime".
                    /// </summary>
                    public struct Antenna
                    {
                        public struct No1
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No1.ActiveTime";
                        }

                        public struct No2
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No2.ActiveTime";
                        }

                        public struct No3
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No3.ActiveTime";
                        }

                        public struct No4
                        {
                            public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No4.ActiveTime";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Region declares only a UHF branch. Under it are one Regulation key and three groups, EU,
        /// FCC and Korea, each holding channel keys.
        /// </summary>
        public struct Region
        {
            public struct UHF
            {
                /// <summary>
                /// Regulation is a single key at UHF level. Nothing in this file connects its value
                /// to which regional group's keys are relevant.
                /// </summary>
                public const string Regulation = "AirInterface.Region.UHF.Regulation";

                /// <summary>
                /// EU.Channel groups four structs. Each of them carries the
                /// "AirInterface.Region.UHF.EU.Channel." prefix, including Morocco.
                /// </summary>
                public struct EU
                {
                    public struct Channel
                    {
                        public struct EN300220
                        {
                            public const string Disable_869MHz_FallbackChannel = "AirInterface.Region.UHF.EU.Channel.EN300220.Disable_869MHz_FallbackChannel";
                        }

                        /// <summary>
                        /// PreferredChannels declares NoOfChannels and exactly four slot keys,
                        /// ChannelNo1 to ChannelNo4. NoOfChannels is a plain key like the others,
                        /// and no bound between it and the slots is enforced here.
                        /// </summary>
                        public struct EN302208_4_ChannelPlan
                        {
                            public struct PreferredChannels
                            {
                                public const string NoOfChannels = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.NoOfChannels";
                                public const string ChannelNo1 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo1";
                                public const string ChannelNo2 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo2";
                                public const string ChannelNo3 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo3";
                                public const string ChannelNo4 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo4";
                            }
                        }

                        /// <summary>
                        /// Fifteen Enable keys: five for each of the 865, 866 and 867 name
                        /// prefixes, with suffixes 1, 3, 5, 7 and 9. Each is a separate string, so
                        /// enabling several means writing several keys.
                        /// </summary>
                        public struct EN302208_with_LBT
                        {
                            public const string Enable_865MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz1";
                            public const string Enable_865MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz3";
                            public const string Enable_865MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz5";
                            public const string Enable_865MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz7";
                            public const string Enable_865MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz9";
                            public const string Enable_866MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz1";
                            public const string Enable_866MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz3";
                            public const string Enable_866MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz5";
                            public const string Enable_866MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz7";
                            public const string Enable_866MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz9";
                            public const string Enable_867MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz1";
                            public const string Enable_867MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz3";
                            public const string Enable_867MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz5";
                            public const string Enable_867MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz7";
                            public const string Enable_867MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz9";
                        }

                        /// <summary>
                        /// Morocco holds a single ChannelNo1 key. Because it is nested in
                        /// EU.Channel, its string is
                        /// "AirInterface.Region.UHF.EU.Channel.Morocco.ChannelNo1".
                        /// </summary>
                        public struct Morocco
                        {
                            public const string ChannelNo1 = "AirInterface.Region.UHF.EU.Channel.Morocco.ChannelNo1";
                        }
                    }
                }

                /// <summary>
                /// FCC.Channel declares ChannelAllocationMode, UpperChannel and LowerChannel, and
                /// nests Japan inside itself. The Japan keys therefore carry the FCC segment, for
                /// example "AirInterface.Region.UHF.FCC.Channel.Japan.LowerChannel".
                /// </summary>
                public struct FCC
                {
                    public struct Channel
                    {
                        public const string ChannelAllocationMode = "AirInterface.Region.UHF.FCC.Channel.ChannelAllocationMode";
                        public const string UpperChannel = "AirInterface.Region.UHF.FCC.Channel.UpperChannel";
                        public const string LowerChannel = "AirInterface.Region.UHF.FCC.Channel.LowerChannel";

                        public struct Japan
                        {
                            /// <summary>
                            /// Japan declares LowerChannel before UpperChannel, the reverse of its
                            /// parent. Declaration order has no effect on the values.
                            /// </summary>
                            public const string LowerChannel = "AirInterface.Region.UHF.FCC.Channel.Japan.LowerChannel";
                            public const string UpperChannel = "AirInterface.Region.UHF.FCC.Channel.Japan.UpperChannel";
                        }
                    }
                }

                /// <summary>
                /// Korea sits beside EU and FCC rather than inside either. It repeats the same
                /// three leaf names as FCC.Channel, under its own prefix.
                /// </summary>
                public struct Korea
                {
                    public struct Channel
                    {
                        public const string LowerChannel = "AirInterface.Region.UHF.Korea.Channel.LowerChannel";
                        public const string UpperChannel = "AirInterface.Region.UHF.Korea.Channel.UpperChannel";
                        public const string ChannelAllocationMode = "AirInterface.Region.UHF.Korea.Channel.ChannelAllocationMode";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds the Barcode keys. Four general keys sit at the root, followed by Sensitivity and by
    /// one group each for one-dimensional and two-dimensional symbologies.
    /// </summary>
    public struct Barcode
    {
        public const string Aiming = "Barcode.Aiming";
        public const string Light = "Barcode.Light";
        public const string VideoReverse = "Barcode.VideoReverse";
        public const string ScanTime = "Barcode.ScanTime";

        public struct Sensitivity
        {
            /// <summary>
            /// Sensitivity holds a single Threshold key, "Barcode.Sensitivity.Threshold".
            /// </summary>
            public const string Threshold = "Barcode.Sensitivity.Threshold";
        }

        /// <summary>
        /// Type1D has twenty-two symbology structs, and each declares an Enable key. Thirteen of
        /// them also declare MinMessageLength and MaxMessageLength. The structs for EAN_13, EAN_8,
        /// GS1_DataBar, ISBN, ISSN, ITF_14, ITF_6, UPC_A and UPC_E do not, so code that builds
        /// length keys for every symbology hits strings that match no constant.
        /// </summary>
        public struct Type1D
        {
            public struct AIM_128
            {
                public const string Enable = "Barcode.Type1D.AIM_128.Enable";
                public const string MinMessageLength = "Barcode.Type1D.AIM_128.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.AIM_128.MaxMessageLength";
            }

            public struct Codabar
            {
                public const string Enable = "Barcode.Type1D.Codabar.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Codabar.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Codabar.MaxMessageLength";
                public const string Letter = "Barcode.Type1D.Codabar.Letter";
                public const string TransmitCheckDigit = "Barcode.Type1D.Codabar.TransmitCheckDigit";
                /// <summary>
                /// TransmitStartStopCharacters and StartStopCharacters are two distinct keys within
                /// Codabar. Their strings differ only by the "Transmit" part.
                /// </summary>
                public const string TransmitStartStopCharacters = "Barcode.Type1D.Codabar.TransmitStartStopCharacters";
                public const string StartStopCharacters = "Barcode.Type1D.Codabar.StartStopCharacters";
            }

            public struct Code_11
            {
                public const string Enable = "Barcode.Type1D.Code_11.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Code_11.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Code_11.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Code_11.TransmitCheckDigit";
                /// <summary>
                /// Code_11 and MSI_Plessey are the only Type1D structs with CheckDigitVerification
                /// next to TransmitCheckDigit.
                /// </summary>
                public const string CheckDigitVerification = "Barcode.Type1D.Code_11.CheckDigitVerification";
            }

            public struct Code_128
            {
                public const string Enable = "Barcode.Type1D.Code_128.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Code_128.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Code_128.MaxMessageLength";
            }

            public struct Code_39
            {
                public const string Enable = "Barcode.Type1D.Code_39.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Code_39.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Code_39.MaxMessageLength";
                public const string ASCIIDecode = "Barcode.Type1D.Code_39.ASCIIDecode";
                /// <summary>
                /// ConvertCode39ToCode32 and TransmitCode32Prefix live under Code_39, since no
                /// Code_32 struct is declared. Their strings therefore begin
                /// "Barcode.Type1D.Code_39.".
                /// </summary>
                public const string ConvertCode39ToCode32 = "Barcode.Type1D.Code_39.ConvertCode39ToCode32";
                public const string TransmitCode32Prefix = "Barcode.Type1D.Code_39.TransmitCode32Prefix";
                public const string TransmitCheckDigit = "Barcode.Type1D.Code_39.TransmitCheckDigit";
                public const string TransmitStartStopCharacters = "Barcode.Type1D.Code_39.TransmitStartStopCharacters";
            }

            public struct Code_93
            {
                public const string Enable = "Barcode.Type1D.Code_93.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Code_93.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Code_93.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Code_93.TransmitCheckDigit";
            }

            public struct EAN_13
            {
                public const string Enable = "Barcode.Type1D.EAN_13.Enable";
                public const string AddOnCodeRequired = "Barcode.Type1D.EAN_13.AddOnCodeRequired";
                /// <summary>
                /// EAN_13, ISBN, UPC_A and UPC_E name their add-on keys Enable2BitsAddendaCode and
                /// Enable5BitsAddendaCode. EAN_8 names them Enable2BitsExpandCharacters and
                /// Enable5BitsExpandCharacters, so the leaf names cannot be shared across structs.
                /// </summary>
                public const string Enable2BitsAddendaCode = "Barcode.Type1D.EAN_13.Enable2BitsAddendaCode";
                public const string Enable5BitsAddendaCode = "Barcode.Type1D.EAN_13.Enable5BitsAddendaCode";
                public const string TransmitCheckDigit = "Barcode.Type1D.EAN_13.TransmitCheckDigit";
            }

            public struct EAN_8
            {
                public const string Enable = "Barcode.Type1D.EAN_8.Enable";
                /// <summary>
                /// ExpandToEAN_13 exists only on EAN_8, and ExpandToUPC_A only on UPC_E.
                /// </summary>
                public const string ExpandToEAN_13 = "Barcode.Type1D.EAN_8.ExpandToEAN_13";
                public const string AddOnCodeRequired = "Barcode.Type1D.EAN_8.AddOnCodeRequired";
                public const string Enable2BitsExpandCharacters = "Barcode.Type1D.EAN_8.Enable2BitsExpandCharacters";
                public const string Enable5BitsExpandCharacters = "Barcode.Type1D.EAN_8.Enable5BitsExpandCharacters";
                public const string TransmitCheckDigit = "Barcode.Type1D.EAN_8.TransmitCheckDigit";
            }

            public struct GS1_DataBar
            {
                public const string Enable = "Barcode.Type1D.GS1_DataBar.Enable";
                public const string TransmitApplicationID = "Barcode.Type1D.GS1_DataBar.TransmitApplicationID";
            }

            public struct ISBN
            {
                public const string Enable = "Barcode.Type1D.ISBN.Enable";
                public const string AddOnCodeRequired = "Barcode.Type1D.ISBN.AddOnCodeRequired";
                public const string Enable2BitsAddendaCode = "Barcode.Type1D.ISBN.Enable2BitsAddendaCode";
                public const string Enable5BitsAddendaCode = "Barcode.Type1D.ISBN.Enable5BitsAddendaCode";
                /// <summary>
                /// Format is declared only under ISBN. ISSN, which follows, has just an Enable key.
                /// </summary>
                public const string Format = "Barcode.Type1D.ISBN.Format";
            }

            public struct ISSN
            {
                public const string Enable = "Barcode.Type1D.ISSN.Enable";
            }

            /// <summary>
            /// ITF_14 and ITF_6 hold only Enable. Their check-digit keys live under
            /// Interleaved_2of5 as TransmitCheckDigit_ITF_14 and TransmitCheckDigit_ITF_6.
            /// </summary>
            public struct ITF_14
            {
                public const string Enable = "Barcode.Type1D.ITF_14.Enable";
            }

            public struct ITF_6
            {
                public const string Enable = "Barcode.Type1D.ITF_6.Enable";
            }

            public struct Industrial_25
            {
                public const string Enable = "Barcode.Type1D.Industrial_25.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Industrial_25.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Industrial_25.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Industrial_25.TransmitCheckDigit";
            }

            public struct Interleaved_2of5
            {
                public const string Enable = "Barcode.Type1D.Interleaved_2of5.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Interleaved_2of5.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Interleaved_2of5.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit";
                /// <summary>
                /// These suffixed keys share the Interleaved_2of5 prefix with the plain
                /// TransmitCheckDigit. "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit" is
                /// therefore a string prefix of both, so whole-string comparison is needed.
                /// </summary>
                public const string TransmitCheckDigit_ITF_6 = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit_ITF_6";
                public const string TransmitCheckDigit_ITF_14 = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit_ITF_14";
            }

            public struct MSI_Plessey
            {
                public const string Enable = "Barcode.Type1D.MSI_Plessey.Enable";
                public const string MinMessageLength = "Barcode.Type1D.MSI_Plessey.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.MSI_Plessey.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.MSI_Plessey.TransmitCheckDigit";
                public const string CheckDigitVerification = "Barcode.Type1D.MSI_Plessey.CheckDigitVerification";
            }

            public struct Matrix_25
            {
                public const string Enable = "Barcode.Type1D.Matrix_25.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Matrix_25.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Matrix_25.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Matrix_25.TransmitCheckDigit";
            }

            /// <summary>
            /// Plessey and MSI_Plessey are separate structs with separate strings. Plessey lacks
            /// the CheckDigitVerification key that MSI_Plessey declares.
            /// </summary>
            public struct Plessey
            {
                public const string Enable = "Barcode.Type1D.Plessey.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Plessey.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Plessey.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Plessey.TransmitCheckDigit";
            }

            public struct Standard_25
            {
                public const string Enable = "Barcode.Type1D.Standard_25.Enable";
                public const string MinMessageLength = "Barcode.Type1D.Standard_25.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.Standard_25.MaxMessageLength";
                public const string TransmitCheckDigit = "Barcode.Type1D.Standard_25.TransmitCheckDigit";
            }

            public struct UCC_EAN_128
            {
                public const string Enable = "Barcode.Type1D.UCC_EAN_128.Enable";
                public const string MinMessageLength = "Barcode.Type1D.UCC_EAN_128.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type1D.UCC_EAN_128.MaxMessageLength";
            }

            public struct UPC_A
            {
                public const string Enable = "Barcode.Type1D.UPC_A.Enable";
                public const string AddOnCodeRequired = "Barcode.Type1D.UPC_A.AddOnCodeRequired";
                public const string Enable2BitsAddendaCode = "Barcode.Type1D.UPC_A.Enable2BitsAddendaCode";
                public const string Enable5BitsAddendaCode = "Barcode.Type1D.UPC_A.Enable5BitsAddendaCode";
                public const string TransmitCheckDigit = "Barcode.Type1D.UPC_A.TransmitCheckDigit";
                /// <summary>
                /// TransmitPrecursor is declared only on UPC_A and UPC_E.
                /// </summary>
                public const string TransmitPrecursor = "Barcode.Type1D.UPC_A.TransmitPrecursor";
            }

            public struct UPC_E
            {
                public const string Enable = "Barcode.Type1D.UPC_E.Enable";
                public const string ExpandToUPC_A = "Barcode.Type1D.UPC_E.ExpandToUPC_A";
                public const string AddOnCodeRequired = "Barcode.Type1D.UPC_E.AddOnCodeRequired";
                public const string Enable2BitsAddendaCode = "Barcode.Type1D.UPC_E.Enable2BitsAddendaCode";
                public const string Enable5BitsAddendaCode = "Barcode.Type1D.UPC_E.Enable5BitsAddendaCode";
                public const string TransmitCheckDigit = "Barcode.Type1D.UPC_E.TransmitCheckDigit";
                public const string TransmitPrecursor = "Barcode.Type1D.UPC_E.TransmitPrecursor";
            }
        }

        /// <summary>
        /// Type2D has four structs, and each declares Enable, the two length keys, ForwardBackward
        /// and SingleTwin. DataMatrix, PDF417 and QR_Code add CharacterEncoding and
        /// EnableECIOutput, and DataMatrix alone adds DisableRectangularSymbols and MirrorImages.
        /// </summary>
        public struct Type2D
        {
            public struct Chinese_Sensible_Code
            {
                public const string Enable = "Barcode.Type2D.Chinese_Sensible_Code.Enable";
                public const string MinMessageLength = "Barcode.Type2D.Chinese_Sensible_Code.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type2D.Chinese_Sensible_Code.MaxMessageLength";
                public const string ForwardBackward = "Barcode.Type2D.Chinese_Sensible_Code.ForwardBackward";
                public const string SingleTwin = "Barcode.Type2D.Chinese_Sensible_Code.SingleTwin";
            }

            public struct DataMatrix
            {
                public const string Enable = "Barcode.Type2D.DataMatrix.Enable";
                public const string MinMessageLength = "Barcode.Type2D.DataMatrix.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type2D.DataMatrix.MaxMessageLength";
                public const string CharacterEncoding = "Barcode.Type2D.DataMatrix.CharacterEncoding";
                public const string DisableRectangularSymbols = "Barcode.Type2D.DataMatrix.DisableRectangularSymbols";
                public const string MirrorImages = "Barcode.Type2D.DataMatrix.MirrorImages";
                public const string EnableECIOutput = "Barcode.Type2D.DataMatrix.EnableECIOutput";
                public const string ForwardBackward = "Barcode.Type2D.DataMatrix.ForwardBackward";
                public const string SingleTwin = "Barcode.Type2D.DataMatrix.SingleTwin";
            }

            public struct PDF417
            {
                public const string Enable = "Barcode.Type2D.PDF417.Enable";
                public const string MinMessageLength = "Barcode.Type2D.PDF417.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type2D.PDF417.MaxMessageLength";
                public const string CharacterEncoding = "Barcode.Type2D.PDF417.CharacterEncoding";
                public const string EnableECIOutput = "Barcode.Type2D.PDF417.EnableECIOutput";
                public const string ForwardBackward = "Barcode.Type2D.PDF417.ForwardBackward";
                public const string SingleTwin = "Barcode.Type2D.PDF417.SingleTwin";
            }

            public struct QR_Code
            {
                public const string Enable = "Barcode.Type2D.QR_Code.Enable";
                public const string MinMessageLength = "Barcode.Type2D.QR_Code.MinMessageLength";
                public const string MaxMessageLength = "Barcode.Type2D.QR_Code.MaxMessageLength";
                public const string CharacterEncoding = "Barcode.Type2D.QR_Code.CharacterEncoding";
                public const string EnableECIOutput = "Barcode.Type2D.QR_Code.EnableECIOutput";
                public const string ForwardBackward = "Barcode.Type2D.QR_Code.ForwardBackward";
                public const string SingleTwin = "Barcode.Type2D.QR_Code.SingleTwin";
            }
        }
    }

    /// <summary>
    /// Clock holds only NetworkTimeProtocol, with Mode and TriggerTime keys and an IPv4 group. The
    /// address itself is not stored here; the constants name only the parameters.
    /// </summary>
    public struct Clock
    {
        public struct NetworkTimeProtocol
        {
            public const string Mode = "Clock.NetworkTimeProtocol.Mode";
            public const string TriggerTime = "Clock.NetworkTimeProtocol.TriggerTime";

            public struct IPv4
            {
                /// <summary>
                /// IPv4 holds the only address key in this file,
                /// "Clock.NetworkTimeProtocol.IPv4.IPAddress".
                /// </summary>
                public const string IPAddress = "Clock.NetworkTimeProtocol.IPv4.IPAddress";
            }
        }
    }

    /// <summary>
    /// Device holds one key, "Device.Identifier.ScannerID", nested under Identifier.
    /// </summary>
    public struct Device
    {
        public struct Identifier
        {
            public const string ScannerID = "Device.Identifier.ScannerID";
        }
    }
}
