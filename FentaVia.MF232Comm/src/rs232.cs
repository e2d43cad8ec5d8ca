using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace FentaVia.MF232Comm
{
    
    public class MF232: IDisposable
    {
        private SerialPort mPort;       // comm port encapsulated by this object
        private byte[] rxBuf;
        private int rxBufP;
        const int RX_BUFFER_SIZE = 128;
        public ASCIIEncoding AE;                                                        // Class to convert string to byte array and visa versa        

        public String decimalString;                // decimal string for this machine        
        
        private Queue<byte[]> mSendQueue;       // Queue of messages to send
        private Queue<byte[]> mReceiveQueue;    // Queue of messages received
        private Thread SendQueueThread = null;      // Thread to send queued messages
        private Thread ReceiveQueueThread = null;   // Thread to processed queued messages from the receive queue 
        public AutoResetEvent messageEvent = new AutoResetEvent(false);     // AutoResetEvent that is set whenever a message is added to receive queue
        public AutoResetEvent queuedReceivedEvent = new AutoResetEvent(false);  // AutoReseteEvent that is set when a queued received message is processed
        private byte[] queuedMessage;           // The actual array of bytes of the message
        private byte[] mCRC = new byte[2];
        private string mHeader;
        private string mData;

        protected MeterEventArgs mMeterEventArgs;

        /// <summary>
        /// Constructor
        /// </summary>
        public MF232()
        {
            // COM1 is only the starting name; Open replaces it with the requested port.
            mPort = new SerialPort("COM1", 9600, Parity.None, 8, StopBits.One);
            mPort.DataReceived += new SerialDataReceivedEventHandler(mPort_DataReceived);   // Add the event handler

            rxBuf = new byte[RX_BUFFER_SIZE];
            rxBufP = 0;

            AE = new ASCIIEncoding();
            // Read once at construction, so later culture changes are not seen when outgoing
            // values are converted.
            decimalString = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            mHeader = "none";
            mData = "";
            // Until the first reply, Header reads "none" and Data is empty.
            mMeterEventArgs = new MeterEventArgs (mHeader, mData, mCRC);
            mSendQueue = new Queue<byte[]>();
            mReceiveQueue = new Queue<byte[]>();
        }

       

        //Event raising pattern : Part 1. Define the delegate. 
        public delegate void MessageReceivedHandler(object sender, MeterEventArgs e);

        //OPTION A: If you declare the actual delegate like the above line, you need 
        //to declare the event like this.       
        public event MessageReceivedHandler MessageReceivedEvent;


        //Event raising pattern : Part 4. Raising an event.       
        // A common practice of naming the method used to raise an event is OnEventName.
        // use It is a MUST if the class is inheritable. 
        protected virtual void OnMessageReceivedEvent(MeterEventArgs e)
        {
            // If there are Delegates waiting for the event then raiseit.
            if (MessageReceivedEvent != null) MessageReceivedEvent(this, e);
        }

        /// <summary>
        /// Private method that is called whenever bytes are available to read from the serial port
        /// 
        /// when a character <cr> is received, the message is passed to the received queue for processing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool okMessage = false;

            try
            {
                while (mPort.BytesToRead > 0 && !okMessage)
                {

                    // read bytes from the port
                    mPort.Read(rxBuf, rxBufP, 1);
                    // A carriage return (13) marks the end of a frame; reading stops there so
                    // bytes of the next frame stay in the port for the next event.
                    if (rxBuf[rxBufP] == (byte)13)
                        okMessage = true;
                    rxBufP++;
                    // Once 128 bytes arrive without a carriage return, the partial frame is
                    // dropped and the port input is discarded so the next frame starts cleanly. A
                    // frame whose carriage return is the 128th byte is complete and kept.
                    if (!okMessage && rxBufP > RX_BUFFER_SIZE - 1)
                    {
                        rxBufP = 0;
                        mPort.DiscardInBuffer();
                    }

                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (okMessage)
                {
                    // The copy drops the trailing carriage return, so the queued message is
                    // header, data and the two CRC bytes.
                    byte[] msg = new byte[rxBufP - 1];
                    Array.Copy(rxBuf, msg, rxBufP - 1);

                    // Resets only after a complete frame; a partial frame stays in rxBuf and
                    // continues on the next DataReceived event.
                    rxBufP = 0;

                    lock (mReceiveQueue) mReceiveQueue.Enqueue(msg);
                    // Wakes the receive thread, which drains every queued message, so several
                    // frames may be handled after one signal.
                    messageEvent.Set();
                }
            }
        }

        public void Dispose()
        {
            if (SendQueueThread != null)
                SendQueueThread.Abort();
            if (ReceiveQueueThread != null)
                ReceiveQueueThread.Abort();
            // The port is released as well, so the OS port is free again.
            if (mPort.IsOpen)
                mPort.Close();
        }

        #region prop

        /// <summary>
        /// Property to supply the converted message header
        /// </summary>
        public string Header
        {
            get { return mHeader; }
        }

        public string Data
        {
            get { return mData; }
        }

        public byte[] Packet
        {
            get { return queuedMessage; }
        }

        public byte[] CRC
        {
            get { return mCRC; }
        }

        /// <summary>
        /// Property to supply a copy of the MeterEventArgs from an event that's being processed.
        /// </summary>
        public MeterEventArgs MeterEventArg
        {
            get { return mMeterEventArgs; }
        }

        /// <summary>
        /// Property to supply the SerialPort
        /// </summary>
        public SerialPort Port
        {
            get
            {
                return mPort;
            }
        }

        /// <summary>
        /// property to set the actual SerialPort value
        /// </summary>
        public string PortName
        {
            get { return mPort.PortName; }
            set { mPort.PortName = value; }
        }

        /// <summary>
        /// Property to supply open status of the SerialPort
        /// </summary>
        public bool IsOpen
        {
            get { return mPort.IsOpen; }
        }

        #endregion
        /// <summary>
        /// method to close the port and remove all queued messages
        /// </summary>
        public void Close()
        {
            // The receive thread is started together with the send thread in Open, so both are
            // aborted when the send thread exists.
            if (SendQueueThread != null)
            {
                SendQueueThread.Abort();
                ReceiveQueueThread.Abort();
            }
            lock (mSendQueue) mSendQueue.Clear();

            if (mPort.IsOpen)
                mPort.Close();
        }

        /// <summary>
        /// Method to cause the specified serial port to be opened
        ///     Sets up asynchronous thread to process received messages
        /// </summary>
        /// <param name="nName">Port Name to be opened</param>
        public void Open(string nName)
        {
            try
            {
                // Reopening an open port first closes it as Close does, which ends the old send and
                // receive threads, so only the threads started below serve the port.
                Close();

                mPort.PortName = nName;
                // A threshold of 1 raises DataReceived for every byte, so frames are assembled as
                // soon as the carriage return arrives.
                mPort.ReceivedBytesThreshold = 1;
                mPort.Open();
            }
            catch (Exception ex)
            {
                throw new System.IO.IOException("Open error: " + ex.Message);
            }

            // start queued send message thread
            SendQueueThread = new Thread(new ParameterizedThreadStart(SendQueueTimer));
            SendQueueThread.Name = "SendQueue" + nName;
            SendQueueThread.Start(this);

            ReceiveQueueThread = new Thread(new ParameterizedThreadStart(ReceiveQueueTimer));
            ReceiveQueueThread.Name = "ReceiveQueue" + nName;
            ReceiveQueueThread.Start(this);
        }

        /// <summary>
        /// Method to process the messages that are in the send queue while the port is open.
        /// One message is sent per cycle; the thread then waits 350 milliseconds after a write
        /// command and 100 milliseconds otherwise.
        /// </summary>
        /// <param name="mf232"></param>
        private static void SendQueueTimer(object mf232)
        {
            MF232 mf = (MF232)mf232;
            while (mf.mPort.IsOpen)
            {
                int waitTime = 100;
                byte[] sendMessage = null;
                lock (mf.mSendQueue)
                    if (mf.mSendQueue.Count > 0)
                        sendMessage = mf.mSendQueue.Dequeue();
                if (sendMessage != null)
                {
                    mf.mPort.Write(sendMessage, 0, sendMessage.Length);
                    try
                    {
                        // Write commands start with '!' and get 350 ms before the next send; all
                        // other commands get 100 ms.
                        waitTime = (sendMessage[0] == '!') ? 350 : 100;
                    }
                    catch (System.Threading.ThreadInterruptedException)
                    {
                        mf.mSendQueue.Clear(); // clear the queue on close or abort
                    }
                }
                // Sleeps even when the queue is empty, so at most one message leaves every 100 ms.
                System.Threading.Thread.Sleep(waitTime);
            }
        }

        private static void ReceiveQueueTimer(object mf232)
        {
            MF232 mf = (MF232)mf232;
            while (mf.mPort.IsOpen)
            {

                // Blocks until a frame arrives; if the port closes while waiting, the loop only
                // ends after the next signal.
                mf.messageEvent.WaitOne();

                while (mf.mReceiveQueue.Count > 0)
                {
                    lock (mf.mReceiveQueue) mf.queuedMessage = mf.mReceiveQueue.Dequeue();
                    mf.mMeterEventArgs = mf.ParseMessage(mf.queuedMessage);

                    // update header, data, CRC properties
                    mf.mHeader = mf.mMeterEventArgs.Header;                    
                    mf.mData = mf.mMeterEventArgs.Data;
                    mf.mCRC = mf.mMeterEventArgs.CRC;

                    // Set before the event handlers run, so a waiter may read Header, Data and CRC
                    // before the handlers have finished.
                    mf.queuedReceivedEvent.Set();
                    mf.OnMessageReceivedEvent(mf.mMeterEventArgs);
                }               
            }
        }
        /// <summary>
        /// Method that examines the received bytes, verifies the CRC and 
        /// packs the results into the MeterEventArgs object
        /// </summary>
        /// <param name="message">Byte array to be decoded and examined</param>
        /// <returns></returns>
        public MeterEventArgs ParseMessage(byte[] message)
        {
            string response;
            string data;
            byte[] responseCRC = new byte[2];

            // message should be at least 6 characters
            if (message.Length < 6)
            {
                responseCRC[0] = 0;
                responseCRC[1] = 0;
                return new MeterEventArgs("ERRR", "", responseCRC);
            }
            // The last two bytes are the CRC, so the checksum covers only header and data; a
            // message under 6 bytes cannot hold a 4-character header plus the CRC and is reported
            // as "ERRR".
            byte[] crcMessage = new byte[message.Length - 2];
            Array.Copy(message, crcMessage, message.Length - 2);

            uint mCRC = CalcCRC(crcMessage);
            // The CRC trails the message as two bytes, high byte first, so 0x1A2B is sent as 0x1A
            // then 0x2B; the carriage return is already stripped by the receive handler.
            uint msgCRC = (uint)message[message.Length - 2] * 256 + (uint)message[message.Length - 1];
            if (mCRC == msgCRC)
            {
                // The first four characters are the reply header and everything after them up to
                // the CRC is data.
                response = AE.GetString(crcMessage, 0, 4);
                data = AE.GetString(crcMessage, 4, crcMessage.Length - 4);
                responseCRC[0] = message[message.Length - 2];
                responseCRC[1] = message[message.Length - 1];
            }
            else
            {
                response = "ERRR";
                data = "";
                responseCRC[0] = 0;
                responseCRC[1] = 0;
            }
            return new MeterEventArgs(response, data, responseCRC);
        }

        /// <summary>
        /// Method to calculate the CRC for a byte array
        /// </summary>
        /// <param name="cmnd">Byte array of the message to be checked</param>
        /// <returns></returns>
        private static uint CalcCRC(byte[] cmnd)
        {
            int i, j;           // counters for loops shifting bit by bit
            uint crc;

            crc = 0xFFFF;
            for (i = 0; i < cmnd.Length; i++)
            {
                // CRC-16 with polynomial 0x1021 and start value 0xFFFF, processed most significant
                // bit first; the mask keeps crc within 16 bits.
                crc ^= (uint)cmnd[i] << 8;
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 0x8000) == 0x8000) crc = ((crc<<1)^0x1021) & 0xFFFF;
                    else crc = (crc<<1)& 0xFFFF;
                }
            }

            //fix any problem characters - we don't allow these in the CRC
            if ((crc & 0xFF00) == 0x0D00)
            {
                crc += 0x100;
            }
            if ((crc & 0x00FF) == 0x0D)
            {
                crc++;
            }
            // Runs after the 0x0D check so a high byte of zero becomes 0x01 and cannot land back
            // on 0x0D.
            if ((crc & 0xFF00) == 0x0000)
            {
                crc += 0x100;
            }
            if ((crc & 0x00FF) == 0x00)
            {
                crc++;
            }

            return crc;
        }

        /// <summary>
        /// Public method to calculate the CRC for a string
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public uint GetCRC(string text)
        {
            return CalcCRC(AE.GetBytes(text));
        }


        #region public_Meter_methods
        public class MeterEventArgs : EventArgs
        {
            private string mHeader;
            private string mData;
            private byte[] mCRC;

            public MeterEventArgs(string header, string data, byte[] crc)
            {
                mHeader = header;
                // The data is turned back into local form, so "1.5" becomes "1,5" where the comma
                // is the decimal separator.
                mData = data.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                mCRC = crc;
            }

            public string Header
            {
                get { return mHeader; }
            }

            public string Data
            {
                get { return mData; }
            }

            public byte[] CRC
            {
                get { return mCRC; }
            }
        }

        /// <summary>
        /// Method to package up the send message and put in the Queue for later sending
        /// </summary>
        /// <param name="header">Meter command or query</param>
        /// <param name="mValue">Value to send</param>
        private void QueueMeterCommand(string header, string mValue)
        {
            uint mCRC;
            int i;
            // Sized from the string lengths before the replacements; the replacements swap one
            // character for one only when the local separator is a single character, as with '.'
            // or ','.
            byte[] firstpart = new byte[header.Length + mValue.Length];
            // Three extra bytes hold the CRC high byte, the CRC low byte and the carriage return.
            byte[] sendMessage = new byte[firstpart.Length + 3];

            // check if periods need to be changed to machine specific decimal character
            mValue = mValue.Replace(decimalString, ".");
            mValue = mValue.Replace(",", ".");

            AE.GetBytes(header, 0, header.Length, firstpart, 0);
            if (mValue.Length > 0)
                AE.GetBytes(mValue, 0, mValue.Length, firstpart, header.Length);

            // calculate the CRC for this message
            mCRC = CalcCRC(firstpart);

            // copy first portion of message to sendMessage      
            for (i = 0; i < firstpart.Length; i++)
                sendMessage[i] = firstpart[i];
            // add CRC and  <Cr> to end of message
            sendMessage[sendMessage.Length - 3] = (byte)((mCRC & 0xFF00) >> 8);
            sendMessage[sendMessage.Length - 2] = (byte)(mCRC & 0xFF);
            sendMessage[sendMessage.Length - 1] = (byte)13;

            //  Enqueue message            
            lock (mSendQueue) mSendQueue.Enqueue(sendMessage);

        }

        /// <summary>
        /// Method to queue a sendOnlymessage for sending via public property variables. 
        /// Won't process if the serial port has not been opened.
        /// </summary>
        public void SendMeter(string cmnd, string mValue)
        {
            // Nothing is queued while the port is closed; the call returns without any error.
            if (mPort.IsOpen)
            {
                QueueMeterCommand(cmnd, mValue);
            }
        }

        /// <summary>
        /// Method to queue a message to be sent as a write command
        /// Won't process if the serial port has not been opened.
        /// </summary>
        public void WriteMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {

                // The '!' prefix marks a write command and also sets the longer 350 ms pause after
                // sending.
                QueueMeterCommand("!" + cmnd, mValue);


            }
        }

        /// <summary>
        /// Method to query the register and expect a response
        /// Won't process if the serial port has not been opened.
        /// </summary>
        public void ReadMeter(string cmnd, string mValue)
        {

            if (mPort.IsOpen)
            {
                // The '?' prefix marks a query, which the meter is expected to answer.
                QueueMeterCommand("?" + cmnd, mValue);


            }
        }

        /// <summary>
        /// Method to query a factory register and expect a response
        /// Won't process if the serial port has not been opened.
        /// </summary>

        public void ReadFactoryMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {

                // The '%' prefix addresses a factory register.
                QueueMeterCommand("%" + cmnd, mValue);


            }
        }
        #endregion
    }


    public delegate void MeterDelegate(object sender,
                        MF232.MeterEventArgs e);
   
  
}
