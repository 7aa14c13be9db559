using System;

namespace NORTAVIO.Core.Utility
{
    /// <summary>
    /// A structure containing all information about the output settings.
    /// </summary>
    public sealed class OutputSetting
    {
        /// <summary>
        /// Index of the digital output.
        /// </summary>
        internal byte outIndex;

        /// <summary>
        /// Type of the digital output.
        /// </summary>
        internal byte outType;

        /// <summary>
        /// Working mode of the digital output.
        /// </summary>
        internal byte outMode;

        /// <summary>
        /// Frequency of the digital output.
        /// </summary>
        internal byte outFrequency;

        /// <summary>
        /// Activation time of the digital output.
        /// </summary>
        internal uint activationTime;

        /// <summary>
        /// Constructs an output setting.
        /// </summary>
        /// <param name="outIndex">
        /// Index of the digital output to be set.
        /// </param>
        /// <param name="outType">
        /// Type of the digital output.
        /// </param>
        /// <param name="outMode">
        /// Working mode of the digital output.
        /// </param>
        /// <param name="outFrequency">
        /// Frequency of the digital output.
        /// </param>
        /// <param name="activationTime">
        /// Activation time of the digital output. Activation or pulse time.
        /// </param>
        public OutputSetting(byte outIndex, byte outType, byte outMode, byte outFrequency, uint activationTime)
        {
            // Values are stored unchecked. SetOutput masks them when it packs them, so
            // out-of-range fields are truncated there rather than rejected.
            this.outIndex = outIndex;
            this.outType = outType;
            this.outMode = outMode;
            this.outFrequency = outFrequency;
            this.activationTime = activationTime;
        }
    }
}
