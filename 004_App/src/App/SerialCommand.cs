/*
 * Sends ASCII commands ending in a carriage return (byte 13) over a serial port. In SendAndReceive
 * it waits for a reply that builds up in a shared buffer and flag. Callers queue their command and
 * then take a mutex, so only one SendAndReceive exchange uses the port at a time.
 */
namespace App {

    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;

    internal class SerialCommand {
        protected bool responseReceived;
        internal Parity Parity;
        protected RallaFen.Utils.IO.COM.COMPorts ports = new RallaFen.Utils.IO.COM.COMPorts();
        protected string receivedBuffer = "";
        // DataReceived appends to the buffer on the port's event thread; this lock keeps the append and
        // the copy and clear of a waiting command apart.
        protected readonly object bufferLock = new object();
        protected List<string> commandQueue = new List<string>();
        protected Mutex portMutex = new Mutex();
        protected string statusText = "";
        /// <summary>
        /// Port settings default to 9600 baud, 8 data bits and two stop bits, and Parity starts at
        /// the enum default, None.
        /// </summary>
        internal int BaudRate = 9600;
        internal int DataBits = 8;
        internal StopBits StopBitCount = StopBits.Two;
        public SerialCommand() : 
                base() {
        }
        /// <summary>
        /// Each caller queues its command and, once it holds the mutex, sends the oldest queued
        /// command, which may be another caller's. It gathers reply text in 300 ms steps while
        /// elapsed stays at or under 2000, which is at most seven polls or about 2.1 seconds.
        /// Polling stops early once the reply contains the resolved terminator string.
        /// </summary>
        protected string SendAndReceive(string command, string mode = "fast") {
            if ((command == null)) {
                command = "";
            }
            commandQueue.Add(command);
            portMutex.WaitOne();
            command = commandQueue[0];
            commandQueue.RemoveAt(0);
            byte[] commandBytes = System.Text.Encoding.ASCII.GetBytes(command);
            byte[] buffer = new byte[(commandBytes.Length + 1)];
            for (int i = 0; (i < commandBytes.Length); i++) {
                buffer[i] = commandBytes[i];
            }
            buffer[(buffer.Length - 1)] = 13;
            ports.serialPort1.Write(buffer, 0, buffer.Length);
            buffer = null;
            int elapsed = 0;
            int timeout = 2000;
            string response = "";
            do {
                elapsed += 300;
                Thread.Sleep(300);
                if (responseReceived) {
                    lock (bufferLock) {
                        responseReceived = false;
                        response += receivedBuffer;
                        receivedBuffer = "";
                    }
                    Console.WriteLine(response);
                    if ((response.IndexOf(StringTable.Resolve(126257)) > -1)) {
                        break;
                    }
                }
            }
            while ((elapsed <= timeout));
            // Clearing the buffer and flag before the mutex is released drops leftovers from this
            // exchange before the next one starts.
            lock (bufferLock) {
                this.receivedBuffer = "";
                responseReceived = false;
            }
            portMutex.ReleaseMutex();
            return response;
        }
        internal void Disconnect() {
            ports.serialPort1.Close();
        }
        /// <summary>
        /// Writes without waiting for a reply. When mode matches the resolved string, each byte
        /// goes out in its own one-byte write, followed by a lone carriage return. Otherwise the
        /// command and the carriage return go out in one write.
        /// </summary>
        internal static void SendCommand(string command, RallaFen.Utils.IO.COM.COMPorts port, string mode = "fast") {
            if ((mode == StringTable.Resolve(126262))) {
                byte[] commandBytes = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] buffer = new byte[(commandBytes.Length + 1)];
                for (int i = 0; (i < commandBytes.Length); i++) {
                    port.serialPort1.Write(new byte[1] {
                            commandBytes[i]}, 0, 1);
                }
                buffer[(buffer.Length - 1)] = 13;
                port.serialPort1.Write(new byte[1] {
                        13}, 0, 1);
                return;
            }
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(command);
            byte[] data = new byte[(bytes.Length + 1)];
            for (int i = 0; (i < bytes.Length); i++) {
                data[i] = bytes[i];
            }
            data[(data.Length - 1)] = 13;
            port.serialPort1.Write(data, 0, data.Length);
        }
    }
}
