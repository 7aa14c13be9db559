/*
 * Groups string constants into nested structs so that a caller can write a key such as
 * DigitalIO.Signaler.LED.Red.IdleState and get that same dotted text as the value. Each constant's
 * value is built from its enclosing struct names, outermost first, joined by dots and ending in
 * the constant's own name, so the C# access path and the string read alike. The structs hold no
 * instance fields and no methods and serve only as nested scopes for the constants. Because the
 * members are const, C# copies their values into every compiled caller, so changing a value means
 * recompiling each assembly that uses it.
 */
namespace NORTAVIO.Core.ReaderConfig
{
    /// <summary>
    /// Outer scope whose nested groups Input, Output, Relay, Button, Signaler and Miscellaneous
    /// supply the second segment of each key, as Output does in DigitalIO.Output.OfflineDelay. The
    /// language allows an instance of this struct to be created, but an instance holds nothing,
    /// since every member is a static constant.
    /// </summary>
    public struct DigitalIO
    {
        /// <summary>
        /// Holds five numbered groups, No1 to No5, each with a single Mode key, so the five values
        /// differ only in the number segment, e.g. DigitalIO.Input.No3.Mode. No No6 is declared, so
        /// referring to one fails at compile time instead of yielding a wrong string at run time.
        /// </summary>
        public struct Input
        {
            public struct No1
            {
                /// <summary>
                /// No2 to No5 repeat this shape. A new input group keeps working only if its value
                /// is written out to match its access path by hand, because nothing here checks
                /// that the text and the path agree.
                /// </summary>
                public const string Mode = "DigitalIO.Input.No1.Mode";
            }

            public struct No2
            {
                public const string Mode = "DigitalIO.Input.No2.Mode";
            }

            public struct No3
            {
                public const string Mode = "DigitalIO.Input.No3.Mode";
            }

            public struct No4
            {
                public const string Mode = "DigitalIO.Input.No4.Mode";
            }

            public struct No5
            {
                public const string Mode = "DigitalIO.Input.No5.Mode";
            }
        }

        /// <summary>
        /// Output keys sit at two levels: OfflineDelay and TagDetectActiveTime lie directly under
        /// Output and have no number segment, while the numbered groups below carry the keys for
        /// one output each.
        /// </summary>
        public struct Output
        {
            /// <summary>
            /// Two segments after the prefix, DigitalIO.Output.OfflineDelay, unlike the numbered
            /// keys such as DigitalIO.Output.No1.OfflineState, which add the number segment before
            /// the last name.
            /// </summary>
            public const string OfflineDelay = "DigitalIO.Output.OfflineDelay";
            public const string TagDetectActiveTime = "DigitalIO.Output.TagDetectActiveTime";

            /// <summary>
            /// No1 and No2 declare the same nine keys, counting those in the nested AccessMode and
            /// ReadEventActivation groups. No3 has only OnlineState, OfflineState and
            /// TagDetectState, so code written against No1 will not compile if No3 is swapped in
            /// for a key such as IdleMode.
            /// </summary>
            public struct No1
            {
                public const string OnlineState = "DigitalIO.Output.No1.OnlineState";
                public const string IdleMode = "DigitalIO.Output.No1.IdleMode";
                public const string IdleFlashMode = "DigitalIO.Output.No1.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Output.No1.SettlingTime";
                public const string OfflineState = "DigitalIO.Output.No1.OfflineState";

                /// <summary>
                /// A nested struct adds a segment, so this value is
                /// DigitalIO.Output.No1.AccessMode.AccessActiveTime, five dot-separated parts
                /// instead of the four of a key declared directly in No1.
                /// </summary>
                public struct AccessMode
                {
                    public const string AccessActiveTime = "DigitalIO.Output.No1.AccessMode.AccessActiveTime";
                }

                /// <summary>
                /// Holds one key, AntennaNo. The same ReadEventActivation group with the same key
                /// also appears under Output.No2 and under every Relay group, each value kept apart
                /// by its own prefix.
                /// </summary>
                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Output.No1.ReadEventActivation.AntennaNo";
                }

