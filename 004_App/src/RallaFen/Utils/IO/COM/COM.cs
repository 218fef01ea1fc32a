using System;
using System.Linq;

using System.IO.Ports;
using System.Windows.Forms;

namespace RallaFen.Utils.IO.COM
{
    /// <summary>
    /// This file defines the properties of the COM ports inside the system. 
    /// This class sets as read the values read from the PC so everything attached to the PC is taken into consideration.
    /// </summary>
    public class COMPorts
    {

        public SerialPort serialPort1;
        public string portname;

        public COMPorts()
        {

        }

        /// <summary>
        /// Wrapper function for getting the PCs COM Ports
        /// </summary>
        /// <returns>Returns properties of the COM ports inside the system.</returns>
        public string[] getCOMPorts()
        {

            // The array always has 100 slots, and entries past the last port stay null, so callers
            // must skip nulls.
            string[] str = new string[100];

            int i = 0;

            foreach (string s in System.IO.Ports.SerialPort.GetPortNames())
            {
                str[i] = s;
                i++;

            }
            return str;
        }

        /// <summary>
        /// This function sets the created object's port name as the specificed port
        /// </summary>
        public void setCOMPort(string port)
        {
            try
            {
                //create an instance of the SerialPort Class.

                portname = port;
                // This only builds the object; nothing is opened until openPort.
                serialPort1 = new SerialPort(port);


                return;

            }
            catch (Exception ex)
            {
                
                Console.WriteLine("Port could not be set on the PC");
                return;
            }

        }

        /// <summary>
        /// This function serves as a general function to set the COM port settings on a created COM port. 
        /// This function must be called once the COM port object is initialized using "setCOMPort"
        /// </summary>
        /// <returns>Returns true if the operation is a success, returns false if the operation is a failure due to exception error.</returns>
        public bool setCOMPortSettings(int BaudRate = 9600,
                                                 Parity theParity = Parity.None,
                                                 Int32 Bits = 8,
                                                 StopBits stopbits = StopBits.None,
                                                 bool dtrenabled = true)
        {
            try
            {
                // If setCOMPort was never called, serialPort1 is null and this returns false
                // through the catch.
                serialPort1.BaudRate = BaudRate;
                serialPort1.Parity = theParity;
                serialPort1.DataBits = Bits;
                serialPort1.StopBits = stopbits;
                serialPort1.DtrEnable = dtrenabled;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Port parameters could be set on the PC");
                return false;

            }

            return true;
        }

        /// <summary>
        /// This function opens the COM port for usage.
        /// </summary>
        public bool openPort()
        {

            // An already open port counts as success; a failed or refused Open returns false
            // instead of throwing.
            try
            {
                //trying to open the port. 
                //if the port is open and set it've been set via constructor.
                if (serialPort1.IsOpen)
                {
                    return true;
                }

                serialPort1.Open();


            }
            catch (Exception ex)
            {
               
                return false;

            }

            if (serialPort1.IsOpen)
            {
                return true;
            }
            else return false;

        }

        /// <summary>
        /// Closes a port still open when the object is collected. Errors are swallowed because an
        /// exception escaping a finalizer ends the process.
        /// </summary>
        ~COMPorts()
        {
            try
            {
                if (serialPort1 != null)
                {
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                }
            }
            catch (Exception)
            {

                //nothing to handle here.

            }
        }
    }


    /// <summary>
    /// Wraps COMPorts at 9600 baud, no parity, 8 data bits, two stop bits and DTR on; incoming text
    /// goes to the optional listener.
    /// </summary>
    public class SerialCommunication
    {

      
        public COMPorts com = new COMPorts();
        string serialPort;

        Func<string, string> ActionListener;

        public SerialCommunication(string comport, Func<string, string> listener=null)
        {
            ActionListener = listener;
            serialPort = comport;
            
            com.setCOMPort(comport);
            bool bl = com.setCOMPortSettings(9600, Parity.None, 8, StopBits.Two, true);

            

        }

        public void Close()
        {
            com.serialPort1.Close();
        }


        public bool openPort()
        {
            try
            {
                if (com.openPort())
                {
                    
                }
                else
                {

                    Console.WriteLine("opening port failed");

                    return false;

                }


                Console.WriteLine("port opened successfully waiting for data to be recived now");
                
                // The handler is attached only after the port is open, so a failed open leaves no
                // subscription.
                com.serialPort1.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);


                    
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return false;
            

        }

         /// <summary>
         /// SerialPort raises this on a worker thread, not the UI thread, so the listener must
         /// marshal any control updates itself.
         /// </summary>
         public  void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // ReadExisting returns whatever is buffered, which may be part of a message or
                // several.
                string recieved_data = com.serialPort1.ReadExisting();


                if (ActionListener != null)
                {
                    // The listener's return value is not used.
                    string str=ActionListener(recieved_data);
                }


                Console.WriteLine(recieved_data + "\n");


            }
            catch (Exception ex)
            {
                
                Console.WriteLine(ex.Message);
            }

        }
         public void ForceRead()
         {
             try
             {
                 // ReadLine blocks until NewLine arrives. ReadTimeout defaults to infinite, and a
                 // timeout exception lands in the catch.
                 string recieved_data = com.serialPort1.ReadLine();

                 if (ActionListener != null)
                 {
                     string str = ActionListener(recieved_data);
                 }

                 Console.WriteLine(recieved_data + "\n");
             }
             catch (Exception ex)
             {
                 Console.WriteLine(ex.Message);

             }
         }

    }
}
