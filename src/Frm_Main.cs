/*
 * A Windows Forms Modbus master that polls and writes a slave over one of three links: a serial
 * port with RTU frames, a TCP listener that addresses its newest accepted client, or an outgoing
 * TCP connection. The two TCP links send either MBAP-framed or RTU-framed requests. Buttons and a
 * one-second timer build each request as a hex string from the form fields, add a CRC or an MBAP
 * header, convert it to bytes and send it. Replies arrive on background threads and are decoded on
 * the UI thread into RegisterInfo, one row per register. InitDGV rebuilds that table from the
 * address and length boxes, and the grid displays it. The fields NowRead, ModbusStartAdd,
 * ModbusLen and TCP_RTUBaseIndex carry state between the senders, InitDGV and the decoders, and
 * each send and each received reply is logged through AppendMsg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;


namespace ModbusTestTool
{
    public partial class Frm_Main : Form

    {
        /// <summary>
        /// Serial port for the RTU link. OpenCom applies its settings, and its DataReceived event,
        /// wired once in Frm_Main_Load, feeds CommReceive.
        /// </summary>
        SerialPort comm = new SerialPort();
        /// <summary>
        /// Listening socket of the TCP server mode. Closing it in CloseServer is what ends the
        /// ServerAccept loop.
        /// </summary>
        Socket socketListener;
        /// <summary>
        /// Most recently accepted client. Server-mode sends and the connected checks in the button
        /// handlers use only this socket.
        /// </summary>
        Socket socketTalker;
        /// <summary>
        /// Every client accepted since the server started, kept so CloseServer can close all of
        /// them.
        /// </summary>
        List<Socket> socketTalkers = new List<Socket>();
        /// <summary>
        /// Outgoing connection of the TCP client mode, created anew by each OpenClient call.
        /// </summary>
        Socket socketClient;
        /// <summary>
        /// Holds either "Register" or "Switch". timerReadRegister_Tick polls registers when it is
        /// "Register" and bits for any other value, so the read buttons set it before starting the
        /// timer.
        /// </summary>
        string NowRead = "";
        /// <summary>
        /// These strings hold the hex text of the frame fields last built: two hex digits for the
        /// device address and function codes, four for the register address and length, and four or
        /// eight for the data.
        /// </summary>
        string DeviceAdd = "01";
        string ReadCmd = "03";
        string WriteCmd = "06";
        string WriteData = "";
        string RegAdd = "00";
        string RegLen = "00";

        /// <summary>
        /// Table bound to dGVData. Its column names match the grid columns' DataPropertyName
        /// values, and its key column RegisterID holds the decimal register address as text.
        /// </summary>
        DataTable RegisterInfo;
        /// <summary>
        /// Start address and length captured by InitDGV. The decoders use them to find rows and to
        /// check that the table still matches txtLen.
        /// </summary>
        int ModbusStartAdd;
        int ModbusLen;
        /// <summary>
        /// Offset of the first data byte in a TCP reply. It is 9 for an MBAP reply (7 header bytes,
        /// the function code and the byte count) and 3 for an RTU reply (address, function code,
        /// byte count). The function code sits two bytes earlier, at 7 or at 1.
        /// </summary>
        int TCP_RTUBaseIndex = 9;

        public Frm_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads. It fills the port, serial-setting and command lists,
        /// creates the register table with its key, and lists this host's IPv4 addresses for the
        /// server mode.
        /// </summary>
        private void Frm_Main_Load(object sender, EventArgs e)
        {
            // With this check off, the socket threads below can set controls such as comIPClient
            // without going through the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            string[] ArrayPortName = SerialPort.GetPortNames();
            Array.Sort(ArrayPortName);
            // Port names are sorted, so the first one in sorted order is selected by default.
            this.comPort.Items.AddRange(ArrayPortName);
            // With no serial ports found the selection is -1 and comPort.Text stays empty. A later
            // OpenCom then reports the error raised by the empty port name.
            this.comPort.SelectedIndex = this.comPort.Items.Count > 0 ? 0 : -1;
            // A threshold of 1 raises DataReceived on the first byte; CommReceive then waits for
            // the rest of the frame.
            comm.ReceivedBytesThreshold = 1;
            comm.NewLine = "/r/n"; //换行符
            comm.RtsEnable = true;
            comm.DataReceived += CommReceive;

            // Index 5 of the baud list is "9600" and index 2 of the data-bit list is "8". Parity
            // index 0 is none and stop-bit index 0 is one.
            comBaudRate.SelectedIndex = 5;
            comDataBits.SelectedIndex = 2;
            comParityBits.SelectedIndex = 0;
            comStopBits.SelectedIndex = 0;

            // Index 0 picks function 03 for register reads, 01 for bit reads, 06 for register
            // writes and 05 for coil writes. It also picks AB and ABCD as the byte orders.
            comReadCmd.SelectedIndex = 0;
            comSwitchCmd.SelectedIndex = 0;
            comWriteCmd.SelectedIndex = 0;
            comControlCmd.SelectedIndex = 0;
            comWordOrder.SelectedIndex= 0;
            comDWordOrder.SelectedIndex = 0;            

            // Every column is a string, so decoded numbers, "--" placeholders and preformatted
            // text such as "10(0x000A)" all fit the same cells.
            RegisterInfo = new DataTable("RegisterInfo");
            RegisterInfo.Columns.Add("RegisterID", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("RegisterDecHex", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("Int16", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("UInt16", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("Hex", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("Bin", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("Float", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("Int32", Type.GetType("System.String"));
            RegisterInfo.Columns.Add("UInt32", Type.GetType("System.String"));
            // The primary key lets the decoders call Rows.Find with the register address as text,
            // such as "10" for register 10.
            DataColumn[] keys = new DataColumn[1];
            keys[0] = RegisterInfo.Columns["RegisterID"];
            RegisterInfo.PrimaryKey = keys;//创建主键

            //查询IP地址，并显示IP地址列表
            IPAddress[] addressIP = Dns.GetHostAddresses(Dns.GetHostName());
            for (int i= 0; i < addressIP.Length; i++)
            {
                // Only IPv4 addresses are listed, because OpenServer always creates an
                // InterNetwork socket.
                if (addressIP[i].AddressFamily == AddressFamily.InterNetwork)
                {
                    comIPServers.Items.Add(addressIP[i]);
                }
            }
            if (comIPServers.Items.Count > 0)
            {
                comIPServers.SelectedIndex = 0;
            }


        }
            
        /// <summary>
        /// Handles serial replies in RTU form: address at byte 0, function code at byte 1, byte
        /// count at byte 2 and data from byte 3. Bit replies fill only the Bin column. Register
        /// replies fill every column, with the 16-bit views using the Word order box and the 32-bit
        /// views using the DWord order box.
        /// </summary>
        private void CommReceive(object sender, SerialDataReceivedEventArgs e)
        {            
                // The event fires on the first byte, so the 100 ms wait lets the rest of the frame
                // arrive before BytesToRead is taken. A reply split by a longer gap is read as two
                // pieces.
                Thread.Sleep(100);
                int l = comm.BytesToRead;
                // The buffer is sized to the bytes waiting, so l can be 0 and the array empty.
                byte[] vs = new byte[l];
                comm.Read(vs, 0, l);            
                // The event runs on a serial-port worker thread. The log and the table bound to
                // the grid are updated on the UI thread through BeginInvoke, so a port closed on
                // the UI thread never waits for this thread.
                this.BeginInvoke((EventHandler)(delegate
                {  
                    AppendMsg("收到：" + FormatConvert.byteToHexStr(vs));
                    // The empty catch drops any decode error, such as a short reply indexed past
                    // the end of vs or a Find that returns null after the table was rebuilt.
                    try
                    {
                        // A reply of 4 bytes or fewer is only logged. Decoding also requires the
                        // table built by InitDGV to have the length now in txtLen.
                        if (l > 4 && ModbusLen == int.Parse(txtLen.Text))
                        {
                            // Coil and discrete-input replies (functions 1 and 2) pack eight
                            // points per byte, with the lowest address in the lowest bit.
                            if (vs[1] == 1 || vs[1] == 2)     //开关量
                            {
                                for (int i = 0; i < ModbusLen; i++)
                                {
                                    DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                                    IDrow["Int16"] = "--";
                                    IDrow["UInt16"] = "--";
                                    IDrow["Int32"] = "--";
                                    IDrow["UInt32"] = "--";
                                    IDrow["Hex"] = "--";
                                    // Point i sits in data byte i / 8 at bit i % 8. For i = 10
                                    // that is vs[4], bit 2, shown as "0" or "1".
                                    IDrow["Bin"] = Convert.ToString((vs[3 + i / 8] >> i % 8) & 0x01, 2);
                                    IDrow["Float"] = "--";
                                }
                            }

                            // Register replies (functions 3 and 4) carry two bytes per register.
                            if (vs[1] == 3 || vs[1] == 4)     //读取寄存器的值
                            {
                                for (int i = 0; i < ModbusLen; i++)
                                {
                                    DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                                    // Register i starts at byte 3 + 2i, so register 2 reads vs[7]
                                    // and vs[8].
                                    IDrow["Int16"] = FormatConvert.BytesToInt16(vs, 3 + 2 * i, comWordOrder.Text).ToString();
                                    IDrow["UInt16"] = FormatConvert.BytesToUInt16(vs, 3 + 2 * i, comWordOrder.Text).ToString();
                                    IDrow["Hex"] = FormatConvert.BytesToUInt16(vs, 3 + 2 * i, comWordOrder.Text).ToString("X").PadLeft(4, '0');
                                    // Bin shows the two received bytes in wire order, each padded
                                    // to eight digits and separated by a space. It does not apply
                                    // the Word order that the other 16-bit columns use.
                                    IDrow["Bin"] = (Convert.ToString(vs[3 + 2 * i], 2)).PadLeft(8, '0') + " " + (Convert.ToString(vs[4 + 2 * i], 2)).PadLeft(8, '0');
                                    if (i != (ModbusLen - 1)) //只有最后一个寄存器  32位无法显示
                                    {
                                        // A 32-bit value at row i takes registers i and i+1, which
                                        // are bytes 3 + 2i through 6 + 2i.
                                        IDrow["Int32"] = FormatConvert.BytesToInt32(vs, 3 + 2 * i, comDWordOrder.Text).ToString();
                                        IDrow["UInt32"] = FormatConvert.BytesToUInt32(vs, 3 + 2 * i, comDWordOrder.Text).ToString();
                                        // Floats with a magnitude above 100,000,000 are shown in
                                        // exponent form. Smaller ones get four decimals, so 12.5
                                        // shows as "12.5000".
                                        if (Math.Abs(FormatConvert.BytesToSingle(vs, 3 + 2 * i, comDWordOrder.Text)) > 100000000)
                                        {
                                            IDrow["Float"] = FormatConvert.BytesToSingle(vs, 3 + 2 * i, comDWordOrder.Text).ToString("E");
                                        }
                                        else
                                        {
                                            IDrow["Float"] = FormatConvert.BytesToSingle(vs, 3 + 2 * i, comDWordOrder.Text).ToString("f4");//保留4位小数
                                        }
                                    }
                                    else
                                    {
                                        IDrow["Int32"] = "--";
                                        IDrow["UInt32"] = "--";
                                        IDrow["Float"] = "--";
                                    }
                                }
                            }

                        }
                    }
                    catch { }
                }));
        }

        /// <summary>
        /// The button text doubles as connection state: "连 接" opens the link chosen by the radio
        /// buttons and "断 开" closes it. Only one radio button is checked at a time, so only one of
        /// the three branches acts.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)                //连接按钮
        {
            if (radioCom.Checked)
            {
                if (btnStart.Text == "连 接")
                {
                    OpenCom();
                }
                else
                {
                    CloseCom();
                }
            }

            if (radioTCPServer.Checked)
            {
                if (btnStart.Text == "连 接")
                {
                    OpenServer();
                }
                else
                {
                    CloseServer();
                }
            }

            if (radioTCPClient.Checked)
            {
                if (btnStart.Text == "连 接")
                {
                    OpenClient();
                }
                else
                {
                    CloseClient();
                }
            }

        }

        /// <summary>
        /// Applies the serial settings from the form and opens the port. On success the button
        /// switches to its disconnect text. Any exception, such as a busy port or an empty port
        /// name, is shown and leaves the button as it was.
        /// </summary>
        private void OpenCom()
        {
            try
            {
                comm.PortName = comPort.Text;             //串口，  
                comm.BaudRate = Int32.Parse(comBaudRate.Text);                  //波特率，  
                comm.DataBits = Int32.Parse(comDataBits.Text);
                // Parity and stop bits are chosen by list index through RtnParity and RtnStopBits.
                // Baud rate and data bits are parsed from the selected text.
                comm.Parity = RtnParity(comParityBits.SelectedIndex);
                comm.StopBits = RtnStopBits(comStopBits.SelectedIndex);
                comm.Open();
                btnStart.Text = "断 开";
                btnStart.BackColor = Color.Green;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Stops polling and returns every button to its idle text, color and enabled state before
        /// closing the port, so no tick writes to a port being closed. The radio handlers call this
        /// on every switch to a TCP mode, when the port may already be closed; the empty catch
        /// ignores any error from Close.
        /// </summary>
        private void CloseCom()
        {
            timerReadRegister.Enabled = false;
            btnStart.Text = "连 接";
            btnRegisterRead.Text = "读模拟量";
            btnSwitchRead.Text = "读开关量";
            btnStart.BackColor = Color.LightGray;
            btnRegisterRead.BackColor = Color.LightGray;
            btnSwitchRead.BackColor = Color.LightGray;
            btnSwitchRead.Enabled = true;
            btnRegisterRead.Enabled = true;
            btnSwitchWrite.Enabled = true;
            btnRegisterWrite.Enabled = true;
            btnFloatWrite.Enabled = true;

            try
            {
                comm.Close();
            }
            catch
            { }
        }

        /// <summary>
        /// Binds a listener to the selected local address and port, starts ServerAccept on a
        /// background thread, and marks the button as connected. Any failure, such as a port
        /// already in use or an address that will not parse, closes the listener and is shown.
        /// </summary>
        private void OpenServer()
        {
            try
            {
                socketListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // comIPServers holds the IPv4 addresses found at load. txtPortServer has at most
                // five digits, and its TextChanged handler caps it at 65535.
                IPEndPoint point = new IPEndPoint(IPAddress.Parse(comIPServers.Text), Convert.ToInt32(txtPortServer.Text));
                socketListener.Bind(point);
                // Up to 10 pending connections may queue before Accept takes them.
                socketListener.Listen(10);
                Thread myThread = new Thread(ServerAccept);
                myThread.IsBackground = true;
                // The listener is passed as the thread argument, so ServerAccept keeps its own
                // reference even if socketListener is later replaced.
                myThread.Start(socketListener);
                btnStart.Text = "断 开";
                btnStart.BackColor = Color.Green;

            }
            catch (System.Exception ex)
            {
                if (socketListener != null)
                    socketListener.Close();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Accepts clients until the listener is closed; Accept then throws and the catch ends the
        /// loop. Each new client replaces socketTalker, so sends go to the newest connection. Each
        /// receive thread started here reads its own client.
        /// </summary>
        private void ServerAccept(Object socketObj)
        {

            try
            {
                Socket socketWatch = socketObj as Socket;
                while (true)
                {
                    // Accept blocks until a client connects or the listener is closed.
                    socketTalker = socketWatch.Accept();
                    socketTalkers.Add(socketTalker);
                    AppendMsg(":" + socketTalker.RemoteEndPoint.ToString() + " 连接成功！\r\n");
                    // The new endpoint text is added to comIPClient and selected, so the list
                    // always shows the newest client as current.
                    comIPClient.Items.Add(socketTalker.RemoteEndPoint.ToString());
                    comIPClient.SelectedIndex = comIPClient.Items.Count - 1;

                    Thread myThread = new Thread(ServerReceive); //开启线程，来接受客户端传来的信息
                    myThread.IsBackground = true;
                    myThread.Start(socketTalker);
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loops on the client's socket until a read returns 0 bytes, which means the peer closed.
        /// Each Receive of up to 1024 bytes is handled as one whole reply, decoded on the UI thread.
        /// </summary>
        private void ServerReceive(Object socketObj)
        {
            try
            {
                Socket socketReceive = socketObj as Socket;
                while (true)
                {
                    // A fresh buffer is created on each pass. The Invoke below finishes decoding
                    // before the next Receive, so the data is never overwritten mid-decode.
                    byte[] vs = new byte[1024];
                    int count = socketReceive.Receive(vs);                   //count为收到的字节数                    
                    if (count == 0)
                    {
                        break;
                    }
                    // Only the first count bytes of the buffer are logged.
                    AppendMsg("收到：" + socketReceive.RemoteEndPoint.ToString() + " 数据：" + FormatConvert.ByteToHexStr(vs, count));
                    // At least TCP_RTUBaseIndex bytes must arrive before any data is read: the
                    // header, function and byte count of the chosen framing.
                    this.Invoke((EventHandler)(delegate
                    {
                    // TCP_RTUBaseIndex is read here on the UI thread at decode time. Toggling an
                    // RTU box mid-session changes how the next reply is parsed: from index 9 for
                    // MBAP and from index 3 for RTU.
                    if (count >= TCP_RTUBaseIndex)
                    {
                        if (ModbusLen == int.Parse(txtLen.Text))
                        {
                            // The function code is at index 7 in an MBAP reply, after the 7-byte
                            // header, and at index 1 in an RTU reply.
                            if (vs[TCP_RTUBaseIndex - 2] == 1 || vs[TCP_RTUBaseIndex - 2] == 2)     //开关量
                            {
                                for (int i = 0; i < ModbusLen; i++)
                                {
                                    DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                                    IDrow["Int16"] = "--";
                                    IDrow["UInt16"] = "--";
                                    IDrow["Int32"] = "--";
                                    IDrow["UInt32"] = "--";
                                    IDrow["Hex"] = "--";
                                    // Uses the same bit unpacking as the serial path, shifted by
                                    // the base index. Point i sits in vs[TCP_RTUBaseIndex + i /
                                    // 8], bit i % 8.
                                    IDrow["Bin"] = Convert.ToString((vs[TCP_RTUBaseIndex + i / 8] >> i % 8) & 0x01, 2);
                                    IDrow["Float"] = "--";
                                }
                            }

                            if (vs[TCP_RTUBaseIndex - 2] == 3 || vs[TCP_RTUBaseIndex - 2] == 4)     //读取寄存器的值
                            {
                                for (int i = 0; i < ModbusLen; i++)
                                {
                                    DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                                    IDrow["Int16"] = FormatConvert.BytesToInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString();
                                    IDrow["UInt16"] = FormatConvert.BytesToUInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString();
                                    IDrow["Hex"] = FormatConvert.BytesToUInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString("X").PadLeft(4, '0');
                                    // Unlike the serial path, the two bytes are joined with no
                                    // space, giving one 16-digit string.
                                    IDrow["Bin"] = (Convert.ToString(vs[TCP_RTUBaseIndex + 2 * i], 2)).PadLeft(8, '0') + (Convert.ToString(vs[TCP_RTUBaseIndex + 1 + 2 * i], 2)).PadLeft(8, '0');
                                    if (i != (ModbusLen - 1)) //只有最后一个寄存器  32位无法显示
                                    {
                                        IDrow["Int32"] = FormatConvert.BytesToInt32(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString();
                                        IDrow["UInt32"] = FormatConvert.BytesToUInt32(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString();
                                        if (Math.Abs(FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text)) > 100000000)
                                        {
                                            IDrow["Float"] = FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString("E");
                                        }
                                        else
                                        {
                                            IDrow["Float"] = FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString("f4");//保留4位小数
                                        }
                                    }
                                    else
                                    {

                                        IDrow["Int32"] = "--";
                                        IDrow["UInt32"] = "--";
                                        IDrow["Float"] = "--";
                                    }
                                }
                            }
                            
                        }
                    }
                    }));
                }
            }
            catch { }
        }

        /// <summary>
        /// Resets the buttons, closes the listener and every accepted socket, empties the client
        /// list and stops polling. All steps share one try, so an exception skips the steps after
        /// it.
        /// </summary>
        private void CloseServer()
        {
            try
            {
                btnStart.Text = "连 接";
                btnRegisterRead.Text = "读模拟量";
                btnSwitchRead.Text = "读开关量";
                btnStart.BackColor = Color.LightGray;
                btnRegisterRead.BackColor = Color.LightGray;
                btnSwitchRead.BackColor = Color.LightGray;
                btnSwitchRead.Enabled = true;
                btnRegisterRead.Enabled = true;
                btnSwitchWrite.Enabled = true;
                btnRegisterWrite.Enabled = true;
                btnFloatWrite.Enabled = true;
                // Closing the listener ends ServerAccept, and closing each accepted socket ends
                // its receive loop, because both blocked calls then throw.
                if (socketListener != null)
                    socketListener.Close();
                if (socketTalker != null)
                    socketTalker.Close();
                foreach (Socket talker in socketTalkers)
                    talker.Close();
                // Closed sockets are dropped from the list, and their endpoints from comIPClient.
                socketTalkers.Clear();
                comIPClient.Items.Clear();
                timerReadRegister.Enabled = false;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Checks the target address text, creates a new socket and connects. On success it starts
        /// TCPReceiveClient on a background thread and marks the button as connected. A refused or
        /// unreachable target shows a message and leaves the button unchanged.
        /// </summary>
        private void OpenClient()
        {
            Regex reg = new Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
            if (txtIPClient.Text == "" || !reg.IsMatch(txtIPClient.Text.Trim()))
            {
                MessageBox.Show("请输入正确IP地址！");
                return;
            }
            socketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint point = new IPEndPoint(IPAddress.Parse(txtIPClient.Text.Trim()), Convert.ToInt32(txtPortClient.Text.Trim()));
            try
            {
                // Connect blocks the UI thread until the connection succeeds or fails.
                socketClient.Connect(point);
                Thread myThread = new Thread(TCPReceiveClient);
                myThread.IsBackground = true;
                myThread.Start();
                btnStart.Text = "断 开";
                btnStart.BackColor = Color.Green;
            }
            catch
            {
                MessageBox.Show("连接失败，请确认远程服务已开启！");
            }
        }
        /// <summary>
        /// Stops polling, resets the buttons and releases the client socket. A Receive blocked in
        /// TCPReceiveClient then throws, and its loop ends.
        /// </summary>
        private void CloseClient()
        {
            try
            {
                timerReadRegister.Enabled = false;
                btnStart.Text = "连 接";
                btnRegisterRead.Text = "读模拟量";
                btnSwitchRead.Text = "读开关量";
                btnStart.BackColor = Color.LightGray;
                btnRegisterRead.BackColor = Color.LightGray;
                btnSwitchRead.BackColor = Color.LightGray;
                btnSwitchRead.Enabled = true;
                btnRegisterRead.Enabled = true;
                btnSwitchWrite.Enabled = true;
                btnRegisterWrite.Enabled = true;
                btnFloatWrite.Enabled = true;
                // Only a socket that was created is released; if OpenClient never ran,
                // socketClient is null.
                if (socketClient != null)
                {
                    socketClient.Dispose();
                    socketClient.Close();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Each Receive of up to 1024 bytes is treated as one reply and decoded on the UI thread.
        /// The loop ends when the peer closes (a read of 0 bytes) or the socket is closed; any other
        /// exception is swallowed and the loop reads again after 1 ms.
        /// </summary>
        private void TCPReceiveClient()
        {
            while (true)
            {                
                try
                {
                    byte[] vs = new byte[1024];
                    // Receive blocks until bytes arrive, the peer closes, or CloseClient releases
                    // the socket.
                    int count = socketClient.Receive(vs);
                    if (count == 0)
                    {
                        break;
                    }
            // Invoke runs the logging and decoding on the UI thread and waits for them to finish
            // before the loop reads again.
            this.Invoke((EventHandler)(delegate
            {
                AppendMsg("收到：" + FormatConvert.ByteToHexStr(vs,count));
                // Both the minimum byte count and a table matching txtLen are required before any
                // row is touched.
                if (count>=TCP_RTUBaseIndex&&ModbusLen == int.Parse(txtLen.Text))
                {
                    // Tests for function 1 or 2 at TCP_RTUBaseIndex - 2, which is index 7 with
                    // MBAP framing and index 1 with RTU framing.
                    if (vs[TCP_RTUBaseIndex-2] == 1 || vs[TCP_RTUBaseIndex - 2] == 2)     //开关量
                    {
                        for (int i = 0; i < ModbusLen; i++)
                        {
                            DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                            IDrow["Int16"] = "--";
                            IDrow["UInt16"] = "--";
                            IDrow["Int32"] = "--";
                            IDrow["UInt32"] = "--";
                            IDrow["Hex"] = "--";
                            IDrow["Bin"] = Convert.ToString((vs[TCP_RTUBaseIndex + i / 8] >> i % 8) & 0x01, 2);
                            IDrow["Float"] = "--";
                        }
                    }

                    if (vs[TCP_RTUBaseIndex-2] == 3 || vs[TCP_RTUBaseIndex - 2] == 4)     //读取寄存器的值
                    {
                        for (int i = 0; i < ModbusLen; i++)
                        {
                            DataRow IDrow = RegisterInfo.Rows.Find((ModbusStartAdd + i).ToString());
                            // Register i starts at TCP_RTUBaseIndex + 2i, so with MBAP framing
                            // register 0 is bytes 9 and 10.
                            IDrow["Int16"] = FormatConvert.BytesToInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString();
                            IDrow["UInt16"] = FormatConvert.BytesToUInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString();
                            IDrow["Hex"] = FormatConvert.BytesToUInt16(vs, TCP_RTUBaseIndex + 2 * i, comWordOrder.Text).ToString("X").PadLeft(4, '0');
                            IDrow["Bin"] = (Convert.ToString(vs[TCP_RTUBaseIndex + 2 * i], 2)).PadLeft(8, '0') + (Convert.ToString(vs[TCP_RTUBaseIndex + 1 + 2 * i], 2)).PadLeft(8, '0');
                            if (i != (ModbusLen - 1)) //只有最后一个寄存器  32位无法显示
                            {
                                IDrow["Int32"] = FormatConvert.BytesToInt32(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString();
                                IDrow["UInt32"] = FormatConvert.BytesToUInt32(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString();
                                if (Math.Abs(FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text)) > 100000000)
                                {
                                    IDrow["Float"] = FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString("E");
                                }
                                else
                                {
                                    IDrow["Float"] = FormatConvert.BytesToSingle(vs, TCP_RTUBaseIndex + 2 * i, comDWordOrder.Text).ToString("f4");//保留4位小数
                                }
                            }
                            else
                            {
                                
                                IDrow["Int32"] = "--";
                                IDrow["UInt32"] = "--";
                                IDrow["Float"] = "--";
                            }
                        }
                    }
                }
            }));
                }
                catch (ObjectDisposedException)
                {
                    // These two exceptions mean the socket was closed or broken, so the receive
                    // thread ends.
                    break;
                }
                catch (SocketException)
                {
                    break;
                }
                catch { }
                Thread.Sleep(1);
            }

        }



        /// <summary>
        /// Starts or stops the one-second register poll on the link chosen by the radio buttons;
        /// the button text tells which action runs. Starting rebuilds the table and disables the
        /// bit read and bit write buttons, so only one kind of poll runs at a time.
        /// </summary>
        private void btnRegisterRead_Click(object sender, EventArgs e)
        {
            // NowRead is set before the link check, on every click.
            NowRead = "Register";
            if (radioCom.Checked)
            {
                if (comm.IsOpen)
                {
                    if (btnRegisterRead.Text == "读模拟量")
                    {
                        // The timer sends its first request one interval after it is enabled, not
                        // immediately.
                        timerReadRegister.Enabled = true;
                        btnSwitchRead.Enabled = false;
                        btnSwitchWrite.Enabled = false;
                        btnRegisterRead.Text = "停止读";
                        btnRegisterRead.BackColor = Color.Green;
                        // The table is rebuilt from the current address and length before the
                        // first tick's reply can arrive.
                        InitDGV();
                    }
                    else
                    {
                        timerReadRegister.Enabled = false;
                        btnRegisterRead.Text = "读模拟量";
                        btnSwitchRead.Enabled = true;
                        btnSwitchWrite.Enabled = true;
                        btnRegisterRead.BackColor = Color.LightGray;
                    }
                }
                else
                {
                    MessageBox.Show("端口未打开，请先打开端口！");
                }
            }

            if (radioTCPServer.Checked)
            {
                // Server mode needs at least one accepted client, and only the newest one,
                // socketTalker, is checked.
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        if (btnRegisterRead.Text == "读模拟量")
                        {
                            // Server-mode polling sends to socketTalker only.
                            timerReadRegister.Enabled = true;
                            btnSwitchRead.Enabled = false;
                            btnSwitchWrite.Enabled = false;
                            btnRegisterRead.Text = "停止读";
                            btnRegisterRead.BackColor = Color.Green;
                            InitDGV();
                        }
                        else
                        {
                            timerReadRegister.Enabled = false;
                            btnRegisterRead.Text = "读模拟量";
                            btnSwitchRead.Enabled = true;
                            btnSwitchWrite.Enabled = true;
                            btnRegisterRead.BackColor = Color.LightGray;
                        }
                    }
                    else
                    {
                        MessageBox.Show("还没有客户端连接!");
                    }
                }
                else
                {
                    MessageBox.Show("还没有客户端连接!");
                }

            }

            if (radioTCPClient.Checked)
            {
                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        if (btnRegisterRead.Text == "读模拟量")
                        {
                            timerReadRegister.Enabled = true;
                            btnSwitchRead.Enabled = false;
                            btnSwitchWrite.Enabled = false;
                            btnRegisterRead.Text = "停止读";
                            btnRegisterRead.BackColor = Color.Green;
                            InitDGV();
                        }
                        else
                        {
                            timerReadRegister.Enabled = false;
                            btnSwitchRead.Enabled = true;
                            btnSwitchWrite.Enabled = true;
                            btnRegisterRead.Text = "读模拟量";
                            btnRegisterRead.BackColor = Color.LightGray;
                        }
                    }
                    else
                    {
                        MessageBox.Show("未连接远程服务，请先连接！");
                    }
                }
                else
                {
                    MessageBox.Show("未连接远程服务，请先连接！");
                }
            }

        }

        /// <summary>
        /// Writes the value in comWriteData to the register in txtAddrDec over the chosen link. It
        /// uses function 06 for a single register, or function 16 (0x10) as a one-register block.
        /// The reply is only logged, because the receive handlers decode only functions 1 to 4.
        /// </summary>
        private void btnRegisterWrite_Click(object sender, EventArgs e)
        {
            if (radioCom.Checked)
            {
                if (comm.IsOpen)
                {
                    NowRead = "Register";
                    // The decimal text becomes two hex digits: "1" gives "01" and "255" gives
                    // "FF". An empty box gives "01".
                    DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                    // The list holds decimal text, so "06" stays "06" and "16" becomes "10", the
                    // hex code of function 16.
                    WriteCmd = comWriteCmd.Text == "" ? "06" : int.Parse(comWriteCmd.Text).ToString("X").PadLeft(2, '0');
                    // The address becomes four hex digits; for example, 300 gives "012C". RegLen
                    // is computed as well, but the write frames use fixed counts.
                    RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                    RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                    // The box allows -32768 to 65535. Values from zero up go through UInt16, so
                    // 1000 gives "03E8". Negative values go through Int16 two's complement, so -1
                    // gives "FFFF".
                    if (comWriteData.Text != "")
                    {
                        if (int.Parse(comWriteData.Text)>=0)
                        {
                            WriteData = Convert.ToUInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                        }
                        else
                        {
                            WriteData = Convert.ToInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                        }
                    }
                    else
                    {
                        WriteData = "0000";
                        comWriteData.Text = "0";
                    }

                    string v;
                    // A function 06 frame holds the address, function, register, value and CRC: 16
                    // hex characters, or 8 bytes.
                    if (WriteCmd == "06")
                    {
                        v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                    }
                    else
                    {
                        // A function 16 frame for one register: "000102" is a quantity of 0001 and
                        // a byte count of 02, followed by the value and the CRC. The frame is 22
                        // hex characters, or 11 bytes.
                        v = DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData);
                    }
                    // The byte count is half the hex string length, since two characters make one
                    // byte.
                    comm.Write(FormatConvert.StrToHexByte(v), 0, v.Length / 2);
                    AppendMsg("发送：" + v);
                }
                else
                {
                    MessageBox.Show("端口未打开，请先打开端口！");
                }
            }

            if (radioTCPServer.Checked)
            {
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        NowRead = "Register";
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = comWriteCmd.Text == "" ? "06" : int.Parse(comWriteCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (comWriteData.Text != "")
                        {
                            if (int.Parse(comWriteData.Text) >= 0)
                            {
                                WriteData = Convert.ToUInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                            }
                            else
                            {
                                WriteData = Convert.ToInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                            }
                        }
                        else
                        {
                            WriteData = "0000";
                            comWriteData.Text = "0";
                        }

                        string v;
                        if (WriteCmd == "06")
                        {
                            // With the RTU box checked, the TCP frame is the serial frame with its
                            // CRC. Unchecked, the CRC is dropped and an MBAP header is put in
                            // front.
                            if (cB_ServerRTU.Checked)
                            {
                                v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                            }
                            else
                            {
                                // MBAP header: transaction 0000, protocol 0000 and length 0006.
                                // The length counts the unit id, the function, two address bytes
                                // and two value bytes.
                                v = "000000000006" + DeviceAdd + WriteCmd + RegAdd + WriteData;
                            }
                        }
                        else
                        {
                            if (cB_ServerRTU.Checked)
                            {
                                v = DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData);
                            }
                            else
                            {
                                // Length 0009 counts the unit id, function, address (2 bytes),
                                // quantity (2), byte count (1) and value (2).
                                v = "000000000009" + DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData;
                            }
                        }
                        // Only the newest accepted client receives the frame.
                        socketTalker.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                }
                else
                {
                    MessageBox.Show("本地服务未打开！");
                }
            }

            if (radioTCPClient.Checked)
            {
                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        NowRead = "Register";
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = comWriteCmd.Text == "" ? "06" : int.Parse(comWriteCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (comWriteData.Text != "")
                        {
                            if (int.Parse(comWriteData.Text) >= 0)
                            {
                                WriteData = Convert.ToUInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                            }
                            else
                            {
                                WriteData = Convert.ToInt16(comWriteData.Text).ToString("X").PadLeft(4, '0');
                            }
                        }
                        else
                        {
                            WriteData = "0000";
                            comWriteData.Text = "0";
                        }

                        string v;
                        if (WriteCmd == "06")
                        {
                            if (cB_ClientRTU.Checked)
                            {
                                v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                            }
                            else
                            {
                                v = "000000000006" + DeviceAdd + WriteCmd + RegAdd + WriteData;
                            }
                        }
                        else
                        {
                            if (cB_ClientRTU.Checked)
                            {
                                v = DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData);
                            }
                            else
                            {
                                v = "000000000009" + DeviceAdd + WriteCmd + RegAdd + "000102" + WriteData;
                            }
                        }
                        socketClient.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                    else
                    {
                        MessageBox.Show("未连接远程服务，请先连接！");
                    }
                }
                else
                {
                    MessageBox.Show("未连接远程服务，请先连接！");
                }
            }


        }

        /// <summary>
        /// Starts or stops the bit poll, setting NowRead to "Switch" so each tick sends function 01
        /// or 02. While the poll runs, the register read button and both register write buttons are
        /// disabled.
        /// </summary>
        private void btnSwitchRead_Click(object sender, EventArgs e)
        {
            if (radioCom.Checked)
            {
                if (comm.IsOpen)
                {
                    if (btnSwitchRead.Text == "读开关量")
                    {
                        NowRead = "Switch";
                        timerReadRegister.Enabled = true;
                        btnRegisterRead.Enabled = false;
                        btnRegisterWrite.Enabled = false;
                        btnFloatWrite.Enabled = false;
                        btnSwitchRead.Text = "停止读";
                        btnSwitchRead.BackColor = Color.Green;
                        InitDGV();
                    }
                    else
                    {
                        timerReadRegister.Enabled = false;
                        btnRegisterRead.Enabled = true;
                        btnRegisterWrite.Enabled = true;
                        btnFloatWrite.Enabled = true;
                        btnSwitchRead.Text = "读开关量";
                        btnSwitchRead.BackColor = Color.LightGray;
                    }
                }
                else
                {
                    MessageBox.Show("端口未打开，请先打开端口！");
                }
            }

            if (radioTCPServer.Checked)
            {
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        if (btnSwitchRead.Text == "读开关量")
                        {
                            NowRead = "Switch";
                            timerReadRegister.Enabled = true;
                            btnRegisterRead.Enabled = false;
                            btnRegisterWrite.Enabled = false;
                            btnFloatWrite.Enabled = false;
                            btnSwitchRead.Text = "停止读";
                            btnSwitchRead.BackColor = Color.Green;
                            InitDGV();
                        }
                        else
                        {
                            timerReadRegister.Enabled = false;
                            btnRegisterRead.Enabled = true;
                            btnRegisterWrite.Enabled = true;
                            btnFloatWrite.Enabled = true;
                            btnSwitchRead.Text = "读开关量";
                            btnSwitchRead.BackColor = Color.LightGray;
                        }
                    }
                    else
                    {
                        MessageBox.Show("还没有客户端连接！");
                    }
                }
                else
                {
                    MessageBox.Show("还没有客户端连接！");
                }

            }

            if (radioTCPClient.Checked)
            {
                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        if (btnSwitchRead.Text == "读开关量")
                        {
                            NowRead = "Switch";
                            timerReadRegister.Enabled = true;
                            btnRegisterRead.Enabled = false;
                            btnRegisterWrite.Enabled = false;
                            btnFloatWrite.Enabled = false;
                            btnSwitchRead.Text = "停止读";
                            btnSwitchRead.BackColor = Color.Green;
                            InitDGV();
                        }
                        else
                        {
                            timerReadRegister.Enabled = false;
                            btnRegisterRead.Enabled = true;
                            btnRegisterWrite.Enabled = true;
                            btnFloatWrite.Enabled = true;
                            btnSwitchRead.Text = "读开关量";
                            btnSwitchRead.BackColor = Color.LightGray;
                        }
                    }
                    else
                    {
                        MessageBox.Show("未连接远程服务，请先连接！");
                    }
                }
                else
                {
                    MessageBox.Show("未连接远程服务，请先连接！");
                }
            }
        }

        /// <summary>
        /// Writes one coil using the function in comControlCmd, whose list holds only 05.
        /// </summary>
        private void btnSwitchWrite_Click(object sender, EventArgs e)
        {
            if (radioCom.Checked)
            {
                if (comm.IsOpen)
                {
                    DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                    WriteCmd = comWriteCmd.Text == "" ? "05" : int.Parse(comControlCmd.Text).ToString("X").PadLeft(2, '0');
                    RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                    RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');

                    // Only "0" or "1" is accepted. 1 becomes FF00 and 0 becomes 0000, the two
                    // values function 05 uses for on and off.
                    if (comWriteData.Text == "1" || comWriteData.Text == "0")
                    {
                        if (comWriteData.Text == "1")
                        {
                            WriteData = "FF00";
                        }
                        else
                        {
                            WriteData = "0000";
                        }
                    }
                    else
                    {
                        MessageBox.Show("下发值只能为0或者1！");
                        return;
                    }


                    // The frame holds the address, function, coil address, value and CRC: 8 bytes,
                    // which is the count written.
                    string v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                    comm.Write(FormatConvert.StrToHexByte(v), 0, 8);
                    AppendMsg("发送：" + v);
                }
                else
                {
                    MessageBox.Show("端口未打开，请先打开端口！");
                }
            }

            if (radioTCPServer.Checked)
            {
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = comWriteCmd.Text == "" ? "05" : int.Parse(comControlCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (comWriteData.Text == "1" || comWriteData.Text == "0")
                        {
                            if (comWriteData.Text == "1")
                            {
                                WriteData = "FF00";
                            }
                            else
                            {
                                WriteData = "0000";
                            }
                        }
                        else
                        {
                            MessageBox.Show("下发值只能为0或者1！");
                            return;
                        }
                        string v;
                        if (cB_ServerRTU.Checked)
                        {
                            v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                        }
                        else
                        {
                            // MBAP length 0006 counts the unit id, the function, two address bytes
                            // and two value bytes.
                            v = "000000000006" + DeviceAdd + WriteCmd + RegAdd + WriteData;
                        }
                        socketTalker.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                }
                else
                {
                    MessageBox.Show("本地服务未打开！");
                }
            }

            if (radioTCPClient.Checked)
            {
                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = comWriteCmd.Text == "" ? "05" : int.Parse(comControlCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (comWriteData.Text == "1" || comWriteData.Text == "0")
                        {
                            if (comWriteData.Text == "1")
                            {
                                WriteData = "FF00";
                            }
                            else
                            {
                                WriteData = "0000";
                            }
                        }
                        else
                        {
                            MessageBox.Show("下发值只能为0或者1！");
                            return;
                        }
                        string v;
                        if (cB_ClientRTU.Checked)
                        {
                            v = DeviceAdd + WriteCmd + RegAdd + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + WriteData);
                        }
                        else
                        {
                            v = "000000000006" + DeviceAdd + WriteCmd + RegAdd + WriteData;
                        }
                        socketClient.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                    else
                    {
                        MessageBox.Show("未连接远程服务，请先连接！");
                    }
                }
                else
                {
                    MessageBox.Show("未连接远程服务，请先连接！");
                }
            }


        }
        /// <summary>
        /// Rebuilds RegisterInfo with one placeholder row per register, taken from txtAddrDec and
        /// txtLen, and binds it to the grid. This is done once for each link that is open. With no
        /// open link, the table, ModbusStartAdd and ModbusLen stay as they were.
        /// </summary>
        private void InitDGV()
        {
            if (comm.IsOpen)
            {
                // Clearing before adding keeps the RegisterID key unique.
                RegisterInfo.Rows.Clear();
                // An empty address box counts as 0 and an empty length box as 1.
                ModbusStartAdd = txtAddrDec.Text == "" ? 0 : Int32.Parse(txtAddrDec.Text);
                ModbusLen = txtLen.Text == "" ? 1 : Int32.Parse(txtLen.Text);
                for (int i = 0; i < ModbusLen; i++)
                {
                    // Values follow the table's column order. Start 10 and length 2 give rows
                    // "10"/"10(0x000A)" and "11"/"11(0x000B)" with zeroed values.
                    RegisterInfo.Rows.Add((ModbusStartAdd + i).ToString(), (ModbusStartAdd + i).ToString() + "(0x" + (ModbusStartAdd + i).ToString("X").PadLeft(4, '0') + ")", "0", "0", "0x", "0000000000000000", "0.0000", "0", "0");
                }
                // AcceptChanges commits the added rows as the table's baseline before the grid is
                // bound.
                RegisterInfo.AcceptChanges();
                dGVData.DataSource = RegisterInfo;
            }

            if (socketTalker != null)
            {
                if (socketTalker.Connected)
                {
                    RegisterInfo.Rows.Clear();
                    ModbusStartAdd = txtAddrDec.Text == "" ? 0 : Int32.Parse(txtAddrDec.Text);
                    ModbusLen = txtLen.Text == "" ? 1 : Int32.Parse(txtLen.Text);
                    for (int i = 0; i < ModbusLen; i++)
                    {
                        RegisterInfo.Rows.Add((ModbusStartAdd + i).ToString(), (ModbusStartAdd + i).ToString() + "(0x" + (ModbusStartAdd + i).ToString("X").PadLeft(4, '0') + ")", "0", "0", "0x", "0000000000000000", "0.0000", "0", "0");
                    }
                    RegisterInfo.AcceptChanges();
                    dGVData.DataSource = RegisterInfo;
                }
            }

            if (socketClient != null)
            {
                if (socketClient.Connected)
                {
                    RegisterInfo.Rows.Clear();
                    ModbusStartAdd = txtAddrDec.Text == "" ? 0 : Int32.Parse(txtAddrDec.Text);
                    ModbusLen = txtLen.Text == "" ? 1 : Int32.Parse(txtLen.Text);
                    for (int i = 0; i < ModbusLen; i++)
                    {
                        RegisterInfo.Rows.Add((ModbusStartAdd + i).ToString(), (ModbusStartAdd + i).ToString() + "(0x" + (ModbusStartAdd + i).ToString("X").PadLeft(4, '0') + ")", "0", "0", "0x", "0000000000000000", "0.0000", "0", "0");
                    }
                    RegisterInfo.AcceptChanges();
                    dGVData.DataSource = RegisterInfo;
                }
            }


        }

        /// <summary>
        /// Maps the parity list index to the enum in the list's order: none, odd, even, mark,
        /// space. Any other index gives none.
        /// </summary>
        private Parity RtnParity(int ParaIndex)
        {
            switch (ParaIndex)
            {
                case 0:
                    return Parity.None;
                case 1:
                    return Parity.Odd;
                case 2:
                    return Parity.Even;
                case 3:
                    return Parity.Mark;
                case 4:
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }
        /// <summary>
        /// Maps the stop-bit list index for "1", "1.5" and "2" to the enum. Any other index gives
        /// one.
        /// </summary>
        private StopBits RtnStopBits(int ParaIndex)
        {
            switch (ParaIndex)
            {
                case 0:
                    return StopBits.One;      //1为1
                case 1:
                    return StopBits.OnePointFive;            //1.5为3
                case 2:
                    return StopBits.Two;            //2为2
                default:
                    return StopBits.One;      //1为1
            }
        }

        /// <summary>
        /// Shared by the decimal boxes. Only digits and backspace (char 8) get through; other keys
        /// are marked handled and dropped.
        /// </summary>
        private void TxtDec_KeyPress(object sender, KeyPressEventArgs e)
        {
            //处理非法字符
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts hex digits in either case plus backspace. The box's Upper casing displays
        /// letters in upper case.
        /// </summary>
        private void TxtHex_KeyPress(object sender, KeyPressEventArgs e)
        {
            //处理非法字符
            if (e.KeyChar != 8 && "0123456789ABCDEF".IndexOf(char.ToUpper(e.KeyChar)) < 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Caps the decimal address at 65535, mirrors it into the hex box, then rebuilds the table.
        /// The hex box's own handler writes back into this box, so the two boxes stay in step.
        /// </summary>
        private void txtAddrDec_TextChanged(object sender, EventArgs e)
        {
            if (txtAddrDec.TextLength > 0)
            {
                if (int.Parse(txtAddrDec.Text) > 65535)
                {
                    txtAddrDec.Text = "65535";
                }
                // The hex text is unpadded, so 300 shows as "12C".
                this.txtAddrHex.Text = int.Parse(txtAddrDec.Text).ToString("X");
            }
            InitDGV();
        }

        private void txtAddrHex_TextChanged(object sender, EventArgs e)
        {
            if (txtAddrHex.TextLength > 0)
            {
                // Parsing at most four base-16 digits (MaxLength 4) keeps the value between 0 and
                // FFFF.
                this.txtAddrDec.Text = Convert.ToUInt16(this.txtAddrHex.Text, 16).ToString("D");
            }
            InitDGV();
        }




        /// <summary>
        /// Each tick, every 1000 ms, sends one read request on each open link. It reads registers
        /// with the function in comReadCmd when NowRead is "Register", and bits with the function
        /// in comSwitchCmd otherwise. The receive methods handle the replies.
        /// </summary>
        private void timerReadRegister_Tick(object sender, EventArgs e)
        {
            if (NowRead == "Register")
            {
                if (comm.IsOpen)
                {
                    DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                    ReadCmd = comReadCmd.Text == "" ? "03" : int.Parse(comReadCmd.Text).ToString("X").PadLeft(2, '0');
                    RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                    RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                    // An RTU read request holds the address, function, start, count and CRC: 8
                    // bytes. For device 1, function 03, start 0 and count 10, the part before the
                    // CRC is "0103" + "0000" + "000A".
                    string v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                    comm.Write(FormatConvert.StrToHexByte(v), 0, 8);
                    AppendMsg("发送：" + v);
                }

                // The three link checks are independent. Normally only one link is open, because
                // the radio handlers close the others.
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        ReadCmd = comReadCmd.Text == "" ? "03" : int.Parse(comReadCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        string v;
                        // With the RTU box checked, the serial frame is sent over TCP. Unchecked,
                        // an MBAP header of length 6 (unit id, function, start and count) is sent
                        // with no CRC.
                        if (cB_ServerRTU.Checked)
                        {
                            v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                        }
                        else
                        {
                            v = "000000000006" + DeviceAdd + ReadCmd + RegAdd + RegLen;
                        }
                        // A failed send is ignored, and the request is still logged.
                        try
                        {
                            socketTalker.Send(FormatConvert.StrToHexByte(v));
                        }
                        catch { }
                        AppendMsg("发送：" + v);
                    }
                }

                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        ReadCmd = comReadCmd.Text == "" ? "03" : int.Parse(comReadCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        string v;
                        if (cB_ClientRTU.Checked)
                        {
                            v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                        }
                        else
                        {
                            v = "000000000006" + DeviceAdd + ReadCmd + RegAdd + RegLen;
                        }
                        try
                        {
                            socketClient.Send(FormatConvert.StrToHexByte(v));
                        }
                        catch { }
                        AppendMsg("发送：" + v);
                    }
                }
            }
            else
            {
                // Bit polling builds the same 8-byte frame with the function from comSwitchCmd, 01
                // or 02, and uses txtLen as the number of points.
                if (comm.IsOpen)
                {
                    DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                    ReadCmd = comReadCmd.Text == "" ? "01" : int.Parse(comSwitchCmd.Text).ToString("X").PadLeft(2, '0');
                    RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                    RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                    string v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                    comm.Write(FormatConvert.StrToHexByte(v), 0, 8);
                    AppendMsg("发送：" + v);
                }

                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        ReadCmd = comReadCmd.Text == "" ? "01" : int.Parse(comSwitchCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        string v;
                        if (cB_ServerRTU.Checked)
                        {
                            v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                        }
                        else
                        {
                            v = "000000000006" + DeviceAdd + ReadCmd + RegAdd + RegLen;
                        }
                        try
                        {
                            socketTalker.Send(FormatConvert.StrToHexByte(v));
                        }
                        catch { }
                        AppendMsg("发送：" + v);
                    }
                }

                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        ReadCmd = comReadCmd.Text == "" ? "01" : int.Parse(comSwitchCmd.Text).ToString("X").PadLeft(2, '0');
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        string v;
                        if (cB_ClientRTU.Checked)
                        {
                            v = DeviceAdd + ReadCmd + RegAdd + RegLen + CRC.ToModbusCRC16(DeviceAdd + ReadCmd + RegAdd + RegLen);
                        }
                        else
                        {
                            v = "000000000006" + DeviceAdd + ReadCmd + RegAdd + RegLen;
                        }
                        try
                        {
                            socketClient.Send(FormatConvert.StrToHexByte(v));
                        }
                        catch { }
                        AppendMsg("发送：" + v);
                    }

                }
            }

        }

        /// <summary>
        /// Caps the device address at 255, the largest value that fits the two hex digits sent.
        /// </summary>
        private void txtDeviceAddr_TextChanged(object sender, EventArgs e)
        {
            if (txtDeviceAddr.TextLength > 0 && int.Parse(txtDeviceAddr.Text) > 255)
            {
                txtDeviceAddr.Text = "255";
            }
        }

        /// <summary>
        /// Caps the port at 65535; the catch swallows any parse error.
        /// </summary>
        private void txtPortServer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPortServer.TextLength > 0 && int.Parse(txtPortServer.Text) > 65535)
                {
                    txtPortServer.Text = "65535";
                }
            }
            catch { }

        }

        private void txtPortClient_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPortClient.TextLength > 0 && int.Parse(txtPortClient.Text) > 65535)
                {
                    txtPortClient.Text = "65535";
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the float in txtFloat as two registers starting at txtAddrDec, using function
        /// 0x10. Its four bytes are ordered by the DWord order box. The serial branch checks the
        /// text with a regex first.
        /// </summary>
        private void btnFloatWrite_Click(object sender, EventArgs e)
        {
            if (radioCom.Checked)
            {
                if (comm.IsOpen)
                {
                    // Accepts an optional minus, digits and an optional fraction: "-12.1" passes,
                    // while ".5" and "1." fail.
                    Regex reg = new Regex(@"^(-?\d+)(\.\d+)?$");
                    if (txtFloat.Text == "" || !reg.IsMatch(txtFloat.Text.Trim()))
                    {
                        MessageBox.Show("请输入正确的浮点数！");
                        txtFloat.Text = "";
                    }
                    else
                    {
                        NowRead = "Register";
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        // The function is fixed at 0x10 because a float spans two registers and
                        // must go out in one request.
                        WriteCmd = "10";
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (txtFloat.Text != "")
                        {
                            // BitConverter gives the float's bytes in machine order.
                            // SingleBytesToHex arranges them by the DWord order box into eight hex
                            // digits.
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(float.Parse(txtFloat.Text)), comDWordOrder.Text);
                        }
                        else
                        {
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(0), comDWordOrder.SelectedText);
                            txtFloat.Text = "0";
                        }

                        // "000204" is a quantity of two registers and a byte count of four. With
                        // the CRC, the frame is 26 hex characters, or 13 bytes.
                        string v = DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData);
                        // Exactly 13 bytes are written, the length of this frame.
                        comm.Write(FormatConvert.StrToHexByte(v), 0, 13);
                        AppendMsg("发送：" + v);
                    }

                }
                else
                {
                    MessageBox.Show("端口未打开，请先打开端口！");
                }
            }
            if (radioTCPServer.Checked)
            {
                if (socketTalker != null)
                {
                    if (socketTalker.Connected)
                    {
                        NowRead = "Register";
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = "10";
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (txtFloat.Text != "")
                        {
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(float.Parse(txtFloat.Text)), comDWordOrder.Text);
                        }
                        else
                        {
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(0), comDWordOrder.SelectedText);
                            txtFloat.Text = "0";
                        }
                        string v;
                        if (cB_ServerRTU.Checked)
                        {
                            v = DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData);
                        }
                        else
                        {
                            // MBAP length 000B (11) counts the unit id, function, address (2
                            // bytes), quantity (2), byte count (1) and four data bytes.
                            v = "00000000000B" + DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData;
                        }
                        socketTalker.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                }
                else
                {
                    MessageBox.Show("本地服务未打开！");
                }
            }

            if (radioTCPClient.Checked)
            {
                if (socketClient != null)
                {
                    if (socketClient.Connected)
                    {
                        NowRead = "Register";
                        DeviceAdd = txtDeviceAddr.Text == "" ? "01" : int.Parse(txtDeviceAddr.Text).ToString("X").PadLeft(2, '0');
                        WriteCmd = "10";
                        RegAdd = txtAddrDec.Text == "" ? "0000" : int.Parse(txtAddrDec.Text).ToString("X").PadLeft(4, '0');
                        RegLen = txtLen.Text == "" ? "0000" : int.Parse(txtLen.Text).ToString("X").PadLeft(4, '0');
                        if (txtFloat.Text != "")
                        {
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(float.Parse(txtFloat.Text)), comDWordOrder.Text);
                        }
                        else
                        {
                            WriteData = FormatConvert.SingleBytesToHex(BitConverter.GetBytes(0), comDWordOrder.SelectedText);
                            txtFloat.Text = "0";
                        }
                        string v;
                        if (cB_ClientRTU.Checked)
                        {
                            v = DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData + CRC.ToModbusCRC16(DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData);
                        }
                        else
                        {
                            v = "00000000000B" + DeviceAdd + WriteCmd + RegAdd + "000204" + WriteData;
                        }
                        socketClient.Send(FormatConvert.StrToHexByte(v));
                        AppendMsg("发送：" + v);
                    }
                    else
                    {
                        MessageBox.Show("未连接远程服务，请先连接！");
                    }
                }
                else
                {
                    MessageBox.Show("未连接远程服务，请先连接！");
                }
            }
        }

        /// <summary>
        /// Adds a timestamped line to the log box and, when 保存报文 is checked, to the day's file. It
        /// runs through Invoke so the receive threads can call it too.
        /// </summary>
        private void AppendMsg(string msg)
        {
            this.Invoke((EventHandler)(delegate
            {
                if (cBSaveMsg.Checked)
                    WriteHis(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + " \r\n");

                //文本超过2000个字符时清空
                if (rTBMessage.TextLength > 2000)
                {
                    rTBMessage.Clear();
                }
                rTBMessage.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + " \r\n");
                // Moving the caret to the end and scrolling keeps the newest line in view.
                rTBMessage.SelectionStart = rTBMessage.Text.Length;
                rTBMessage.ScrollToCaret();
            }));

        }

        /// <summary>
        /// Appends msg to a text file in the application's base directory, named after the current
        /// date. It removes the read-only attribute before writing and sets it again afterwards. A
        /// write error is shown in a message box.
        /// </summary>
        public void WriteHis(string msg)
        {
            string RecPath = AppDomain.CurrentDomain.BaseDirectory + "Msg_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            if (File.Exists(RecPath))
            {
                File.SetAttributes(RecPath, FileAttributes.Normal);//去掉只读属性
            }
            try
            {
                // FileMode.Append creates the file if it does not exist and otherwise writes at
                // its end.
                FileStream f = new FileStream(RecPath, FileMode.Append, FileAccess.Write);
                StreamWriter n = new StreamWriter(f, Encoding.Default);
                n.Write(msg);
                n.Flush();
                n.Close();
                f.Close();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
            File.SetAttributes(RecPath, FileAttributes.ReadOnly);//将文件设置为只读属性
        }

        /// <summary>
        /// Keys are checked in three passes: a general filter, then separate rules for the point
        /// and the minus. A key that any pass marks as handled is dropped.
        /// </summary>
        private void txtFloat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' || e.KeyChar > '9')//判断是否是数字
            {
                if ((e.KeyChar != 8) && (e.KeyChar != '-') && (e.KeyChar != '.') && (e.KeyChar != 22) && (e.KeyChar != 3))//退格、负号、浮点点字符、粘贴、复制之外的按键不起作用
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar == '.')//判断是否是浮点点字符
            {
                if (txtFloat.Text.Length <= 0)
                {
                    e.Handled = true;
                }
                else
                {
                    float f;
                    // The point is tested against the text with a point added at the end. So "12"
                    // + "." parses and is kept, while "1.2" + "." fails and is dropped.
                    if (!float.TryParse(txtFloat.Text + e.KeyChar.ToString(), out f))
                    {
                        e.Handled = true;
                    }
                }
            }
            // A minus is allowed only with the caret at position 0 and no minus already leading.
            // In an empty box it always passes.
            if (e.KeyChar == '-')//判断是否是负号字符
            {
                if (txtFloat.Text.Length > 0)
                {
                    if (txtFloat.SelectionStart != 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        if (txtFloat.Text.IndexOf('-') == 0)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
                }

        /// <summary>
        /// Caps the length at 120 and turns an empty box into "1", then rebuilds the table. Setting
        /// the text here raises this handler again with the new value.
        /// </summary>
        private void txtLen_TextChanged(object sender, EventArgs e)
        {
            if (txtLen.TextLength > 0 && int.Parse(txtLen.Text) > 120)
            {
                txtLen.Text = "120";
            }
            if (txtLen.Text == "")
            {
                txtLen.Text = "1";
            }
            InitDGV();
        }

        /// <summary>
        /// Filters input to digits and backspace. InitDGV runs before the key reaches the box, so
        /// it sees the old text; the TextChanged handler then rebuilds again with the new text.
        /// </summary>
        private void txtLen_KeyPress(object sender, KeyPressEventArgs e)
        {
            //处理非法字符
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            InitDGV();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.tools-vendor.example");
        }

        /// <summary>
        /// Lets only digits, dots and backspace into the target address box; OpenClient checks the
        /// full address form.
        /// </summary>
        private void txtIPClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            //处理非法字符
            if (e.KeyChar != '.' && (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each radio button enables its own settings panel. CheckedChanged fires on both the
        /// button losing the check and the one gaining it, and only the one gaining it closes the
        /// other two links.
        /// </summary>
        private void radioCom_CheckedChanged(object sender, EventArgs e)
        {
            panelCom.Enabled = radioCom.Checked;
            if (radioCom.Checked)
            {
                CloseServer();
                CloseClient();
            }
        }

        /// <summary>
        /// Both RTU boxes write the same TCP_RTUBaseIndex, so the last one toggled decides how TCP
        /// replies are parsed in either mode.
        /// </summary>
        private void cB_ServerRTU_CheckedChanged(object sender, EventArgs e)
        {
            if (cB_ServerRTU.Checked)
            {
                TCP_RTUBaseIndex = 3;
            }
            else
            {
                TCP_RTUBaseIndex = 9;
            }
        }

        /// <summary>
        /// Works like the server box: checked means replies are parsed from index 3, unchecked from
        /// index 9.
        /// </summary>
        private void cB_ClientRTU_CheckedChanged(object sender, EventArgs e)
        {
            if (cB_ClientRTU.Checked)
            {
                TCP_RTUBaseIndex = 3;
            }
            else
            {
                TCP_RTUBaseIndex = 9;
            }
        }

        private void Btn_ClearMsg_Click(object sender, EventArgs e)
        {
            rTBMessage.Clear();
        }

        /// <summary>
        /// Closing the serial and client links first leaves the server as the only link that can be
        /// opened.
        /// </summary>
        private void radioTCPServer_CheckedChanged(object sender, EventArgs e)
        {
            panelServer.Enabled = radioTCPServer.Checked;
            if (radioTCPServer.Checked)
            {
                CloseCom();
                CloseClient();
            }
        }

        /// <summary>
        /// Mirrors the server handler, closing the serial and server links when this mode is
        /// chosen.
        /// </summary>
        private void radioTCPClient_CheckedChanged(object sender, EventArgs e)
        {
            panelClient.Enabled = radioTCPClient.Checked;
            if (radioTCPClient.Checked)
            {
                CloseCom();
                CloseServer();
            }
        }
    }
}
