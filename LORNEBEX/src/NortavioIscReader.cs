/*
 * Wraps a native reader module and its logger in a managed class that opens serial, TCP or USB
 * links, can authenticate the reader, and turns native integer status codes into exceptions. The
 * constructor holds globMutex while it builds the logger and the reader module. It checks the
 * native library version against "05.06.00" and then creates the callback delegates. Each connect
 * method takes the per-instance mutex and opens the port. It sorts a negative status by numeric
 * range into NortavioException, FePortDriverException or FeReaderDriverException handling, sets
 * the port timeout, optionally authenticates, and reads the reader info, closing the port if that
 * read fails. The methods share the reader, logger and mutex fields, and Dispose(true) disposes
 * the reader and the logger.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using LORNEBEX.TagHandler;

namespace LORNEBEX
{
	[System.Security.SuppressUnmanagedCodeSecurity()]
	public partial class NortavioIscReader
	{
		/// <summary>
		/// Trace target for the constructor, the connect and disconnect methods and the port
		/// parameter setters. It is created first in the constructor, so later failures in the
		/// constructor can be logged, and it is disposed by Dispose(true) after the reader.
		/// </summary>
		private NORTAVIO_Logger_MC logger;
		/// <summary>
		/// Native reader module that does the real work; the public methods forward to it and
		/// interpret its int results. The constructor requires its handle to be non-zero and throws
		/// with code -139 otherwise.
		/// </summary>
		private NORTAVIO_ISCReaderModule_MC reader;
		/// <summary>
		/// Held only while the constructor runs; every explicit throw in the constructor calls
		/// UnLock on it before throwing.
		/// </summary>
		private NORTAVIO_Mutex_MC globMutex;
		/// <summary>
		/// Unnamed System.Threading.Mutex that serialises the connect and disconnect calls on this
		/// instance. It is owned by the thread that called WaitOne, so ReleaseMutex must run on
		/// that same thread, once for each successful wait.
		/// </summary>
		private Mutex mutex;
		private NortavioTaskListener taskListener;

		// eigene Callback Delegate Funktionen will ich Weiterleiten
		private FeIscDelegate feiscDelegate;
		/// <summary>
		/// The delegate fields hold instances created at the end of the constructor and bound to
		/// this object's handlers. A delegate handed to native code through the
		/// AddEventHandler4DotNet imports must stay referenced for as long as native code may call
		/// it, and these fields keep them reachable.
		/// </summary>
		private USBConnectDelegate connectDelegate;
		private USBDisConnectDelegate disConnectDelegate;
		private NortavioNewNotificationDelegate newNotificationDelegate;
		private NortavioNewTagDelegate newTagDelegate;
		private NortavioSAMResponseDelegate samResponseDelegate;
		private NortavioScanEventDelegate scanEventDelegate;

		// Eventuell nützliche Felder
		private ArrayList readerListenerList = new ArrayList();
		private ArrayList readerEventID = new ArrayList();
		private ArrayList usbListenerList = new ArrayList();
		private ArrayList usbEventID = new ArrayList();

		/// <summary>
		/// Used only by the static GetTcpConnectionState. GetErrorText writes a zero-terminated
		/// byte text into a buffer the caller allocates, 256 bytes there.
		/// </summary>
		[DllImport("fetcp.dll", CharSet=CharSet.Ansi)] private static extern int FETCP_GetSocketState(string sHostAdr, int portNumber);
		[DllImport("fetcp.dll", CharSet=CharSet.Ansi)] private static extern int FETCP_GetErrorText(int iErrorCode, byte[] cErrorText);

		// deklaration der Callback Funktionen in den nativen Dlls
		[DllImport("feisc.dll", CharSet=CharSet.Ansi)] private static extern int FEISC_AddEventHandler4DotNet(int readerHandle, System.Delegate d, int evt);
		[DllImport("feisc.dll", CharSet=CharSet.Ansi)] private static extern int FEISC_DelEventHandler4DotNet(int readerHandle, System.Delegate d, int evt);
		/// <summary>
		/// The send and receive buffers are passed by ref to a single byte, so a caller passes
		/// element 0 of each array. RecProtocolLen is passed by reference, so the native side can
		/// write to it.
		/// </summary>
		[DllImport("feisc.dll", CharSet=CharSet.Ansi)] private static extern int FEISC_0xC0_SAMCmd_Sync(int readerHandle,  Byte busAddress, int Slot, int Timeout, ref Byte SndProtocol, int SndProtocolLen, ref Byte RecProtocol, ref int RecProtocolLen);

		// deklaration der Callback Funktionen in den nativen Dlls
		[DllImport("feusb.dll", CharSet=CharSet.Ansi)] private static extern int FEUSB_AddEventHandler4DotNet(int readerHandle, System.Delegate d, int evt);
		[DllImport("feusb.dll", CharSet=CharSet.Ansi)] private static extern int FEUSB_DelEventHandler4DotNet(int readerHandle, System.Delegate d, int evt);
		
		private NortavioIscReaderInfo m_ReaderInfo = null;

		private Dictionary<byte, NortavioIscPeopleCounter> mapPeopleCounter = new Dictionary<byte,NortavioIscPeopleCounter>();
		private Dictionary<string, NortavioIscTagHandler> mapTagHandler= new Dictionary<string,NortavioIscTagHandler>();
		
		private int rxDB_BlockCount = 256;
		private int rxDB_BlockSize = 32;
		private int txDB_BlockCount = 256;
		private int txDB_BlockSize = 32;
		private int CRC16_PRESET = 0xFFFF;
		private int CRC16_POLYNOM = 0x8408;

		#region COnstructors 

		/// <summary>
		/// Default Constructor
		/// </summary>
		public NortavioIscReader()
		{
			// nortavio mutex
			globMutex = new NORTAVIO_Mutex_MC();
			// Taken before any other work. From here on, each explicit throw in the constructor
			// first calls globMutex.UnLock(), so a failed construction leaves the lock free.
			globMutex.Lock();

			//Logger
			string str = "";
			// Builds the runtime version text from Environment.Version as
			// Major.Minor.Build.Revision. It becomes part of the logger's start-up message.
			string dotNetFmVers = ".NET Framework version: ";
			dotNetFmVers += Environment.Version.Major;
			dotNetFmVers += ".";
			dotNetFmVers += Environment.Version.Minor;
			dotNetFmVers += ".";
			dotNetFmVers += Environment.Version.Build;
			dotNetFmVers += ".";
			dotNetFmVers += Environment.Version.Revision;

			// Looks up AssemblyConfigurationAttribute on this assembly. When one is present, its
			// Configuration text, preceded by a space, is appended to the start-up message;
			// otherwise str stays empty.
			object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyConfigurationAttribute), false);
			AssemblyConfigurationAttribute assemblyConfig = null;

			if(0 != attributes.Length)
			{
				assemblyConfig = attributes[0] as AssemblyConfigurationAttribute;
				str = " " + assemblyConfig.Configuration.ToString();
			}

			// The logger gets its start-up message at construction. The message holds the runtime
			// version, the wrapper version text and the optional configuration text.
			logger = new NORTAVIO_Logger_MC(0x10000000000UL, 0, dotNetFmVers + " - JALVETO V05.06.00" + str + " loaded");
			
			if(logger == null)
			{
				globMutex.UnLock();
				throw new NortavioException("No logger object created!", -121);
			}

			logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + MethodBase.GetCurrentMethod().Name);

			// Reader
			reader = new NORTAVIO_ISCReaderModule_MC("05.06.00");

			if(reader == null)
			{
				this.globMutex.UnLock();
				throw new NortavioException("No reader object created!", -121);
			}

			// A zero handle from the reader module is treated as a failed creation and raises code
			// -139 after the lock is released.
			if(reader.GetHandle() == 0)
			{
				globMutex.UnLock();
				throw new NortavioException("No reader object created!", -139);
			}
				

			// Mutex
			this.mutex = new Mutex();

			// TaskListener
			this.taskListener = null;

			//Reader info
			this.m_ReaderInfo = null;

			// native Dependencies 
			string libVersion = reader.GetLibVersion();
			string message;
			long nativeVersion;
			long wrapperNeeds;
			// Turns "AA.BB.CC" into AA*10000+BB*100+CC, so versions compare as integers.
			// "05.06.00" gives 5*10000+6*100+0 = 50600, and a native "05.05.12" gives 50512, which
			// is lower and is rejected. The text needs two-digit fields at offsets 0, 3 and 6,
			// otherwise Substring or int.Parse throws.
			nativeVersion = ((int.Parse(libVersion.Substring(0, 2))) * 10000) + ((int.Parse(libVersion.Substring(3, 2))) * 100) + ((int.Parse(libVersion.Substring(6, 2))));
			wrapperNeeds = ((int.Parse("05.06.00".Substring(0, 2))) * 10000) + ((int.Parse("05.06.00".Substring(3, 2))) * 100) + ((int.Parse("05.06.00".Substring(6, 2))));
						
			// A native library older than the required version logs the message at LOGLEVEL_USR0
			// and raises code -149. An equal or newer version passes.
			if(nativeVersion < wrapperNeeds)
			{
				message = "Warning !!";
				message += "JALVETOnative.DLL in the version:";
				message += " ";
				message += libVersion;
				message += " detected.";
				message += "\n";
				message += "JALVETO.DLL requires the file JALVETOnative.DLL";
				message += "\n";
				message += "in the version:";
				message += " ";
				message += "05.06.00";
				message += " ";
				message += "or greater.";
				message += "\n";
				message += "Please contact SELRETEC ELECTRONIC GmbH";
				message += "\n";
				message += "or your local Distributor to get a newer version.";

				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_USR0, GetType() + MethodBase.GetCurrentMethod().Name + message );

				this.globMutex.UnLock();
				throw new NortavioException(message, -149);
			}

			message = "";
			int status = 0;
			if(-149 == status)
			{
				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_USR0, GetType() + MethodBase.GetCurrentMethod().Name + message );
				this.globMutex.UnLock();
				throw new NortavioException(message, -149);
			}

			if(status < 0)
			{
				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_USR0, GetType() + MethodBase.GetCurrentMethod().Name + "Error Code=" + status + " " + reader.GetErrorText(status) );
				this.globMutex.UnLock();
				throw new NortavioException(reader.GetErrorText(status), status);
			}

			// delegate
			this.feiscDelegate = new FeIscDelegate(OnFeIscEvent);
			this.connectDelegate = new USBConnectDelegate(OnConnectEvent);
			this.disConnectDelegate = new USBDisConnectDelegate(OnDisConnectEvent);

			this.newNotificationDelegate = new NortavioNewNotificationDelegate(OnNortavioNewNotification);
			this.newTagDelegate = new NortavioNewTagDelegate(OnNortavioNewTag);
			this.samResponseDelegate = new NortavioSAMResponseDelegate(OnNewSAMResponse);
			this.scanEventDelegate = new NortavioScanEventDelegate(OnFeIscScanEventEvent);

			// This is the only UnLock on the success path of the constructor.
			this.globMutex.UnLock();
		}

		#endregion

		#region Deconstructor / Dispose

		~NortavioIscReader()
		{
			if(logger != null)
				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name);
			// The finalizer passes false, so only the disposed flag is set. The reader and the
			// logger are disposed only through an explicit call to Dispose().
			Dispose(false);
		}

		public void Dispose()
		{
			if(logger != null)
				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name + "()");
			
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		private void Dispose(bool disposing)
		{
			// The trace runs on every call. The disposed flag makes repeated calls skip the reader
			// and logger, and the reader is disposed before the logger.
			if(logger != null)
				logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name + "(" + disposing.ToString() + ")");

			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if(disposing)
				{
					// Dispose managed resources.
					reader.Dispose();
					logger.Dispose();
				}
				
				// Note disposing has been done.
				disposed = true;

			}
		}

		// Track whether Dispose has been called.
		private bool disposed = false;

		// Note that this is not thread safe.
		// Another thread could start disposing the object
		// after the managed resources are disposed,
		// but before disposed equals true.


		#endregion

		#region Native Dependency
		public int EvalLibDependencies(out string message)
		{
			// Forwards to the reader module; the return value and the message come back unchanged.
			return reader.EvalLibDependencies(out message);
		}

		public string GetDependentLibVersions()
		{
			// Starts with the reader module's dependency text, then adds one line with the native
			// version from GetLibVersion and one with the fixed wrapper version. Each added line
			// ends in " installed\n".
			string message;
			message = reader.GetDependentLibVersions();
			message += "JALVETOnative: V" + reader.GetLibVersion();
			message += " installed\n";
			message += "JALVETO: V" + "05.06.00";
			message += " installed\n";
			return message;
		}
		#endregion

		#region default setter / getter
		public int GetHandle()
		{
			// This is the same handle the constructor required to be non-zero.
			return this.reader.GetHandle();
		}
		public int GetLastError()
		{
			// GetPortPara reads this value right after its own native call to judge that call's
			// outcome.
			return reader.GetLastError();
		}

		public int GetLastStatus()
		{
			return reader.GetLastStatus();
		}

		/// <summary>
		/// Takes an int error code, while GetStatusText below takes a byte status.
		/// </summary>
		public string GetErrorText(int error)
		{
			return this.reader.GetErrorText(error);
		}

		public string GetStatusText(byte status)
		{
			return this.reader.GetStatusText(status);
		}
	#endregion

		#region connect / disconnect

		/// <summary>
		/// Opens the COM port and sets its timeout. With detection, it also searches the baud rate
		/// and reads the reader info, closing the port again if either step fails.
		/// </summary>
		public void ConnectCOMM(int portNumber, bool withDetect)
		{
			// Held from here to the end of the method; each exit path releases it before raising
			// or returning.
			this.mutex.WaitOne();


			// The port number is stored as a logger property before the port is opened, so the
			// traces that follow carry it.
			logger.SetPropA(NORTAVIO_Logger_MC.IDA_COM_PORT, (uint)portNumber);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "Port-Number=" + portNumber + ", withDetect=" + withDetect.ToString());

			int status;

			status = reader.ConnectCOMM(portNumber);

			// Negative results are sorted by range. -100 to -999 go to ExecuteNortavioException,
			// -1000 to -1299 to ExecutePortDriverException, and -4001 to -4099 to
			// ExecuteReaderDriverException. Other negatives reach the last branch, and zero or
			// positive values pass. For example, -1205 lands in the third port range, while -50,
			// -4000 and -4100 all reach the final branch.
			if(status > -1000 && status <= -100)
			{
				// The mutex is released before the handler runs, so it is not left owned by this
				// thread if the handler throws.
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectCOMM");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectCOMM");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectCOMM");
			}

			// Sets the Timeout port parameter to "3000" before the first reader command goes out,
			// so baud detection and the reader-info request run with it.
			this.SetPortPara("Timeout", "3000");

			if(withDetect)
			{
				// A negative baud-rate result closes the port, releases the mutex and hands the
				// status to the handler before returning.
				status = reader.FindBaudRate();

				if(status < 0)			
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					this.ExecuteNortavioException(status, "ConnectCOMM");
					return;
				}

				try
				{
					// ReadReaderInfo(false) is the first reader command after the link is up. If
					// it raises one of the three caught exception types, the port is closed and
					// the mutex released before the same exception is rethrown.
					this.ReadReaderInfo(false);
				}
				catch(NortavioException ex1)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex1);
				}
				catch(FePortDriverException ex3)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex3);
				}
				catch(FeReaderDriverException ex5)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex5);
				}
			}

			// This release matches the WaitOne at the top on the success path.
			this.mutex.ReleaseMutex();
		}

		/**
		 * <summary>This command opens the COM port on the PC. 
		 * The PC manages the serial port COMx via the parameter PortNumber.
		 * With detection the baud rate is searched and, at 115200 baud, 
		 * the reader is authenticated. Then the command sends the command 
		 * <b>Read Reader Info</b> to the reader.</summary>
		 **/
		public void ConnectCOMM(int portNumber, bool withDetect, uint authentType, string authentKey) 
		{
			// Same opening sequence as the overload without authentication. With detection, the
			// reader is also authenticated, but only when the baud search returns 25.
			this.mutex.WaitOne();
			
			logger.SetPropA(NORTAVIO_Logger_MC.IDA_COM_PORT, (uint)portNumber);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "Port-Number=" + portNumber + ", withDetect=" + withDetect.ToString());
			int status;
			
			status = this.reader.ConnectCOMM(portNumber);

			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectCOMM");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectCOMM");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectCOMM");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectCOMM");
			}

			this.SetPortPara("Timeout", "3000");

			if(withDetect)
			{
				status = reader.FindBaudRate();

				// Authentication runs only when FindBaudRate returns 25. Any other non-negative
				// result skips straight to the reader-info read, and a negative one closes the
				// port.
				if(status == 25)
				{
					// The cast to byte keeps only the low 8 bits of authentType, so 0x105 is sent
					// as 5.
					status = reader.ReaderAuthentication((byte)authentType, authentKey);

					// Any authentication result other than NORTAVIO_OK closes the port before the
					// status is mapped to an exception.
					if(!(status == NORTAVIO_Error_MC.NORTAVIO_OK))
						reader.DisConnect();

					// Unlike the open step, a positive authentication status is also treated as
					// failure and goes to ExecuteNortavioException. The negative ranges that
					// follow are the same as after opening.
					if(status > 0)
					{
						this.mutex.ReleaseMutex();
						this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status > -1000 && status <= -100)
					{
						this.mutex.ReleaseMutex();
						this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status > -1100 && status <= -1000)
					{
						this.mutex.ReleaseMutex();
						this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status > -1200 && status <= -1100)
					{
						this.mutex.ReleaseMutex();
						this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status > -1300 && status <= -1200)
					{
						this.mutex.ReleaseMutex();
						this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status > -4100 && status < -4000)
					{
						this.mutex.ReleaseMutex();
						this.ExecuteReaderDriverException(status, "ConnectTCP - ReaderAuthentication");
					}
					else if(status < 0)
					{
						// Integer Error
						this.mutex.ReleaseMutex();
						this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
					}
				}
				else if(status < 0)			
				{
					// A negative baud-rate result closes the port before the status reaches the
					// handler.
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					this.ExecuteNortavioException(status, "ConnectCOMM");
				}

				try
				{
					// With detection on, the reader info is read after authentication or after a
					// skipped authentication. The three caught exception types close the port and
					// release the mutex before being rethrown.
					this.ReadReaderInfo(false);
				}
				catch(NortavioException ex1)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex1);
				}
				catch(FePortDriverException ex3)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex3);
				}
				catch(FeReaderDriverException ex5)
				{
					reader.DisConnect();
					this.mutex.ReleaseMutex();
					throw(ex5);
				}
			}
			
			this.mutex.ReleaseMutex();
		}

		/// <summary>
		/// Opens a TCP link to host and port, sets the timeout and always reads the reader info;
		/// there is no detection step.
		/// </summary>
		public void ConnectTCP(string host, int portNumber) 
		{
			this.mutex.WaitOne();

			// Stores the port number, cast to uint, and the host as logger properties before
			// connecting, so the traces carry them.
			logger.SetPropA((uint)portNumber, host);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "IP-Address=" + host + ", Port-Number=" + portNumber);

			int status;

			// The open result goes through the same range mapping as the serial and USB paths.
			status = reader.ConnectTCP(host, portNumber);

			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectTCP");
			}
			else if(status < 0)			
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP");
			}

			this.SetPortPara("Timeout", "3000");

			try
			{
				// The reader-info read is always performed for TCP. A failure of one of the three
				// caught types closes the socket before the exception is rethrown.
				this.ReadReaderInfo(false);
			}
			catch(NortavioException ex1)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex1);
			}
			catch(FePortDriverException ex3)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex3);
			}
			catch(FeReaderDriverException ex5)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex5);
			}
		
			this.mutex.ReleaseMutex();
		}

		/// <summary>
		/// Same as the TCP overload without authentication, with an authentication step between
		/// setting the timeout and reading the reader info.
		/// </summary>
		public void ConnectTCP(string host, int portNumber, uint authentType, string authentKey) 
		{
			this.mutex.WaitOne();
			
			logger.SetPropA((uint)portNumber, host);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "IP-Address=" + host + ", Port-Number=" + portNumber + ", authentType=" + authentType);
			
			int status;

			status = reader.ConnectTCP(host, portNumber);

			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectTCP");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP");
			}

			this.SetPortPara("Timeout", "3000");

			// Authentication runs after the timeout is set and before the reader info is read, so
			// the info request is sent only once authentication has returned NORTAVIO_OK.
			status = reader.ReaderAuthentication((byte)authentType, authentKey);

			if(!(status == NORTAVIO_Error_MC.NORTAVIO_OK))
				reader.DisConnect();

			// A positive authentication status counts as failure here as well, so only NORTAVIO_OK
			// leads on to the reader-info read.
			if(status > 0)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status < 0)			
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}

			try
			{
				this.ReadReaderInfo(false);
			}
			catch(NortavioException ex1)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex1);
			}
			catch(FePortDriverException ex3)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex3);
			}
			catch(FeReaderDriverException ex5)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex5);
			}

			this.mutex.ReleaseMutex();
		}
		
		// ConnectUSB
		/**
		 * <summary> This command opens the USB interface. 
		 * The parameter DeviceID is used as <b>device number </b>. 
		 * By a value -1 for the device number the function searches 
		 * the first USB device in the interface list on the PC. 
		 * Then the command sends the command 
		 * <b>Read Reader Info</b> to the reader. </summary>
		 **/
		#region ConnectUSB
		public void ConnectUSB(int deviceID)
		{
			
			// A deviceID of -1 is passed through to the reader module unchanged.
			this.mutex.WaitOne();
			
			// The cast to uint stores -1 as 4294967295 in the logger property.
			logger.SetPropA(NORTAVIO_Logger_MC.IDA_USB_DEVICE_NUMBER, (uint)deviceID);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "Device-ID=" + deviceID);
			
			int status;

			status = reader.ConnectUSB(deviceID);
			
			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectUSB");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectUSB");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectUSB");
			}

			// As with serial and TCP, the timeout is set before the reader-info request is sent.
			this.SetPortPara("Timeout", "3000");

			try
			{
				this.ReadReaderInfo(false);
			}
			catch(NortavioException ex1)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex1);
			}
			catch(FePortDriverException ex3)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex3);
			}
			catch(FeReaderDriverException ex5)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex5);
			}

			this.mutex.ReleaseMutex();
		}

		/**
		 * <summary> This command opens the USB interface. 
		 * The parameter DeviceID is used as <b>device number </b>. 
		 * By a value -1 for the device number the function searches 
		 * the first USB device in the interface list on the PC. 
		 * Subsequently the reader is authenticated. Then the command sends the command 
		 * <b>Read Reader Info</b> to the reader. </summary>
		 **/
		public void ConnectUSB(int deviceID, uint authentType, string authentKey)
		{
			// USB variant with authentication. Unlike the serial overload, authentication here
			// always runs after the timeout is set.
			this.mutex.WaitOne();
			
			logger.SetPropA(NORTAVIO_Logger_MC.IDA_USB_DEVICE_NUMBER, (uint)deviceID);
			logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "Device-ID=" + deviceID);
			
			int status;
			status = reader.ConnectUSB(deviceID);

			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectUSB");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectUSB");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectUSB");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectUSB");
			}

			this.SetPortPara("Timeout", "3000");

			// Runs unconditionally, whereas the serial overload authenticates only when
			// FindBaudRate returns 25.
			status = reader.ReaderAuthentication((byte)authentType, authentKey);

			if(!(status == NORTAVIO_Error_MC.NORTAVIO_OK))
				reader.DisConnect();

			// A positive status is routed to ExecuteNortavioException, and the port has already
			// been closed by the check above.
			if(status > 0)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "ConnectTCP - ReaderAuthentication");
			}
			else if(status < 0)			
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "ConnectTCP - ReaderAuthentication");
			}

			try
			{
				// The reader info is read only after authentication has returned NORTAVIO_OK.
				this.ReadReaderInfo(false);
			}
			catch(NortavioException ex1)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex1);
			}
			catch(FePortDriverException ex3)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex3);
			}
			catch(FeReaderDriverException ex5)
			{
				reader.DisConnect();
				this.mutex.ReleaseMutex();
				throw(ex5);
			}
		
			this.mutex.ReleaseMutex();
		}
		#endregion

		public int InitUnitTest()
		{
			// Forwards to the reader module and returns its result unchanged.
			return this.reader.InitUnitTest();
		}

		/**
		 * <summary> This command closes the communication port on the PC.</summary>
		 **/
		public int DisConnect() 
		{
			// Takes the same mutex as the connect methods, so a disconnect cannot overlap a
			// connect on this instance from another thread.
			this.mutex.WaitOne();

			logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_LIB_NET, GetType() + "." + MethodBase.GetCurrentMethod().Name);
			
			int status;
			// The status is mapped by the same ranges as on connect, then returned to the caller.
			status = reader.DisConnect();

			if(status > -1000 && status <= -100)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "DisConnect");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "DisConnect");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "DisConnect");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.mutex.ReleaseMutex();
				this.ExecutePortDriverException(status, "DisConnect");
			}
			else if(status > -4100 && status < -4000)
			{
				this.mutex.ReleaseMutex();
				this.ExecuteReaderDriverException(status, "DisConnect");
			}
			else if(status < 0)
			{
				// Integer Error
				this.mutex.ReleaseMutex();
				this.ExecuteNortavioException(status, "DisConnect");
			}

			this.mutex.ReleaseMutex();

			// A zero or positive value is returned unchanged, and a negative value is returned
			// only if the handler it went to returned normally.
			return status;
		}

		/**
		 * <summary> This property checks, if a communication exists between PC and reader.</summary>
		 * <return> True if a connection to the reader exists, false if not.</return>
		 **/
		public bool Connected
		{
			get 
			{
				// Does not take the mutex, so it can be read while another thread is inside a
				// connect method.
				return this.reader.IsConnected();
			}
		}

		/// <summary>
		/// Neither takes the mutex nor closes anything. It checks fewer ranges: -100 to -999 and
		/// other negatives go to ExecuteNortavioException, and only -1200 to -1299 go to
		/// ExecutePortDriverException. So -1050 or -4050 also end in ExecuteNortavioException.
		/// </summary>
		public int GetTcpConnectionState()
		{
			this.logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_TCP_PORT_LAYER, GetType() + "." + MethodBase.GetCurrentMethod().Name);
			
			int status;

			status = reader.GetTcpConnectionState();

			if(status > -1000 && status <= -100)
			{
				this.ExecuteNortavioException(status, "GetTcpConnectionState");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.ExecutePortDriverException(status, "GetTcpConnectionState");
			}
			else if(status < 0)			
			{
				// Integer Error
				this.ExecuteNortavioException(status, "GetTcpConnectionState");
			}

			return status;
		}

		/// <summary>
		/// Queries a socket state for any host and port without a reader instance, calling the TCP
		/// library directly.
		/// </summary>
		public static int GetTcpConnectionState(string sHostAdr, int portNumber)
		{
			int iRet = 0;
			iRet = FETCP_GetSocketState(sHostAdr, portNumber);
			// Fehlerbehandlung
			if(iRet > -1300 &&
				iRet <= -1200)
			{
				// Only -1200 to -1299 raise here. Every other result, including other negatives
				// such as -1100, is returned to the caller.
				byte[] cErrorText = new byte[256];
				string sErrorText = "";
				FETCP_GetErrorText(iRet, cErrorText);
				// Copies bytes up to the first zero or 256 bytes. Each byte becomes the char with
				// the same code value, so bytes above 127 map to the matching Latin-1 code points.
				for(int i=0; i<256 && cErrorText[i]!=0; i++)
				{
					sErrorText += ((char)cErrorText[i]).ToString();
				}
				// The message combines the code, the native error text, the function name and the
				// fixed wrapper version, and the code itself is passed on to the exception.
				throw new FePortDriverException("Error " + iRet.ToString() + " - " +
					sErrorText + " (in Function: GetTcpConnectionState(ip, port)) - native Library Version: " +
					"05.06.00", iRet);
			}

			return iRet;
		}

		/// <summary>This command sets one of the adjustable reader port communication parameters. </summary>
		/// <param name="parameter">String value for the communication parameter.</param>
		/// <param name="val">Value to set.</param>
		public void SetPortPara(string parameter, string val)
		{
			// Does not take the mutex. The connect methods call it while they already hold it, and
			// callers can also use it directly.
			this.logger.TraceWPara(NORTAVIO_Logger_MC.LOGLEVEL_TCP_PORT_LAYER, GetType() + "." + MethodBase.GetCurrentMethod().Name, NORTAVIO_Logger_MC.PARALOGLEVEL_DETAIL, "Para=" + parameter +", Value=" + val);
			
			int status;
			// Has no return value, so the status from the reader module is only routed through the
			// range checks.
			status = reader.SetPortPara(parameter, val);

			if(status > -1000 && status <= -100)
			{
				this.ExecuteNortavioException(status, "SetPortPara");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.ExecutePortDriverException(status, "SetPortPara");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.ExecutePortDriverException(status, "SetPortPara");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.ExecutePortDriverException(status, "SetPortPara");
			}
			else if(status > -4100 && status < -4000)
			{
				this.ExecuteReaderDriverException(status, "SetPortPara");
			}
			else if(status < 0)
			{
				// Integer Error
				this.ExecuteNortavioException(status, "SetPortPara");
			}
		}

		/// <summary>
		/// Neither traces nor takes the mutex; the status is routed through the same range checks
		/// as SetPortPara.
		/// </summary>
		public void SetLogPara(string parameter, string value)
		{
			int status;
			status = reader.SetLogPara(parameter, value);

			if(status > -1000 && status <= -100)
			{
				this.ExecuteNortavioException(status, "SetLogPara");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.ExecutePortDriverException(status, "SetLogPara");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.ExecutePortDriverException(status, "SetLogPara");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.ExecutePortDriverException(status, "SetLogPara");
			}
			else if(status > -4100 && status < -4000)
			{
				this.ExecuteReaderDriverException(status, "SetLogPara");
			}
			else if(status < 0)
			{
				// Integer Error
				this.ExecuteNortavioException(status, "SetLogPara");
			}
		}

		/**
		 * <summary>This command gets one of the adjustable communication parameters. </summary>
		 * <param name="parameter">String value of the required communication parameters.</param>
		 * <return>The value of the communication parameter.</return>
		 **/
		public string GetPortPara(string parameter)
		{
			

			// The native call returns the value itself, so success or failure is read afterwards
			// from GetLastError.
			string value = reader.GetPortPara(parameter);

			int status;
			status = reader.GetLastError();

			if(status > -1000 && status <= -100)
			{
				this.ExecuteNortavioException(status, "GetPortPara");
				// The value obtained from the reader module is returned on every path, including
				// those where a handler was called.
				return value;
			}
			else if(status > -1100 && status <= -1000)
			{
				this.ExecutePortDriverException(status, "GetPortPara");
				return value;
			}
			else if(status > -1200 && status <= -1100)
			{
				this.ExecutePortDriverException(status, "GetPortPara");
				return value;
			}
			else if(status > -1300 && status <= -1200)
			{
				this.ExecutePortDriverException(status, "GetPortPara");
				return value;
			}
			else if(status > -4100 && status < -4000)
			{
				this.ExecuteReaderDriverException(status, "GetPortPara");
				return value;
			}
			else if(status < 0)
			{
				// Integer Error
				this.ExecuteNortavioException(status, "GetPortPara");
			}

			return value;
		}

		public void SetProtocolFrameSupport(int protocolFrame)
		{
			// Traces only the two known frame constants; any other value is still passed on
			// without a trace.
			if(protocolFrame == Nortavio.PRT_FRAME_STANDARD)
			{
				this.logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_TCP_PORT_LAYER, GetType() + "." + MethodBase.GetCurrentMethod().Name + "(STANDARD)");
			}
			else if(protocolFrame == Nortavio.PRT_FRAME_ADVANCED)
			{
				this.logger.Trace(NORTAVIO_Logger_MC.LOGLEVEL_TCP_PORT_LAYER, GetType() + "." + MethodBase.GetCurrentMethod().Name + "(ADVANCED)");
			}

			int status;

			// The cast to uint turns a negative argument into a large value, for example -1 into
			// 4294967295.
			status = reader.SetProtocolFrameSupport((uint)protocolFrame);

			if(status > -1000 && status <= -100)
			{
				this.ExecuteNortavioException(status, "SetProtocolFrameSupport");
			}
			else if(status > -1100 && status <= -1000)
			{
				this.ExecutePortDriverException(status, "SetProtocolFrameSupport");
			}
			else if(status > -1200 && status <= -1100)
			{
				this.ExecutePortDriverException(status, "SetProtocolFrameSupport");
			}
			else if(status > -1300 && status <= -1200)
			{
				this.ExecutePortDriverException(status, "SetProtocolFrameSupport");
			}
			else if(status > -4100 && status < -4000)
			{
				this.ExecuteReaderDriverException(status, "SetProtocolFrameSupport");
			}
			else if(status < 0)
			{
				// Integer Error
				this.ExecuteNortavioException(status, "SetProtocolFrameSupport");
			}

		}
		#endregion
	}
}
