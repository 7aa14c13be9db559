/*
 * Defines host-interface key strings in nested structs, each value spelling out its own access
 * path, e.g. HostInterface.LAN.IPv4.SubnetMask. Many names repeat across groups, such as
 * PortNumber, Hostname, IPv4 and Keepalive under both LAN and WLAN, and stay distinct only through
 * their prefix segments. The structs carry no state, and because the members are const their
 * values are compiled into every caller.
 */
namespace NORTAVIO.Core.ReaderConfig
{
    /// <summary>
    /// The top-level Interfaces key and the six Enable_ flags have two segments only; every other
    /// key sits in a nested group and gains at least one more segment.
    /// </summary>
    public struct HostInterface
    {
        public const string Interfaces = "HostInterface.Interfaces";
        public const string Enable_RS232 = "HostInterface.Enable_RS232";
        public const string Enable_RS4xx = "HostInterface.Enable_RS4xx";
        public const string Enable_LAN = "HostInterface.Enable_LAN";
        public const string Enable_WLAN = "HostInterface.Enable_WLAN";
        public const string Enable_USB = "HostInterface.Enable_USB";
        public const string Enable_Discovery = "HostInterface.Enable_Discovery";

        /// <summary>
        /// Bluetooth nests its own HID group. USB also has an HID group with a KeyStroke_Delay key,
        /// but the two values differ in their second segment, Bluetooth versus USB.
        /// </summary>
        public struct Bluetooth
        {
            public const string DestinationAddress = "HostInterface.Bluetooth.DestinationAddress";
            public const string DeviceName = "HostInterface.Bluetooth.DeviceName";
            public const string NameSuffix = "HostInterface.Bluetooth.NameSuffix";
            /// <summary>
            /// The value is only the dotted key name, HostInterface.Bluetooth.Key, as with PIN
            /// below; it holds no key material.
            /// </summary>
            public const string Key = "HostInterface.Bluetooth.Key";
            public const string PIN = "HostInterface.Bluetooth.PIN";
            public const string PowerOnTime = "HostInterface.Bluetooth.PowerOnTime";

            public struct HID
            {
                public const string KeyStroke_Delay = "HostInterface.Bluetooth.HID.KeyStroke_Delay";
                public const string AutoReconnect = "HostInterface.Bluetooth.HID.AutoReconnect";
            }
        }

        public struct DataClock
        {
            public const string Format = "HostInterface.DataClock.Format";

            /// <summary>
            /// The three Wiegand keys have four segments, while Format sits one level up under
            /// DataClock with three.
            /// </summary>
            public struct Wiegand
            {
                public const string Delay = "HostInterface.DataClock.Wiegand.Delay";
                public const string PulseWidth = "HostInterface.DataClock.Wiegand.PulseWidth";
                public const string PulseInterval = "HostInterface.DataClock.Wiegand.PulseInterval";
            }
        }

        /// <summary>
        /// IrDA holds only the nested AccessPassword group, so both of its keys have four segments.
        /// </summary>
        public struct IrDA
        {
            public struct AccessPassword
            {
                public const string Enable = "HostInterface.IrDA.AccessPassword.Enable";
                /// <summary>
                /// Like every constant here, the value is the key's own path text, not a password.
                /// </summary>
                public const string Password = "HostInterface.IrDA.AccessPassword.Password";
            }
        }

        /// <summary>
        /// LAN declares PortNumber at three depths: HostInterface.LAN.PortNumber,
        /// HostInterface.LAN.IPv4.PortNumber and HostInterface.LAN.LocalHost.PortNumber are three
        /// separate strings, so the access path written decides which key is used.
        /// </summary>
        public struct LAN
        {
            /// <summary>
            /// Named Disable, while Hostname and Keepalive use Enable; the constant is still just
            /// the key text HostInterface.LAN.Autonegotiation.Disable.
            /// </summary>
            public struct Autonegotiation
            {
                public const string Disable = "HostInterface.LAN.Autonegotiation.Disable";
                public const string Duplex = "HostInterface.LAN.Autonegotiation.Duplex";
                public const string Speed = "HostInterface.LAN.Autonegotiation.Speed";
            }

