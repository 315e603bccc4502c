/*
 * Wraps one serial port to an Arduino board. Opening the port attaches the data-received handler,
 * which reads one line per event. A line containing "Time" is parsed into an ArduinoDataItem and
 * appended to a shared list; a line containing "Info" is stored in Info. ArduinoDataReceived is
 * raised after either kind of line. The port must be open before GetDataFromArduinoBoard sends its
 * request, and the list keeps growing until ClearItems.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace Arduino
{
    public class ArduinoConnection
    {
        private SerialPort arduinoBoard = new SerialPort();
        private List<ArduinoDataItem> arduinoDataItems = new List<ArduinoDataItem>();

        // EVENT
        public event EventHandler ArduinoDataReceived;

        // PROPERTY
        public string Info { get; private set; }

        public List<ArduinoDataItem> ArduinoDataItems
        {
            get { return arduinoDataItems; }
        }

        // METHODE
        public void CloseArduinoConnection()
        {
            arduinoBoard.Close();
        }

        public Tuple<bool, string> OpenArduinoConnection(string port)
        {
             if (!arduinoBoard.IsOpen)
             {
                 // Each call to OpenArduinoConnection attaches the handler again, so removing it
                 // first keeps a reopened port from handling every line twice.
                 arduinoBoard.DataReceived -= arduinoBoard_DataReceived;
                 arduinoBoard.DataReceived += arduinoBoard_DataReceived;
                 arduinoBoard.PortName = port;
                 // Exceptions from Open reach the caller; the false result covers only a port that
                 // is already open.
                 arduinoBoard.Open();
                 return new Tuple<bool, string>(true, "OK");
             }
             return new Tuple<bool, string>(false, "Port série déjà ouvert");
        }
      
        public void SendData(string msg)
        {
            try
            {
                arduinoBoard.Write(msg);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Throws instead of writing when the port is closed; SendData writes without this check.
        /// </summary>
        public void GetDataFromArduinoBoard()
        {
            if (arduinoBoard.IsOpen)
            {
                arduinoBoard.Write("1#");
            }
            else
            {
                throw new InvalidOperationException("Can't get data if the serial Port is closed!");
            }
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread, so the list and Info change while other
        /// threads may be reading them.
        /// </summary>
        private void arduinoBoard_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string rcv = arduinoBoard.ReadLine();

                if (rcv.Contains("Time"))
                {
                    ArduinoDataItem item = new ArduinoDataItem();
                    item.Parse(rcv); 
                    ArduinoDataItems.Add(item);
                    if (rcv != null)  ArduinoDataReceived(this, new EventArgs());
                }
                else if (rcv.Contains("Info"))
                {
                    // The answer to "i": the program description, handed on like a data line.
                    Info = rcv;
                    ArduinoDataReceived(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
            }
        }
      
        /// <summary>
        /// Returns a fresh empty item when nothing has been received yet, so callers always get an
        /// object; otherwise returns the last item appended.
        /// </summary>
        public ArduinoDataItem LastItem()
        {
            ArduinoDataItem item = new ArduinoDataItem();
            if (arduinoDataItems.Count > 0)
            {
                item = arduinoDataItems[arduinoDataItems.Count()-1];
            }
            return item;
        }
        public void ClearItems()
        {
            arduinoDataItems.Clear();
        }
    }
}
