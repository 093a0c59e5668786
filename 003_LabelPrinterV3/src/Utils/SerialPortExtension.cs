/*
 * Wraps System.IO.Ports.SerialPort with settings given as strings and with events. Open applies
 * the settings, opens the port, hooks DataReceived and raises OpenPortEvent with the outcome; Send
 * writes raw bytes. Close hands closing to a new thread, which unhooks DataReceived and raises
 * ClosePortEvent. Incoming bytes are read under thisLock and passed out through ReceiveDataEvent.
 */
using System;
using System.IO.Ports;

namespace LabelPrinterV3.Utils
{
    public class SerialPortExtension
    {
        SerialPort sp = new SerialPort();     //创建串口对象(需设置串口参数)
        private object thisLock = new object();             //同步锁
        public event SerialPortEventHandler ReceiveDataEvent;  //委托事件,外部可通过此事件获得串口数据
        public event SerialPortEventHandler OpenPortEvent;          //打开串口事件
        public event SerialPortEventHandler ClosePortEvent;          //关闭串口事件
        //接收串口数据的函数
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // DataReceived runs on a SerialPort worker thread. Empty events return before thisLock
            // is taken, and the lock stops two handlers from reading at the same time.
            if (sp.BytesToRead <= 0)
                return;
            lock (thisLock)
            {
                int recCount = sp.BytesToRead;                   //获取数据长度
                byte[] receiveData = new byte[recCount];        //建立byte数组，也可用于存放字符串
                try
                {
                    // ReceivedBytes keeps the length taken from BytesToRead. Any bytes Read did
                    // not fill stay 0; a read that threw hands nothing on.
                    sp.Read(receiveData, 0, recCount);              //接收字节数组
                }
                catch (Exception)
                {
                    return;
                }
                SerialPortEventArgs args = new SerialPortEventArgs();
                args.ReceivedBytes = receiveData;
                if (ReceiveDataEvent != null)
                {
                    ReceiveDataEvent(this, args);       //数据处理委托式
                }
            }
        }
        /// <summary>
        /// Never throws: it returns false for a closed port or a failed write. With the 1000 ms
        /// WriteTimeout set in Open, a stalled write fails after about a second.
        /// </summary>
        public bool Send(byte[] bytes)
        {
            if (sp.IsOpen == false)
                return false;
            try
            {
                sp.Write(bytes, 0, bytes.Length);       //发送byte数组
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="portName">串口名</param>
        /// <param name="baudRate">波特率</param>
        /// <param name="dataBits">数据位</param>
        /// <param name="stopBits">停止位</param>
        /// <param name="parity">奇偶校验</param>
        /// <param name="handshake">握手协议</param>
        /// <returns></returns>
        public bool Open(string portName, string baudRate, string dataBits, string stopBits, string parity, string handshake)
        {
            // The port is closed on this thread rather than through Close, because SerialPort
            // rejects a PortName change while the port is open.
            if (sp.IsOpen)   //如果串口已连接则关闭连接
            {
                CloseSpThread();     //关闭当前串口(在本线程关完再改设置)
            }
            sp.PortName = portName;
            // Number parsing and the port name, baud and data-bit setters run outside the try
            // below. Bad values such as "abc" or "0" therefore throw to the caller instead of
            // making Open return false.
            sp.BaudRate = Convert.ToInt32(baudRate);
            sp.DataBits = (int)Convert.ToInt16(dataBits);
            if (handshake == "None")
            {
                sp.RtsEnable = true;          //enable RTS
                sp.DtrEnable = true;          //enable DTR
            }
            SerialPortEventArgs serialPortArgs = new SerialPortEventArgs();
            try
            {
                // Enum.Parse accepts names or numbers, so "1" gives StopBits.One and "0" gives
                // Parity.None, which are the values OpenSerialPort2 passes.
                sp.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopBits);
                sp.Parity = (Parity)Enum.Parse(typeof(Parity), parity);
                sp.Handshake = (Handshake)Enum.Parse(typeof(Handshake), handshake);
                sp.WriteTimeout = 1000;
                sp.Open();
                // Subscribed only after the port opened successfully; CloseSpThread removes it
                // again.
                sp.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
                serialPortArgs.IsOpend = true;
            }
            catch (Exception)
            {
                serialPortArgs.IsOpend = false;
            }


            if (OpenPortEvent != null)
            {
                OpenPortEvent(this, serialPortArgs);
            }
            // The value returned is the same flag that OpenPortEvent received.
            return serialPortArgs.IsOpend;
        }
        public void DiscardOutBuffer()
        {
            if (sp.IsOpen)
            {
                sp.DiscardOutBuffer();
            }
        }
        public bool IsOpen { get { return sp.IsOpen; } }
        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            // Close returns immediately and the port is closed later on the new thread, so IsOpen
            // can still be true right after this call.
            System.Threading.Thread thcloseSp = new System.Threading.Thread(new System.Threading.ThreadStart(CloseSpThread));
            thcloseSp.Start();
        }
        private void CloseSpThread()
        {
            SerialPortEventArgs serialPortArgs = new SerialPortEventArgs();
            serialPortArgs.IsOpend = false;
            try
            {
                sp.Close();

                // If sp.Close throws, this removal is skipped and ClosePortEvent reports IsOpend
                // as true.
                sp.DataReceived -= new SerialDataReceivedEventHandler(DataReceived);
            }
            catch (Exception)
            {
                serialPortArgs.IsOpend = true;
            }
            if (ClosePortEvent != null)
            {
                ClosePortEvent(this, serialPortArgs);
            }
        }
    }
    /// <summary>
    /// IsOpend carries the open or close outcome, and ReceivedBytes is set only for
    /// ReceiveDataEvent.
    /// </summary>
    public class SerialPortEventArgs : EventArgs
    {
        public bool IsOpend;
        public byte[] ReceivedBytes;
    }
}