            public struct Hostname
            {
                public const string Enable = "HostInterface.LAN.Hostname.Enable";
                public const string Length = "HostInterface.LAN.Hostname.Length";
                public const string Name = "HostInterface.LAN.Hostname.Name";
            }

            /// <summary>
            /// LAN.IPv4 and WLAN.IPv4 overlap but are not equal: LAN adds Speed, while WLAN adds
            /// DNS1 and DNS2.
            /// </summary>
            public struct IPv4
            {
                public const string Enable_IPv4 = "HostInterface.LAN.IPv4.Enable_IPv4";
                public const string IPAddress = "HostInterface.LAN.IPv4.IPAddress";
                public const string PortNumber = "HostInterface.LAN.IPv4.PortNumber";
                public const string SubnetMask = "HostInterface.LAN.IPv4.SubnetMask";
                public const string GatewayAddress = "HostInterface.LAN.IPv4.GatewayAddress";
                public const string Enable_DHCP = "HostInterface.LAN.IPv4.Enable_DHCP";
                public const string Speed = "HostInterface.LAN.IPv4.Speed";
                public const string TCP_UserTimeout = "HostInterface.LAN.IPv4.TCP_UserTimeout";
            }

            /// <summary>
            /// Same four members as WLAN.Keepalive; only the LAN or WLAN segment separates the
            /// values.
            /// </summary>
            public struct Keepalive
            {
                public const string Enable = "HostInterface.LAN.Keepalive.Enable";
                public const string RetransmissionCount = "HostInterface.LAN.Keepalive.RetransmissionCount";
                public const string IdleTime = "HostInterface.LAN.Keepalive.IdleTime";
                public const string IntervalTime = "HostInterface.LAN.Keepalive.IntervalTime";
            }

            public struct LocalHost
            {
                public const string PortNumber = "HostInterface.LAN.LocalHost.PortNumber";
            }

            public const string PortNumber = "HostInterface.LAN.PortNumber";
        }

        public struct Miscellaneous
        {
            public const string ProtocolSelection = "HostInterface.Miscellaneous.ProtocolSelection";
        }

        public struct MultiDropBus
        {
            public const string DeviceAddress = "HostInterface.MultiDropBus.DeviceAddress";
            public const string TerminalID = "HostInterface.MultiDropBus.TerminalID";
        }

        /// <summary>
        /// Baudrate and FlashloaderBaudrate are two different keys. The nested RS4xx group adds one
        /// key with a fourth segment.
        /// </summary>
        public struct Serial
        {
            public const string BusAddress = "HostInterface.Serial.BusAddress";
            public const string Baudrate = "HostInterface.Serial.Baudrate";
            public const string Frame = "HostInterface.Serial.Frame";
            public const string Parity = "HostInterface.Serial.Parity";
            public const string Databits = "HostInterface.Serial.Databits";
            public const string Stopbits = "HostInterface.Serial.Stopbits";
            public const string ProtocolStartSynchronizationTime = "HostInterface.Serial.ProtocolStartSynchronizationTime";
            public const string FlashloaderBaudrate = "HostInterface.Serial.FlashloaderBaudrate";

            public struct RS4xx
            {
                public const string Enable_TerminationResistors = "HostInterface.Serial.RS4xx.Enable_TerminationResistors";
            }
        }

        public struct USB
        {
            public const string Enable_UniformDeviceID = "HostInterface.USB.Enable_UniformDeviceID";

            public struct HID
            {
                public const string KeyStroke_Delay = "HostInterface.USB.HID.KeyStroke_Delay";
            }
        }

        /// <summary>
        /// WLAN declares PortNumber both directly and under IPv4, giving two distinct keys, as
        /// under LAN.
        /// </summary>
        public struct WLAN
        {
            public const string PortNumber = "HostInterface.WLAN.PortNumber";
            public const string NetworkType = "HostInterface.WLAN.NetworkType";
            public const string AdHocChannel = "HostInterface.WLAN.AdHocChannel";
            public const string FrequencyBand = "HostInterface.WLAN.FrequencyBand";
            public const string Region = "HostInterface.WLAN.Region";

