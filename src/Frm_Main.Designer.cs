namespace ModbusTestTool
{
    partial class Frm_Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Main));
            this.timerReadRegister = new System.Windows.Forms.Timer(this.components);
            this.txtPortServer = new System.Windows.Forms.TextBox();
            this.comIPClient = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtIPClient = new System.Windows.Forms.TextBox();
            this.txtPortClient = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.radioTCPClient = new System.Windows.Forms.RadioButton();
            this.comIPServers = new System.Windows.Forms.ComboBox();
            this.radioTCPServer = new System.Windows.Forms.RadioButton();
            this.comParityBits = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comStopBits = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comDataBits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comBaudRate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rTBMessage = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtLen = new System.Windows.Forms.TextBox();
            this.comWordOrder = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comDWordOrder = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comControlCmd = new System.Windows.Forms.ComboBox();
            this.comSwitchCmd = new System.Windows.Forms.ComboBox();
            this.comReadCmd = new System.Windows.Forms.ComboBox();
            this.comWriteCmd = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtDeviceAddr = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAddrDec = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAddrHex = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dGVData = new System.Windows.Forms.DataGridView();
            this.Addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegisterDecHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataHex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataBin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataInt16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataUInt16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataInt32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataUInt32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Float = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnRegisterRead = new System.Windows.Forms.Button();
            this.btnRegisterWrite = new System.Windows.Forms.Button();
            this.radioCom = new System.Windows.Forms.RadioButton();
            this.panelCom = new System.Windows.Forms.Panel();
            this.panelServer = new System.Windows.Forms.Panel();
            this.cB_ServerRTU = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panelClient = new System.Windows.Forms.Panel();
            this.cB_ClientRTU = new System.Windows.Forms.CheckBox();
            this.comWriteData = new System.Windows.Forms.NumericUpDown();
            this.btnSwitchRead = new System.Windows.Forms.Button();
            this.btnSwitchWrite = new System.Windows.Forms.Button();
            this.btnFloatWrite = new System.Windows.Forms.Button();
            this.txtFloat = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.cBSaveMsg = new System.Windows.Forms.CheckBox();
            this.Btn_ClearMsg = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVData)).BeginInit();
            this.panelCom.SuspendLayout();
            this.panelServer.SuspendLayout();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comWriteData)).BeginInit();
            this.SuspendLayout();
            // 
            // timerReadRegister
            // 
            this.timerReadRegister.Interval = 1000;
            this.timerReadRegister.Tick += new System.EventHandler(this.timerReadRegister_Tick);
            // 
            // txtPortServer
            // 
            this.txtPortServer.BackColor = System.Drawing.Color.White;
            this.txtPortServer.Location = new System.Drawing.Point(62, 28);
            this.txtPortServer.Margin = new System.Windows.Forms.Padding(2);
            this.txtPortServer.MaxLength = 5;
            this.txtPortServer.Name = "txtPortServer";
            this.txtPortServer.Size = new System.Drawing.Size(38, 21);
            this.txtPortServer.TabIndex = 1;
            this.txtPortServer.Text = "502";
            this.txtPortServer.TextChanged += new System.EventHandler(this.txtPortServer_TextChanged);
            this.txtPortServer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDec_KeyPress);
            // 
            // comIPClient
            // 
            this.comIPClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comIPClient.FormattingEnabled = true;
            this.comIPClient.Location = new System.Drawing.Point(62, 53);
            this.comIPClient.Name = "comIPClient";
            this.comIPClient.Size = new System.Drawing.Size(131, 20);
            this.comIPClient.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 123;
            this.label17.Text = "客户端：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 122;
            this.label16.Text = "本机IP：";
            // 
            // txtIPClient
            // 
            this.txtIPClient.BackColor = System.Drawing.Color.White;
            this.txtIPClient.Location = new System.Drawing.Point(59, 15);
            this.txtIPClient.Margin = new System.Windows.Forms.Padding(2);
            this.txtIPClient.MaxLength = 15;
            this.txtIPClient.Name = "txtIPClient";
            this.txtIPClient.Size = new System.Drawing.Size(113, 21);
            this.txtIPClient.TabIndex = 115;
            this.txtIPClient.Text = "192.168.101.10";
            this.txtIPClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPClient_KeyPress);
            // 
            // txtPortClient
            // 
            this.txtPortClient.BackColor = System.Drawing.Color.White;
            this.txtPortClient.Location = new System.Drawing.Point(59, 39);
            this.txtPortClient.Margin = new System.Windows.Forms.Padding(2);
            this.txtPortClient.MaxLength = 5;
            this.txtPortClient.Name = "txtPortClient";
            this.txtPortClient.Size = new System.Drawing.Size(38, 21);
            this.txtPortClient.TabIndex = 116;
            this.txtPortClient.Text = "502";
            this.txtPortClient.TextChanged += new System.EventHandler(this.txtPortClient_TextChanged);
            this.txtPortClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDec_KeyPress);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(13, 43);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 115;
            this.label18.Text = "端口：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 114;
            this.label19.Text = "目标：";
            // 
            // radioTCPClient
            // 
            this.radioTCPClient.AutoSize = true;
            this.radioTCPClient.Location = new System.Drawing.Point(15, 329);
            this.radioTCPClient.Name = "radioTCPClient";
            this.radioTCPClient.Size = new System.Drawing.Size(167, 16);
            this.radioTCPClient.TabIndex = 112;
            this.radioTCPClient.Text = "TCPClient-ModbusTCP(RTU)";
            this.radioTCPClient.UseVisualStyleBackColor = true;
            this.radioTCPClient.CheckedChanged += new System.EventHandler(this.radioTCPClient_CheckedChanged);
            // 
            // comIPServers
            // 
            this.comIPServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comIPServers.FormattingEnabled = true;
            this.comIPServers.Location = new System.Drawing.Point(62, 3);
            this.comIPServers.Name = "comIPServers";
            this.comIPServers.Size = new System.Drawing.Size(131, 20);
            this.comIPServers.TabIndex = 0;
            // 
            // radioTCPServer
            // 
            this.radioTCPServer.AutoSize = true;
            this.radioTCPServer.Location = new System.Drawing.Point(15, 179);
            this.radioTCPServer.Name = "radioTCPServer";
            this.radioTCPServer.Size = new System.Drawing.Size(167, 16);
            this.radioTCPServer.TabIndex = 111;
            this.radioTCPServer.Text = "TCPServer-ModbusTCP(RTU)";
            this.radioTCPServer.UseVisualStyleBackColor = true;
            this.radioTCPServer.CheckedChanged += new System.EventHandler(this.radioTCPServer_CheckedChanged);
            // 
            // comParityBits
            // 
            this.comParityBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comParityBits.FormattingEnabled = true;
            this.comParityBits.Items.AddRange(new object[] {
            "无",
            "奇校验",
            "偶校验",
            "Mark",
            "空格校验"});
            this.comParityBits.Location = new System.Drawing.Point(99, 67);
            this.comParityBits.Name = "comParityBits";
            this.comParityBits.Size = new System.Drawing.Size(60, 20);
            this.comParityBits.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(40, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 51;
            this.label11.Text = "校验位：";
            // 
            // comStopBits
            // 
            this.comStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comStopBits.FormattingEnabled = true;
            this.comStopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.comStopBits.Location = new System.Drawing.Point(99, 87);
            this.comStopBits.Name = "comStopBits";
            this.comStopBits.Size = new System.Drawing.Size(60, 20);
            this.comStopBits.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 42;
            this.label3.Text = "停止位：";
            // 
            // comDataBits
            // 
            this.comDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDataBits.FormattingEnabled = true;
            this.comDataBits.Items.AddRange(new object[] {
            "6",
            "7",
            "8"});
            this.comDataBits.Location = new System.Drawing.Point(99, 47);
            this.comDataBits.Name = "comDataBits";
            this.comDataBits.Size = new System.Drawing.Size(60, 20);
            this.comDataBits.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 40;
            this.label2.Text = "数据位：";
            // 
            // comBaudRate
            // 
            this.comBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBaudRate.FormattingEnabled = true;
            this.comBaudRate.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200"});
            this.comBaudRate.Location = new System.Drawing.Point(99, 27);
            this.comBaudRate.Name = "comBaudRate";
            this.comBaudRate.Size = new System.Drawing.Size(60, 20);
            this.comBaudRate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 38;
            this.label1.Text = "波特率：";
            // 
            // comPort
            // 
            this.comPort.BackColor = System.Drawing.SystemColors.Window;
            this.comPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPort.FormattingEnabled = true;
            this.comPort.Location = new System.Drawing.Point(99, 7);
            this.comPort.Name = "comPort";
            this.comPort.Size = new System.Drawing.Size(60, 20);
            this.comPort.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(46, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "COM口：";
            // 
            // rTBMessage
            // 
            this.rTBMessage.Location = new System.Drawing.Point(15, 462);
            this.rTBMessage.Name = "rTBMessage";
            this.rTBMessage.Size = new System.Drawing.Size(407, 168);
            this.rTBMessage.TabIndex = 110;
            this.rTBMessage.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLen);
            this.groupBox2.Controls.Add(this.comWordOrder);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.comDWordOrder);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.comControlCmd);
            this.groupBox2.Controls.Add(this.comSwitchCmd);
            this.groupBox2.Controls.Add(this.comReadCmd);
            this.groupBox2.Controls.Add(this.comWriteCmd);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtDeviceAddr);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtAddrDec);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtAddrHex);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(231, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 266);
            this.groupBox2.TabIndex = 107;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Modbus参数";
            // 
            // txtLen
            // 
            this.txtLen.BackColor = System.Drawing.Color.DarkOrange;
            this.txtLen.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLen.Location = new System.Drawing.Point(104, 92);
            this.txtLen.Margin = new System.Windows.Forms.Padding(2);
            this.txtLen.MaxLength = 3;
            this.txtLen.Name = "txtLen";
            this.txtLen.Size = new System.Drawing.Size(60, 21);
            this.txtLen.TabIndex = 69;
            this.txtLen.Text = "1";
            this.txtLen.TextChanged += new System.EventHandler(this.txtLen_TextChanged);
            this.txtLen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLen_KeyPress);
            // 
            // comWordOrder
            // 
            this.comWordOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comWordOrder.FormattingEnabled = true;
            this.comWordOrder.Items.AddRange(new object[] {
            "AB",
            "BA"});
            this.comWordOrder.Location = new System.Drawing.Point(104, 214);
            this.comWordOrder.Name = "comWordOrder";
            this.comWordOrder.Size = new System.Drawing.Size(60, 20);
            this.comWordOrder.TabIndex = 68;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 217);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 12);
            this.label22.TabIndex = 67;
            this.label22.Text = "Word字节顺序：";
            // 
            // comDWordOrder
            // 
            this.comDWordOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDWordOrder.FormattingEnabled = true;
            this.comDWordOrder.Items.AddRange(new object[] {
            "ABCD",
            "BADC",
            "CDAB",
            "DCBA"});
            this.comDWordOrder.Location = new System.Drawing.Point(104, 238);
            this.comDWordOrder.Name = "comDWordOrder";
            this.comDWordOrder.Size = new System.Drawing.Size(60, 20);
            this.comDWordOrder.TabIndex = 66;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(5, 241);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(95, 12);
            this.label21.TabIndex = 65;
            this.label21.Text = "DWord字节顺序：";
            // 
            // comControlCmd
            // 
            this.comControlCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comControlCmd.FormattingEnabled = true;
            this.comControlCmd.Items.AddRange(new object[] {
            "05"});
            this.comControlCmd.Location = new System.Drawing.Point(104, 190);
            this.comControlCmd.Name = "comControlCmd";
            this.comControlCmd.Size = new System.Drawing.Size(60, 20);
            this.comControlCmd.TabIndex = 64;
            // 
            // comSwitchCmd
            // 
            this.comSwitchCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comSwitchCmd.FormattingEnabled = true;
            this.comSwitchCmd.Items.AddRange(new object[] {
            "01",
            "02"});
            this.comSwitchCmd.Location = new System.Drawing.Point(104, 142);
            this.comSwitchCmd.Name = "comSwitchCmd";
            this.comSwitchCmd.Size = new System.Drawing.Size(60, 20);
            this.comSwitchCmd.TabIndex = 63;
            // 
            // comReadCmd
            // 
            this.comReadCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comReadCmd.FormattingEnabled = true;
            this.comReadCmd.Items.AddRange(new object[] {
            "03",
            "04"});
            this.comReadCmd.Location = new System.Drawing.Point(104, 118);
            this.comReadCmd.Name = "comReadCmd";
            this.comReadCmd.Size = new System.Drawing.Size(60, 20);
            this.comReadCmd.TabIndex = 4;
            // 
            // comWriteCmd
            // 
            this.comWriteCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comWriteCmd.FormattingEnabled = true;
            this.comWriteCmd.Items.AddRange(new object[] {
            "06",
            "16"});
            this.comWriteCmd.Location = new System.Drawing.Point(104, 166);
            this.comWriteCmd.Name = "comWriteCmd";
            this.comWriteCmd.Size = new System.Drawing.Size(60, 20);
            this.comWriteCmd.TabIndex = 61;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(35, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 59;
            this.label15.Text = "设备地址：";
            // 
            // txtDeviceAddr
            // 
            this.txtDeviceAddr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDeviceAddr.Location = new System.Drawing.Point(104, 18);
            this.txtDeviceAddr.Margin = new System.Windows.Forms.Padding(2);
            this.txtDeviceAddr.MaxLength = 3;
            this.txtDeviceAddr.Name = "txtDeviceAddr";
            this.txtDeviceAddr.Size = new System.Drawing.Size(60, 21);
            this.txtDeviceAddr.TabIndex = 0;
            this.txtDeviceAddr.Text = "01";
            this.txtDeviceAddr.TextChanged += new System.EventHandler(this.txtDeviceAddr_TextChanged);
            this.txtDeviceAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDec_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(23, 73);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 56;
            this.label14.Text = "16进制地址：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "寄存器地址：";
            // 
            // txtAddrDec
            // 
            this.txtAddrDec.BackColor = System.Drawing.Color.DarkOrange;
            this.txtAddrDec.Location = new System.Drawing.Point(104, 43);
            this.txtAddrDec.Margin = new System.Windows.Forms.Padding(2);
            this.txtAddrDec.MaxLength = 5;
            this.txtAddrDec.Name = "txtAddrDec";
            this.txtAddrDec.Size = new System.Drawing.Size(60, 21);
            this.txtAddrDec.TabIndex = 1;
            this.txtAddrDec.Text = "0";
            this.txtAddrDec.TextChanged += new System.EventHandler(this.txtAddrDec_TextChanged);
            this.txtAddrDec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtDec_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 193);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "写开关量命令：";
            // 
            // txtAddrHex
            // 
            this.txtAddrHex.BackColor = System.Drawing.Color.DarkOrange;
            this.txtAddrHex.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddrHex.Location = new System.Drawing.Point(104, 68);
            this.txtAddrHex.Margin = new System.Windows.Forms.Padding(2);
            this.txtAddrHex.MaxLength = 4;
            this.txtAddrHex.Name = "txtAddrHex";
            this.txtAddrHex.Size = new System.Drawing.Size(60, 21);
            this.txtAddrHex.TabIndex = 2;
            this.txtAddrHex.Text = "0";
            this.txtAddrHex.TextChanged += new System.EventHandler(this.txtAddrHex_TextChanged);
            this.txtAddrHex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtHex_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 169);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 47;
            this.label9.Text = "写模拟量命令：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(168, 48);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 12);
            this.label12.TabIndex = 53;
            this.label12.Text = "Dec";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "读开关量命令：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(168, 73);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 12);
            this.label13.TabIndex = 54;
            this.label13.Text = "Hex";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 45;
            this.label7.Text = "读模拟量命令：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "寄存器长度：";
            // 
            // dGVData
            // 
            this.dGVData.AllowUserToAddRows = false;
            this.dGVData.AllowUserToDeleteRows = false;
            this.dGVData.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dGVData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Addr,
            this.RegisterDecHex,
            this.DataHex,
            this.DataBin,
            this.DataInt16,
            this.DataUInt16,
            this.DataInt32,
            this.DataUInt32,
            this.Float});
            this.dGVData.Location = new System.Drawing.Point(440, 25);
            this.dGVData.MultiSelect = false;
            this.dGVData.Name = "dGVData";
            this.dGVData.ReadOnly = true;
            this.dGVData.RowHeadersWidth = 20;
            this.dGVData.RowTemplate.Height = 23;
            this.dGVData.Size = new System.Drawing.Size(679, 624);
            this.dGVData.TabIndex = 108;
            // 
            // Addr
            // 
            this.Addr.DataPropertyName = "RegisterID";
            this.Addr.HeaderText = "寄存器ID";
            this.Addr.Name = "Addr";
            this.Addr.ReadOnly = true;
            this.Addr.Visible = false;
            this.Addr.Width = 80;
            // 
            // RegisterDecHex
            // 
            this.RegisterDecHex.DataPropertyName = "RegisterDecHex";
            this.RegisterDecHex.HeaderText = "寄存器地址";
            this.RegisterDecHex.Name = "RegisterDecHex";
            this.RegisterDecHex.ReadOnly = true;
            this.RegisterDecHex.Width = 88;
            // 
            // DataHex
            // 
            this.DataHex.DataPropertyName = "Hex";
            this.DataHex.HeaderText = "Hex";
            this.DataHex.Name = "DataHex";
            this.DataHex.ReadOnly = true;
            this.DataHex.Width = 50;
            // 
            // DataBin
            // 
            this.DataBin.DataPropertyName = "Bin";
            this.DataBin.HeaderText = "Bin";
            this.DataBin.Name = "DataBin";
            this.DataBin.ReadOnly = true;
            this.DataBin.Width = 120;
            // 
            // DataInt16
            // 
            this.DataInt16.DataPropertyName = "Int16";
            this.DataInt16.HeaderText = "Int16";
            this.DataInt16.Name = "DataInt16";
            this.DataInt16.ReadOnly = true;
            this.DataInt16.Width = 50;
            // 
            // DataUInt16
            // 
            this.DataUInt16.DataPropertyName = "UInt16";
            this.DataUInt16.HeaderText = "UInt16";
            this.DataUInt16.Name = "DataUInt16";
            this.DataUInt16.ReadOnly = true;
            this.DataUInt16.Width = 50;
            // 
            // DataInt32
            // 
            this.DataInt32.DataPropertyName = "Int32";
            this.DataInt32.HeaderText = "Int32";
            this.DataInt32.Name = "DataInt32";
            this.DataInt32.ReadOnly = true;
            this.DataInt32.Width = 90;
            // 
            // DataUInt32
            // 
            this.DataUInt32.DataPropertyName = "UInt32";
            this.DataUInt32.HeaderText = "UInt32";
            this.DataUInt32.Name = "DataUInt32";
            this.DataUInt32.ReadOnly = true;
            this.DataUInt32.Width = 90;
            // 
            // Float
            // 
            this.Float.DataPropertyName = "Float";
            this.Float.HeaderText = "Float";
            this.Float.Name = "Float";
            this.Float.ReadOnly = true;
            this.Float.Width = 90;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.LightGray;
            this.btnStart.Location = new System.Drawing.Point(240, 305);
            this.btnStart.Margin = new System.Windows.Forms.Padding(2);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(175, 25);
            this.btnStart.TabIndex = 104;
            this.btnStart.Text = "连 接";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnRegisterRead
            // 
            this.btnRegisterRead.BackColor = System.Drawing.Color.LightGray;
            this.btnRegisterRead.Location = new System.Drawing.Point(335, 338);
            this.btnRegisterRead.Margin = new System.Windows.Forms.Padding(2);
            this.btnRegisterRead.Name = "btnRegisterRead";
            this.btnRegisterRead.Size = new System.Drawing.Size(80, 25);
            this.btnRegisterRead.TabIndex = 105;
            this.btnRegisterRead.Text = "读模拟量";
            this.btnRegisterRead.UseVisualStyleBackColor = false;
            this.btnRegisterRead.Click += new System.EventHandler(this.btnRegisterRead_Click);
            // 
            // btnRegisterWrite
            // 
            this.btnRegisterWrite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRegisterWrite.Location = new System.Drawing.Point(334, 400);
            this.btnRegisterWrite.Margin = new System.Windows.Forms.Padding(2);
            this.btnRegisterWrite.Name = "btnRegisterWrite";
            this.btnRegisterWrite.Size = new System.Drawing.Size(81, 25);
            this.btnRegisterWrite.TabIndex = 106;
            this.btnRegisterWrite.Text = "写模拟量";
            this.btnRegisterWrite.UseVisualStyleBackColor = false;
            this.btnRegisterWrite.Click += new System.EventHandler(this.btnRegisterWrite_Click);
            // 
            // radioCom
            // 
            this.radioCom.AutoSize = true;
            this.radioCom.Checked = true;
            this.radioCom.Location = new System.Drawing.Point(15, 25);
            this.radioCom.Name = "radioCom";
            this.radioCom.Size = new System.Drawing.Size(101, 16);
            this.radioCom.TabIndex = 126;
            this.radioCom.TabStop = true;
            this.radioCom.Text = "Com-ModbusRTU";
            this.radioCom.UseVisualStyleBackColor = true;
            this.radioCom.CheckedChanged += new System.EventHandler(this.radioCom_CheckedChanged);
            // 
            // panelCom
            // 
            this.panelCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCom.Controls.Add(this.label5);
            this.panelCom.Controls.Add(this.comParityBits);
            this.panelCom.Controls.Add(this.comPort);
            this.panelCom.Controls.Add(this.label1);
            this.panelCom.Controls.Add(this.label11);
            this.panelCom.Controls.Add(this.comBaudRate);
            this.panelCom.Controls.Add(this.label2);
            this.panelCom.Controls.Add(this.comStopBits);
            this.panelCom.Controls.Add(this.comDataBits);
            this.panelCom.Controls.Add(this.label3);
            this.panelCom.Location = new System.Drawing.Point(17, 50);
            this.panelCom.Name = "panelCom";
            this.panelCom.Size = new System.Drawing.Size(198, 119);
            this.panelCom.TabIndex = 127;
            // 
            // panelServer
            // 
            this.panelServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelServer.Controls.Add(this.cB_ServerRTU);
            this.panelServer.Controls.Add(this.label20);
            this.panelServer.Controls.Add(this.label16);
            this.panelServer.Controls.Add(this.comIPServers);
            this.panelServer.Controls.Add(this.label17);
            this.panelServer.Controls.Add(this.txtPortServer);
            this.panelServer.Controls.Add(this.comIPClient);
            this.panelServer.Enabled = false;
            this.panelServer.Location = new System.Drawing.Point(15, 206);
            this.panelServer.Name = "panelServer";
            this.panelServer.Size = new System.Drawing.Size(200, 107);
            this.panelServer.TabIndex = 128;
            // 
            // cB_ServerRTU
            // 
            this.cB_ServerRTU.AutoSize = true;
            this.cB_ServerRTU.Location = new System.Drawing.Point(6, 82);
            this.cB_ServerRTU.Name = "cB_ServerRTU";
            this.cB_ServerRTU.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cB_ServerRTU.Size = new System.Drawing.Size(96, 16);
            this.cB_ServerRTU.TabIndex = 128;
            this.cB_ServerRTU.Text = "：Modbus-RTU";
            this.cB_ServerRTU.UseVisualStyleBackColor = true;
            this.cB_ServerRTU.CheckedChanged += new System.EventHandler(this.cB_ServerRTU_CheckedChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(16, 31);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 12);
            this.label20.TabIndex = 126;
            this.label20.Text = "端口：";
            // 
            // panelClient
            // 
            this.panelClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelClient.Controls.Add(this.cB_ClientRTU);
            this.panelClient.Controls.Add(this.label19);
            this.panelClient.Controls.Add(this.label18);
            this.panelClient.Controls.Add(this.txtPortClient);
            this.panelClient.Controls.Add(this.txtIPClient);
            this.panelClient.Enabled = false;
            this.panelClient.Location = new System.Drawing.Point(15, 357);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(200, 98);
            this.panelClient.TabIndex = 129;
            // 
            // cB_ClientRTU
            // 
            this.cB_ClientRTU.AutoSize = true;
            this.cB_ClientRTU.Location = new System.Drawing.Point(13, 68);
            this.cB_ClientRTU.Name = "cB_ClientRTU";
            this.cB_ClientRTU.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cB_ClientRTU.Size = new System.Drawing.Size(96, 16);
            this.cB_ClientRTU.TabIndex = 129;
            this.cB_ClientRTU.Text = "：Modbus-RTU";
            this.cB_ClientRTU.UseVisualStyleBackColor = true;
            this.cB_ClientRTU.CheckedChanged += new System.EventHandler(this.cB_ClientRTU_CheckedChanged);
            // 
            // comWriteData
            // 
            this.comWriteData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.comWriteData.Location = new System.Drawing.Point(240, 371);
            this.comWriteData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.comWriteData.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.comWriteData.Name = "comWriteData";
            this.comWriteData.Size = new System.Drawing.Size(175, 21);
            this.comWriteData.TabIndex = 130;
            this.comWriteData.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSwitchRead
            // 
            this.btnSwitchRead.BackColor = System.Drawing.Color.LightGray;
            this.btnSwitchRead.Location = new System.Drawing.Point(240, 338);
            this.btnSwitchRead.Margin = new System.Windows.Forms.Padding(2);
            this.btnSwitchRead.Name = "btnSwitchRead";
            this.btnSwitchRead.Size = new System.Drawing.Size(80, 25);
            this.btnSwitchRead.TabIndex = 131;
            this.btnSwitchRead.Text = "读开关量";
            this.btnSwitchRead.UseVisualStyleBackColor = false;
            this.btnSwitchRead.Click += new System.EventHandler(this.btnSwitchRead_Click);
            // 
            // btnSwitchWrite
            // 
            this.btnSwitchWrite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSwitchWrite.Location = new System.Drawing.Point(240, 400);
            this.btnSwitchWrite.Margin = new System.Windows.Forms.Padding(2);
            this.btnSwitchWrite.Name = "btnSwitchWrite";
            this.btnSwitchWrite.Size = new System.Drawing.Size(81, 25);
            this.btnSwitchWrite.TabIndex = 132;
            this.btnSwitchWrite.Text = "写开关量";
            this.btnSwitchWrite.UseVisualStyleBackColor = false;
            this.btnSwitchWrite.Click += new System.EventHandler(this.btnSwitchWrite_Click);
            // 
            // btnFloatWrite
            // 
            this.btnFloatWrite.BackColor = System.Drawing.Color.Olive;
            this.btnFloatWrite.Location = new System.Drawing.Point(335, 430);
            this.btnFloatWrite.Margin = new System.Windows.Forms.Padding(2);
            this.btnFloatWrite.Name = "btnFloatWrite";
            this.btnFloatWrite.Size = new System.Drawing.Size(80, 25);
            this.btnFloatWrite.TabIndex = 133;
            this.btnFloatWrite.Text = "写浮点数";
            this.btnFloatWrite.UseVisualStyleBackColor = false;
            this.btnFloatWrite.Click += new System.EventHandler(this.btnFloatWrite_Click);
            // 
            // txtFloat
            // 
            this.txtFloat.BackColor = System.Drawing.Color.Olive;
            this.txtFloat.Location = new System.Drawing.Point(240, 433);
            this.txtFloat.Name = "txtFloat";
            this.txtFloat.Size = new System.Drawing.Size(80, 21);
            this.txtFloat.TabIndex = 134;
            this.txtFloat.Text = "-12.1";
            this.txtFloat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFloat_KeyPress);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(275, 641);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(89, 12);
            this.linkLabel1.TabIndex = 135;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "获取更多小程序";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cBSaveMsg
            // 
            this.cBSaveMsg.AutoSize = true;
            this.cBSaveMsg.Location = new System.Drawing.Point(29, 641);
            this.cBSaveMsg.Name = "cBSaveMsg";
            this.cBSaveMsg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cBSaveMsg.Size = new System.Drawing.Size(84, 16);
            this.cBSaveMsg.TabIndex = 136;
            this.cBSaveMsg.Text = "：保存报文";
            this.cBSaveMsg.UseVisualStyleBackColor = true;
            // 
            // Btn_ClearMsg
            // 
            this.Btn_ClearMsg.BackColor = System.Drawing.Color.LightGray;
            this.Btn_ClearMsg.Location = new System.Drawing.Point(151, 636);
            this.Btn_ClearMsg.Margin = new System.Windows.Forms.Padding(2);
            this.Btn_ClearMsg.Name = "Btn_ClearMsg";
            this.Btn_ClearMsg.Size = new System.Drawing.Size(80, 25);
            this.Btn_ClearMsg.TabIndex = 137;
            this.Btn_ClearMsg.Text = "清空报文";
            this.Btn_ClearMsg.UseVisualStyleBackColor = false;
            this.Btn_ClearMsg.Click += new System.EventHandler(this.Btn_ClearMsg_Click);
            // 
            // Frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(1129, 661);
            this.Controls.Add(this.Btn_ClearMsg);
            this.Controls.Add(this.cBSaveMsg);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.txtFloat);
            this.Controls.Add(this.btnFloatWrite);
            this.Controls.Add(this.btnSwitchWrite);
            this.Controls.Add(this.btnSwitchRead);
            this.Controls.Add(this.comWriteData);
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelServer);
            this.Controls.Add(this.panelCom);
            this.Controls.Add(this.radioCom);
            this.Controls.Add(this.radioTCPClient);
            this.Controls.Add(this.radioTCPServer);
            this.Controls.Add(this.rTBMessage);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dGVData);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnRegisterRead);
            this.Controls.Add(this.btnRegisterWrite);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "Frm_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modbus上位机调试助手";
            this.Load += new System.EventHandler(this.Frm_Main_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVData)).EndInit();
            this.panelCom.ResumeLayout(false);
            this.panelCom.PerformLayout();
            this.panelServer.ResumeLayout(false);
            this.panelServer.PerformLayout();
            this.panelClient.ResumeLayout(false);
            this.panelClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comWriteData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Timer timerReadRegister;
        private System.Windows.Forms.TextBox txtPortServer;
        private System.Windows.Forms.ComboBox comIPClient;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtIPClient;
        private System.Windows.Forms.TextBox txtPortClient;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton radioTCPClient;
        private System.Windows.Forms.ComboBox comIPServers;
        private System.Windows.Forms.RadioButton radioTCPServer;
        private System.Windows.Forms.ComboBox comParityBits;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comStopBits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comDataBits;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comBaudRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RichTextBox rTBMessage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comControlCmd;
        private System.Windows.Forms.ComboBox comSwitchCmd;
        private System.Windows.Forms.ComboBox comReadCmd;
        private System.Windows.Forms.ComboBox comWriteCmd;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtDeviceAddr;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtAddrDec;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtAddrHex;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioCom;
        private System.Windows.Forms.Panel panelCom;
        private System.Windows.Forms.Panel panelServer;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Label label20;

        private System.Windows.Forms.NumericUpDown comWriteData;
        private System.Windows.Forms.Button btnSwitchRead;
        private System.Windows.Forms.Button btnSwitchWrite;
        private System.Windows.Forms.ComboBox comDWordOrder;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnFloatWrite;
        private System.Windows.Forms.TextBox txtFloat;
        private System.Windows.Forms.ComboBox comWordOrder;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtLen;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox cB_ServerRTU;
        private System.Windows.Forms.CheckBox cB_ClientRTU;
        private System.Windows.Forms.DataGridView dGVData;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnRegisterRead;
        private System.Windows.Forms.Button btnRegisterWrite;
        private System.Windows.Forms.CheckBox cBSaveMsg;
        private System.Windows.Forms.Button Btn_ClearMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn Addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn RegisterDecHex;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataHex;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataBin;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataInt16;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataUInt16;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataInt32;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataUInt32;
        private System.Windows.Forms.DataGridViewTextBoxColumn Float;
    }

}
