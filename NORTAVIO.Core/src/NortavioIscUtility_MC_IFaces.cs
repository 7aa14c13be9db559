/*
 * Declares callback interfaces that a caller implements to receive inventory results, firmware
 * update progress, reader notifications, scan events and protocol log lines. Each callback carries
 * its results as parameters.
 */
using System;
using System.Collections.Generic;

using NORTAVIO.Core.TagHandler;

namespace NORTAVIO.Core
{
    using Utility;

    public interface IInventoryListener
    {
        /// <summary>
        /// Tags arrive keyed by string, so each key occurs at most once per call.
        /// </summary>
        void OnNewTag(int error, Dictionary<string, TH_Base> tagList);
    }

    public interface IFwUpdListener
    {
        void OnNewFwUpdMessage(int msgMode, int errorCode, int progressCounter, int counterLimit, string message);
    }

    public interface INotificationListener
    {
        void OnNewNotification(int error, string remoteIP, UInt32 portNr);

        void OnNewInput(int error, byte input, string remoteIP, UInt32 portNr);

        void OnNewReaderDiagnostic (int error, IInfoGroup.ReaderDiagnostic diagnosticData, string remoteIP, UInt32 portNr);

        void OnNewPeopleCounterEvent(int error, UInt32 counter1, UInt32 counter2, UInt32 counter3, UInt32 counter4, string remoteIP, UInt32 portNr, UInt32 busAddress);
    }

    public interface IScanEventListener
    {
        /// <summary>
        /// This is the only callback with a return value: the implementer answers each scan event
        /// with an array of OutputSetting values.
        /// </summary>
        OutputSetting[] OnNewScanEvent(IBrmTableGroup.BrmTableItem scanData);
    }

    public interface ILogListener
    {
        void OnNewReaderProtocol(UInt32 direction, string logText);
    }
} // namespace NORTAVIO.Core