            public struct AccessPoint
            {
                public const string Channel = "HostInterface.WLAN.AccessPoint.Channel";
                public const string SecurityMode = "HostInterface.WLAN.AccessPoint.SecurityMode";
                public const string Enable_HTTPServer = "HostInterface.WLAN.AccessPoint.Enable_HTTPServer";
            }

            public struct Hostname
            {
                public const string Enable = "HostInterface.WLAN.Hostname.Enable";
                public const string Length = "HostInterface.WLAN.Hostname.Length";
                public const string Name = "HostInterface.WLAN.Hostname.Name";
            }

            public struct IPv4
            {
                public const string Enable_IPv4 = "HostInterface.WLAN.IPv4.Enable_IPv4";
                public const string IPAddress = "HostInterface.WLAN.IPv4.IPAddress";
                public const string PortNumber = "HostInterface.WLAN.IPv4.PortNumber";
                public const string SubnetMask = "HostInterface.WLAN.IPv4.SubnetMask";
                public const string GatewayAddress = "HostInterface.WLAN.IPv4.GatewayAddress";
                public const string DNS1 = "HostInterface.WLAN.IPv4.DNS1";
                public const string DNS2 = "HostInterface.WLAN.IPv4.DNS2";
                public const string Enable_DHCP = "HostInterface.WLAN.IPv4.Enable_DHCP";
                public const string TCP_UserTimeout = "HostInterface.WLAN.IPv4.TCP_UserTimeout";
            }

            public struct Keepalive
            {
                public const string Enable = "HostInterface.WLAN.Keepalive.Enable";
                public const string RetransmissionCount = "HostInterface.WLAN.Keepalive.RetransmissionCount";
                public const string IdleTime = "HostInterface.WLAN.Keepalive.IdleTime";
                public const string IntervalTime = "HostInterface.WLAN.Keepalive.IntervalTime";
            }
            
            /// <summary>
            /// Security has two direct keys and five nested groups. WEP, WPA and WPA2 each hold a
            /// KeyLength and Key pair whose values differ only in that group segment.
            /// </summary>
            public struct Security
            {
                public const string AuthenticationType = "HostInterface.WLAN.Security.AuthenticationType";
                public const string EncryptionType = "HostInterface.WLAN.Security.EncryptionType";

                public struct EAP
                {
                    public const string Method = "HostInterface.WLAN.Security.EAP.Method";
                    public const string InnerMethod = "HostInterface.WLAN.Security.EAP.InnerMethod";
                    public const string UserID = "HostInterface.WLAN.Security.EAP.UserID";
                    public const string UserPassword = "HostInterface.WLAN.Security.EAP.UserPassword";
                    public const string Enable_OKC = "HostInterface.WLAN.Security.EAP.Enable_OKC";
                }

                /// <summary>
                /// The value has five segments,
                /// HostInterface.WLAN.Security.ServiceSetIdentifier.SSID, with Enable and Length
                /// beside it in the same group.
                /// </summary>
                public struct ServiceSetIdentifier
                {
                    public const string Enable = "HostInterface.WLAN.Security.ServiceSetIdentifier.Enable";
                    public const string Length = "HostInterface.WLAN.Security.ServiceSetIdentifier.Length";
                    public const string SSID = "HostInterface.WLAN.Security.ServiceSetIdentifier.SSID";
                }

                public struct WEP
                {
                    public const string KeyLength = "HostInterface.WLAN.Security.WEP.KeyLength";
                    public const string Key = "HostInterface.WLAN.Security.WEP.Key";
                }

                public struct WPA
                {
                    public const string KeyLength = "HostInterface.WLAN.Security.WPA.KeyLength";
                    public const string Key = "HostInterface.WLAN.Security.WPA.Key";
                }

                public struct WPA2
                {
                    public const string KeyLength = "HostInterface.WLAN.Security.WPA2.KeyLength";
                    public const string Key = "HostInterface.WLAN.Security.WPA2.Key";
                }

            }
        }

    }
}