                /// <summary>
                /// Declared after the nested structs. The order of const members has no effect on
                /// their values, so this key's place inside the struct can move freely.
                /// </summary>
                public const string TagDetectState = "DigitalIO.Output.No1.TagDetectState";
                public const string ActiveState = "DigitalIO.Output.No1.ActiveState";
            }

            public struct No2
            {
                public const string OnlineState = "DigitalIO.Output.No2.OnlineState";
                public const string IdleMode = "DigitalIO.Output.No2.IdleMode";
                public const string IdleFlashMode = "DigitalIO.Output.No2.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Output.No2.SettlingTime";
                public const string OfflineState = "DigitalIO.Output.No2.OfflineState";

                public struct AccessMode
                {
                    public const string AccessActiveTime = "DigitalIO.Output.No2.AccessMode.AccessActiveTime";
                }

                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Output.No2.ReadEventActivation.AntennaNo";
                }

                public const string TagDetectState = "DigitalIO.Output.No2.TagDetectState";
                public const string ActiveState = "DigitalIO.Output.No2.ActiveState";
            }

            /// <summary>
            /// Only three keys, each named like a state key in No1 and No2; there is no IdleMode,
            /// SettlingTime, AccessMode or ReadEventActivation entry for this output.
            /// </summary>
            public struct No3
            {
                public const string OnlineState = "DigitalIO.Output.No3.OnlineState";
                public const string OfflineState = "DigitalIO.Output.No3.OfflineState";
                public const string TagDetectState = "DigitalIO.Output.No3.TagDetectState";
            }
        }

        /// <summary>
        /// The relay groups shrink with the number. No1 has nine keys counting nested ones, No2 and
        /// No3 have five each, and No4 has four. Each group must be checked for the key before it
        /// is referenced.
        /// </summary>
        public struct Relay
        {
            public struct No1
            {
                public const string IdleMode = "DigitalIO.Relay.No1.IdleMode";
                public const string ActiveState = "DigitalIO.Relay.No1.ActiveState";
                public const string OfflineState = "DigitalIO.Relay.No1.OfflineState";
                public const string OnlineState = "DigitalIO.Relay.No1.OnlineState";
                public const string TagDetectState = "DigitalIO.Relay.No1.TagDetectState";
                public const string IdleFlashMode = "DigitalIO.Relay.No1.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Relay.No1.SettlingTime";

                public struct AccessMode
                {
                    public const string AccessActiveTime = "DigitalIO.Relay.No1.AccessMode.AccessActiveTime";
                }

                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Relay.No1.ReadEventActivation.AntennaNo";
                }
            }

            /// <summary>
            /// Unlike Relay.No1, this group has no AccessMode group and no OfflineState,
            /// OnlineState or TagDetectState key. It keeps IdleMode, ActiveState, IdleFlashMode,
            /// SettlingTime and the nested AntennaNo.
            /// </summary>
            public struct No2
            {
                public const string IdleMode = "DigitalIO.Relay.No2.IdleMode";
                public const string ActiveState = "DigitalIO.Relay.No2.ActiveState";
                public const string IdleFlashMode = "DigitalIO.Relay.No2.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Relay.No2.SettlingTime";

                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Relay.No2.ReadEventActivation.AntennaNo";
                }

            }

            public struct No3
            {
                public const string IdleMode = "DigitalIO.Relay.No3.IdleMode";
                public const string ActiveState = "DigitalIO.Relay.No3.ActiveState";
                public const string IdleFlashMode = "DigitalIO.Relay.No3.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Relay.No3.SettlingTime";

                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Relay.No3.ReadEventActivation.AntennaNo";
                }

            }

            /// <summary>
            /// No4 lacks the ActiveState key found in No1 to No3. ReadEventActivation.AntennaNo is
            /// the only nested key present in all four relay groups.
            /// </summary>
            public struct No4
            {
                public const string IdleMode = "DigitalIO.Relay.No4.IdleMode";
                public const string IdleFlashMode = "DigitalIO.Relay.No4.IdleFlashMode";
                public const string SettlingTime = "DigitalIO.Relay.No4.SettlingTime";

                public struct ReadEventActivation
                {
                    public const string AntennaNo = "DigitalIO.Relay.No4.ReadEventActivation.AntennaNo";
                }
            }

        }

        /// <summary>
        /// Left, Right and Trigger each carry Function, TransferStringLength and TransferString.
        /// They differ in their Enable_ key: Enable_PowerOff for Left and Right,
        /// Enable_UnlockTrigger for Trigger.
        /// </summary>
        public struct Button
        {
            public struct Left
            {
                /// <summary>
                /// The underscore stays in the value as written,
                /// DigitalIO.Button.Left.Enable_PowerOff, so any text match on the key must keep
                /// it.
                /// </summary>
                public const string Enable_PowerOff = "DigitalIO.Button.Left.Enable_PowerOff";
                public const string Function = "DigitalIO.Button.Left.Function";
                /// <summary>
                /// TransferStringLength and TransferString are two separate constants; nothing in
                /// this struct links the value stored under one key to the value stored under the
                /// other.
                /// </summary>
                public const string TransferStringLength = "DigitalIO.Button.Left.TransferStringLength";
                public const string TransferString = "DigitalIO.Button.Left.TransferString";
            }

            public struct Right
            {
                public const string Enable_PowerOff = "DigitalIO.Button.Right.Enable_PowerOff";
                public const string Function = "DigitalIO.Button.Right.Function";
                public const string TransferStringLength = "DigitalIO.Button.Right.TransferStringLength";
                public const string TransferString = "DigitalIO.Button.Right.TransferString";
            }

            public struct Trigger
            {
                /// <summary>
                /// Only Trigger has this key, and only Left and Right have Enable_PowerOff, so the
                /// three button groups cannot be handled through one shared set of key names.
                /// </summary>
                public const string Enable_UnlockTrigger = "DigitalIO.Button.Trigger.Enable_UnlockTrigger";
                public const string Function = "DigitalIO.Button.Trigger.Function";
                public const string TransferStringLength = "DigitalIO.Button.Trigger.TransferStringLength";
                public const string TransferString = "DigitalIO.Button.Trigger.TransferString";
            }
        }

        /// <summary>
        /// Signaler mixes four direct keys with nested groups for Buzzer, EventSource, LED,
        /// TrafficLight and Vibrator. The direct keys carry no device segment, e.g.
        /// DigitalIO.Signaler.AlarmTimeout.
        /// </summary>
        public struct Signaler
        {
            /// <summary>
            /// Shares its last segment with DigitalIO.Output.OfflineDelay; the Signaler and Output
            /// segments keep the two strings distinct.
            /// </summary>
            public const string OfflineDelay = "DigitalIO.Signaler.OfflineDelay";
            public const string Enable_StartupSignal = "DigitalIO.Signaler.Enable_StartupSignal";
            public const string TagDetectActiveTime = "DigitalIO.Signaler.TagDetectActiveTime";
            public const string AlarmTimeout = "DigitalIO.Signaler.AlarmTimeout";

            /// <summary>
            /// Buzzer carries five state keys, four flash-frequency keys, ActivationTime and
            /// ActivationSources, plus an AccessMode group of five keys. The same five AccessMode
            /// members recur under LED.Blue, LED.Green and LED.Red.
            /// </summary>
            public struct Buzzer
            {
                public const string IdleState = "DigitalIO.Signaler.Buzzer.IdleState";
                public const string ActiveState = "DigitalIO.Signaler.Buzzer.ActiveState";
                public const string OfflineState = "DigitalIO.Signaler.Buzzer.OfflineState";
                public const string OnlineState = "DigitalIO.Signaler.Buzzer.OnlineState";
                public const string TagDetectState = "DigitalIO.Signaler.Buzzer.TagDetectState";
                public const string IdleFlashFrequency = "DigitalIO.Signaler.Buzzer.IdleFlashFrequency";
                public const string ActiveFlashFrequency = "DigitalIO.Signaler.Buzzer.ActiveFlashFrequency";
                public const string InputFlashFrequency = "DigitalIO.Signaler.Buzzer.InputFlashFrequency";
                public const string OfflineFlashFrequency = "DigitalIO.Signaler.Buzzer.OfflineFlashFrequency";
                public const string ActivationTime = "DigitalIO.Signaler.Buzzer.ActivationTime";
                public const string ActivationSources = "DigitalIO.Signaler.Buzzer.ActivationSources";

                public struct AccessMode
                {
                    public const string AccessState = "DigitalIO.Signaler.Buzzer.AccessMode.AccessState";
                    public const string AccessDeniedState = "DigitalIO.Signaler.Buzzer.AccessMode.AccessDeniedState";
                    public const string AccessActiveTime = "DigitalIO.Signaler.Buzzer.AccessMode.AccessActiveTime";
                    public const string AccessDeniedActiveTime = "DigitalIO.Signaler.Buzzer.AccessMode.AccessDeniedActiveTime";
                    public const string AlarmState = "DigitalIO.Signaler.Buzzer.AccessMode.AlarmState";
                }

            }


            /// <summary>
            /// Six keys, with Input2 declared before Input1. Declaration order does not matter for
            /// const values, and each value still ends in its own member name.
            /// </summary>
            public struct EventSource
            {
                public const string OfflineDetect = "DigitalIO.Signaler.EventSource.OfflineDetect";
                public const string TagDetect = "DigitalIO.Signaler.EventSource.TagDetect";
                public const string StartupSignal = "DigitalIO.Signaler.EventSource.StartupSignal";
                public const string Input2 = "DigitalIO.Signaler.EventSource.Input2";
                public const string Input1 = "DigitalIO.Signaler.EventSource.Input1";
                public const string Input3 = "DigitalIO.Signaler.EventSource.Input3";
            }

            /// <summary>
            /// LED has its own Mode key and then groups by colour and by number. The colour and
            /// number groups do not share one member set, so each group must be checked before a
            /// key is referenced.
            /// </summary>
            public struct LED
            {

                /// <summary>
                /// Sits directly under LED, so its value has four segments,
                /// DigitalIO.Signaler.LED.Mode, and is not tied to any colour or number group.
                /// </summary>
                public const string Mode = "DigitalIO.Signaler.LED.Mode";

                /// <summary>
                /// Blue has two flash-frequency keys, IdleFlashFrequency and ActiveFlashFrequency,
                /// while Green and Red also declare InputFlashFrequency and OfflineFlashFrequency.
                /// </summary>
                public struct Blue
                {
                    public const string IdleState = "DigitalIO.Signaler.LED.Blue.IdleState";
                    public const string ActiveState = "DigitalIO.Signaler.LED.Blue.ActiveState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.Blue.OfflineState";
                    public const string OnlineState = "DigitalIO.Signaler.LED.Blue.OnlineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.Blue.TagDetectState";
                    public const string IdleFlashFrequency = "DigitalIO.Signaler.LED.Blue.IdleFlashFrequency";
                    public const string ActivationTime = "DigitalIO.Signaler.LED.Blue.ActivationTime";
                    public const string ActiveFlashFrequency = "DigitalIO.Signaler.LED.Blue.ActiveFlashFrequency";

                    public struct AccessMode
                    {
                        public const string AccessState = "DigitalIO.Signaler.LED.Blue.AccessMode.AccessState";
                        public const string AccessDeniedState = "DigitalIO.Signaler.LED.Blue.AccessMode.AccessDeniedState";
                        public const string AccessActiveTime = "DigitalIO.Signaler.LED.Blue.AccessMode.AccessActiveTime";
                        public const string AccessDeniedActiveTime = "DigitalIO.Signaler.LED.Blue.AccessMode.AccessDeniedActiveTime";
                        public const string AlarmState = "DigitalIO.Signaler.LED.Blue.AccessMode.AlarmState";
                    }
                }

                /// <summary>
                /// Green and Red declare the same ten direct keys and the same AccessMode group;
                /// only the colour segment separates their values.
                /// </summary>
                public struct Green
                {
                    public const string IdleState = "DigitalIO.Signaler.LED.Green.IdleState";
                    public const string ActiveState = "DigitalIO.Signaler.LED.Green.ActiveState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.Green.OfflineState";
                    public const string OnlineState = "DigitalIO.Signaler.LED.Green.OnlineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.Green.TagDetectState";
                    public const string IdleFlashFrequency = "DigitalIO.Signaler.LED.Green.IdleFlashFrequency";
                    public const string ActiveFlashFrequency = "DigitalIO.Signaler.LED.Green.ActiveFlashFrequency";
                    public const string InputFlashFrequency = "DigitalIO.Signaler.LED.Green.InputFlashFrequency";
                    public const string OfflineFlashFrequency = "DigitalIO.Signaler.LED.Green.OfflineFlashFrequency";
                    public const string ActivationTime = "DigitalIO.Signaler.LED.Green.ActivationTime";

                    public struct AccessMode
                    {
                        public const string AccessState = "DigitalIO.Signaler.LED.Green.AccessMode.AccessState";
                        public const string AccessDeniedState = "DigitalIO.Signaler.LED.Green.AccessMode.AccessDeniedState";
                        public const string AccessActiveTime = "DigitalIO.Signaler.LED.Green.AccessMode.AccessActiveTime";
                        public const string AccessDeniedActiveTime = "DigitalIO.Signaler.LED.Green.AccessMode.AccessDeniedActiveTime";
                        public const string AlarmState = "DigitalIO.Signaler.LED.Green.AccessMode.AlarmState";
                    }
                }

                /// <summary>
                /// No1 to No7 each hold the same three keys, OnlineState, OfflineState and
                /// TagDetectState, differing only in the number segment, e.g.
                /// DigitalIO.Signaler.LED.No5.OfflineState.
                /// </summary>
                public struct No1
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No1.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No1.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No1.TagDetectState";
                }

                public struct No2
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No2.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No2.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No2.TagDetectState";
                }

                public struct No3
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No3.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No3.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No3.TagDetectState";
                }

                public struct No4
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No4.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No4.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No4.TagDetectState";
                }

                public struct No5
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No5.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No5.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No5.TagDetectState";
                }

                public struct No6
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No6.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No6.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No6.TagDetectState";
                }

                public struct No7
                {
                    public const string OnlineState = "DigitalIO.Signaler.LED.No7.OnlineState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.No7.OfflineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.No7.TagDetectState";
                }

                /// <summary>
                /// Declared after the numbered groups. Member order does not change any value, so
                /// Red's keys are unaffected by sitting between No7 and Yellow.
                /// </summary>
                public struct Red
                {
                    public const string IdleState = "DigitalIO.Signaler.LED.Red.IdleState";
                    public const string ActiveState = "DigitalIO.Signaler.LED.Red.ActiveState";
                    public const string OfflineState = "DigitalIO.Signaler.LED.Red.OfflineState";
                    public const string OnlineState = "DigitalIO.Signaler.LED.Red.OnlineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.Red.TagDetectState";
                    public const string IdleFlashFrequency = "DigitalIO.Signaler.LED.Red.IdleFlashFrequency";
                    public const string ActiveFlashFrequency = "DigitalIO.Signaler.LED.Red.ActiveFlashFrequency";
                    public const string InputFlashFrequency = "DigitalIO.Signaler.LED.Red.InputFlashFrequency";
                    public const string OfflineFlashFrequency = "DigitalIO.Signaler.LED.Red.OfflineFlashFrequency";
                    public const string ActivationTime = "DigitalIO.Signaler.LED.Red.ActivationTime";

                    public struct AccessMode
                    {
                        public const string AccessState = "DigitalIO.Signaler.LED.Red.AccessMode.AccessState";
                        public const string AccessDeniedState = "DigitalIO.Signaler.LED.Red.AccessMode.AccessDeniedState";
                        public const string AccessActiveTime = "DigitalIO.Signaler.LED.Red.AccessMode.AccessActiveTime";
                        public const string AccessDeniedActiveTime = "DigitalIO.Signaler.LED.Red.AccessMode.AccessDeniedActiveTime";
                        public const string AlarmState = "DigitalIO.Signaler.LED.Red.AccessMode.AlarmState";
                    }
                }

                /// <summary>
                /// Yellow has no idle, active, flash or activation-time keys. Besides three state
                /// keys it adds InputEventActivation and OutputEventActivation, which no other LED
                /// group declares.
                /// </summary>
                public struct Yellow
                {
                    public const string OfflineState = "DigitalIO.Signaler.LED.Yellow.OfflineState";
                    public const string OnlineState = "DigitalIO.Signaler.LED.Yellow.OnlineState";
                    public const string TagDetectState = "DigitalIO.Signaler.LED.Yellow.TagDetectState";
                    public const string InputEventActivation = "DigitalIO.Signaler.LED.Yellow.InputEventActivation";
                    public const string OutputEventActivation = "DigitalIO.Signaler.LED.Yellow.OutputEventActivation";
                }
            }

            /// <summary>
            /// TrafficLight nests ActiveState and IdleState as structs rather than as constants
            /// like those in the LED groups, so its keys gain a segment, e.g.
            /// DigitalIO.Signaler.TrafficLight.ActiveState.Color.
            /// </summary>
            public struct TrafficLight
            {
                /// <summary>
                /// Same last segment as DigitalIO.Signaler.LED.Mode; the TrafficLight segment keeps
                /// the two values apart.
                /// </summary>
                public const string Mode = "DigitalIO.Signaler.TrafficLight.Mode";

                /// <summary>
                /// Five keys: the NoAccess pair mirrors Color and Flash, while Time has no NoAccess
                /// counterpart.
                /// </summary>
                public struct ActiveState
                {
                    public const string Color = "DigitalIO.Signaler.TrafficLight.ActiveState.Color";
                    public const string Flash = "DigitalIO.Signaler.TrafficLight.ActiveState.Flash";
                    public const string Time = "DigitalIO.Signaler.TrafficLight.ActiveState.Time";
                    public const string NoAccessColor = "DigitalIO.Signaler.TrafficLight.ActiveState.NoAccessColor";
                    public const string NoAccessFlash = "DigitalIO.Signaler.TrafficLight.ActiveState.NoAccessFlash";
                }

                /// <summary>
                /// Holds only Color, so there is no idle Flash or Time key to match the ones in
                /// ActiveState.
                /// </summary>
                public struct IdleState
                {
                    public const string Color = "DigitalIO.Signaler.TrafficLight.IdleState.Color";
                }
            }

            /// <summary>
            /// Only ActivationTime and ActivationSources, the same two last segments that Buzzer
            /// declares alongside its state and frequency keys.
            /// </summary>
            public struct Vibrator
            {
                public const string ActivationTime = "DigitalIO.Signaler.Vibrator.ActivationTime";
                public const string ActivationSources = "DigitalIO.Signaler.Vibrator.ActivationSources";
            }
        }

        /// <summary>
        /// Shares the name Miscellaneous with HostInterface.Miscellaneous, but the DigitalIO prefix
        /// keeps the values distinct, e.g. DigitalIO.Miscellaneous.AFIAssignment.
        /// </summary>
        public struct Miscellaneous
        {
            public const string AFIAssignment = "DigitalIO.Miscellaneous.AFIAssignment";
            public const string Enable_CPRIO = "DigitalIO.Miscellaneous.Enable_CPRIO";
            public const string Enable_CPRMUX = "DigitalIO.Miscellaneous.Enable_CPRMUX";
        }
    }
}
