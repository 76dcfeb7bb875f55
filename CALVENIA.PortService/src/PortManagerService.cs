/*
 * Keeps one process-wide table of serial ports keyed by a caller-chosen name, so each caller that
 * asks for the same name gets the same MySerialPort object. The table is static and is therefore
 * shared by Instance and by any object made through the public constructor. GetPort fills the
 * table, GetPortInstanceNames and FindPortInstance read it, and Close closes, disposes and empties
 * it; InitializeService and UnloadService only raise events.
 */
using System;
using System.IO.Ports;
using System.Collections;
using CALVENIA.SerialInterface;
using CALVENIA.Interfaces;

namespace CALVENIA.PortService
{
	public class PortManagerService : IPortManagerService
    {
        private static readonly PortManagerService  _instance;
        /// <summary>
        /// Maps the name given to GetPort to its MySerialPort; string keys compare
        /// case-sensitively, so "COM1" and "com1" are separate entries.
        /// </summary>
        private static Hashtable                    _usedPortList;

        public event EventHandler Initialize;
        public event EventHandler Unload;

        static PortManagerService ()
        {
            _instance               = new PortManagerService ();
            _usedPortList           = new Hashtable ();
        }

        public PortManagerService ()
        {
        }

        public static PortManagerService Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns an empty array, not null, when no port has been requested; the order follows
        /// Hashtable enumeration and is not stable.
        /// </summary>
        public string[] GetPortInstanceNames ()
        {
            string[]    allName     = null;
            int         index       = 0;

            allName = new string[_usedPortList.Keys.Count];
            if (_usedPortList.Keys.Count > 0)
            {
                foreach (object o in _usedPortList.Keys)
                {
                    allName[index++] = o.ToString();
                }
            }
            return allName;
        }

		public string[] GetPorts()
		{
			return System.IO.Ports.SerialPort.GetPortNames();
		}

		/// <summary>
		/// The name is only the table key: a new port keeps SerialPort's default PortName until the
		/// caller sets it.
		/// </summary>
		public IPort GetPort(object parent, string name)
		{
			IPort serialPort = null;

			if (name == null)
			{
                throw new ArgumentNullException("name", "Argument name can not be null ");
			}

            // A repeated name returns the stored object, so settings and open state are shared by
            // every holder of that name.
            if (_usedPortList.Contains(name))
            {
                serialPort = _usedPortList[name] as ISerialPort2;
            }
            else
            {
                serialPort = new MySerialPort();
                _usedPortList.Add(name, serialPort);                
            }
			
			return serialPort;
		}

        /// <summary>
        /// Matches on each port's PortName property rather than the GetPort key, returning the
        /// first match found or null.
        /// </summary>
        public CALVENIA.SerialInterface.IPort FindPortInstance(string comPort)
        {
            IPort result = null;

            if (comPort == null)
            {
                throw new ArgumentNullException("comPort", "Argument can not be null");
            }

            foreach (object value in _usedPortList.Values)
            {
                ISerialPort2 mp = value as ISerialPort2;
                if (mp != null && mp.PortName == comPort)
                {
                    result = mp;
                    break;
                }
            }

            return result;
        }

		private IPort[] GetPortsInUse()
		{
			return null;
		}
		
		/// <summary>
		/// Closes any open port and disposes each one before clearing the table, so later GetPort
		/// calls build fresh ports.
		/// </summary>
		public void Close()
		{
            foreach (object value in _usedPortList.Values)
            {
                ISerialPort2 mp = value as ISerialPort2;
                if (mp == null)
                {
                    continue;
                }
                if (mp.IsOpen)
                {
                    mp.Close();
                }
                ((MySerialPort)mp).Dispose();
                mp = null;
            }
            _usedPortList.Clear();
		}

        public void InitializeService()
        {
            OnInitialize(EventArgs.Empty);
        }

        public void UnloadService()
        {
            OnUnload(EventArgs.Empty);
        }

        /// <summary>
        /// Raising from a virtual method lets a derived service run code around the event; with no
        /// subscribers nothing happens.
        /// </summary>
        protected virtual void OnInitialize (EventArgs e)
        {
            if (Initialize != null)
            {
                Initialize (this, e);
            }
        }

        protected virtual void OnUnload (EventArgs e)
        {
            if (Unload != null)
            {
                Unload (this, e);
            }
        }

    }
}
