/*
 * Talks to a scale over a serial port using ASCII commands ended by a carriage return. SendCommand
 * reconnects the port, makes senders take turns through a mutex, writes the frame and polls a
 * shared buffer. The port's DataReceived handler fills that buffer under bufferLock. The
 * higher-level checks send fixed commands and count a reply as success when its lower-cased text
 * contains a fixed marker.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace App
{
    class SerialScaleReader : SerialCommand
    {        
        /// <summary>
        /// Replaces the mutex with a new one and records the port name in statusText. It then
        /// closes any open port, applies the inherited baud, parity, data bit and stop bit
        /// settings, and reopens.
        /// </summary>
        internal bool ConnectPort(string portName)
        {
            portMutex.Close();
            portMutex = new Mutex();
            statusText = portName;
            if (ports.serialPort1 != null)
            {
                if (ports.serialPort1.IsOpen)
                {
                    ports.serialPort1.Close();
                }
            }
            ports.setCOMPort(portName);
            bool settingsApplied = ports.setCOMPortSettings(BaudRate, Parity, DataBits, StopBitCount, true);
            return OpenPortAndSubscribe();
        }
        private bool OpenPortAndSubscribe()
        {
            try
            {
                if (ports.openPort())
                {
                    // The handler is attached on each successful open. Without it, receivedBuffer
                    // is never filled and SendCommand can only time out.
                    ports.serialPort1.DataReceived += new SerialDataReceivedEventHandler(OnDataReceived);
                    return true;
                }
            }
            catch (Exception)
            {
                Console.Write("");
            }
            return false;
        }
        internal bool TryOpenPort()
        {
            return OpenPortAndSubscribe();
        }
        internal bool CheckScaleStatus()
        {
            return ValidateResponse(StringTable.Resolve(126340));
        }
        /// <summary>
        /// Applies four substitutions to the value, then needs two replies that contain the marker.
        /// The first is for a fixed command, and the second is for another command followed by the
        /// substituted value. If either reply lacks the marker, the result is false.
        /// </summary>
        internal bool ValidateResponse(string value)
        {
            value = value.Replace(StringTable.Resolve(51061), StringTable.Resolve(126351));
            value = value.Replace(StringTable.Resolve(52444), StringTable.Resolve(126351));
            value = value.Replace(StringTable.Resolve(103113), StringTable.Resolve(126354));
            value = value.Replace(StringTable.Resolve(52613), StringTable.Resolve(126354));
            if (SendCommand(StringTable.Resolve(126357), true).ToLower().Contains(StringTable.Resolve(126364)))
            {
                if (SendCommand(StringTable.Resolve(52613) + value, true).ToLower().Contains(StringTable.Resolve(126364)))
                {
                    return true;
                }
            }
            return false;
        }
        internal string ReadValue()
        {
            string response = SendCommand(StringTable.Resolve(17373), true);
            // When the marker is present, the marker and one more fixed string are stripped from
            // the reply. Otherwise a fixed fallback string is returned instead of the reply.
            if (response.ToLower().Contains(StringTable.Resolve(10539)))
            {
                return response.Replace(StringTable.Resolve(10539), "").Replace(StringTable.Resolve(2149), "");
            }
            return StringTable.Resolve(3018);
        }
        /// <summary>
        /// Checks readiness and resets, pausing about a second after each. It then sends the
        /// command three times 100 ms apart, waits a second and judges only the last reply. A scale
        /// that is not ready gives false without any query being sent.
        /// </summary>
        internal bool QueryWithRetries(string value)
        {
            if (IsScaleReady())
            {
                ResetScale();
                string response = "";
                for (int attempt = 0; attempt < 3; attempt++)
                {
                    response = SendCommand(StringTable.Resolve(52862) + value, true);
                    Thread.Sleep(100);
                }
                Thread.Sleep(1000);
                if (response.ToLower().Contains(StringTable.Resolve(126364)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs on the serial port's event thread. It appends under bufferLock so SendCommand's
        /// drain cannot interleave with it, and it only writes errors to the console.
        /// </summary>
        private void OnDataReceived(Object sender, SerialDataReceivedEventArgs args)
        {
            try
            {
                // Collect all the incoming data in the port's buffer
                lock (bufferLock)
                {
                    receivedBuffer += ports.serialPort1.ReadExisting();
                    if (receivedBuffer != "")
                    {
                        responseReceived = true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        internal void ResetScale()
        {
            // Sent without waiting, so the returned reply is empty, and the one-second sleep
            // pauses before the next command.
            string reply = SendCommand(StringTable.Resolve(126371), false);
            Thread.Sleep(1000);
        }
        internal bool IsScaleReady()
        {
            string reply = SendCommand(StringTable.Resolve(126374), true);
            Thread.Sleep(1000);
            if (reply.ToLower().Contains(StringTable.Resolve(126364)))
            {
                return true;
            }
            return false;
        }
        protected string SendCommand(string command, bool waitForResponse = true)
        {
            // Reconnects on every call using the port name kept in statusText. If that fails, the
            // empty string is returned.
            if (!ConnectPort(statusText)) return "";
            Console.WriteLine(StringTable.Resolve(126381) + command);
            command = command ?? "";
            // Commands are queued and the oldest is taken once the mutex is held, so the command
            // sent may be another caller's.
            commandQueue.Add(command);
            bool acquired = portMutex.WaitOne();
            command = commandQueue[0];
            commandQueue.RemoveAt(0);
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            byte[] frame = new byte[bytes.Length + 1];
            for (int index = 0; index < bytes.Length; index++)
            {
                frame[index] = bytes[index];
            }
            // The frame is the ASCII bytes plus a final 13 (carriage return), so "AB" becomes 65,
            // 66, 13. Non-ASCII characters are encoded as '?'.
            frame[frame.Length - 1] = 13;
            ports.serialPort1.Write(frame, 0, frame.Length);
            frame = null;
            int elapsed = 0;
            int timeout = 2000;
            string response = "";
            if (waitForResponse)
            {
                // Polls every 300 ms while elapsed is at most 2000, which allows up to seven
                // sleeps (2100 ms). It stops early once the collected reply contains the
                // terminator string.
                do
                {
                    elapsed += 300;
                    Thread.Sleep(300);
                    if (responseReceived)
                    {
                        lock (bufferLock)
                        {
                            responseReceived = false;
                            response += receivedBuffer;
                            receivedBuffer = "";
                        }
                        if (response.IndexOf(StringTable.Resolve(10539)) > -1) break;
                    }
                } while (elapsed <= timeout);
            }
            // Clears data that arrived after the wait so it is not read as the next command's
            // reply.
            lock (bufferLock)
            {
                receivedBuffer = "";
                responseReceived = false;
            }
            portMutex.ReleaseMutex();
            return response;
        }
    }
}
