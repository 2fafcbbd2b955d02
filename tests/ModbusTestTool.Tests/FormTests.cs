/*
 * Drives the real main form end to end through FormDriver. Each test sets controls by name, clicks
 * buttons, and waits on the message log or the register table. The device is a Python process,
 * reached through a serial device file it creates, as a TCP server the form connects to, or as a
 * client of the form's own server. ConnectClient and StartServer set up the two TCP cases. Each
 * test disposes its driver, which disconnects and ends the device before the next test starts,
 * since parallel runs are turned off.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ModbusTestTool.Tests
{
    public class FormTests
    {
        /// <summary>
        /// The caption turning to 断 开 (disconnect) right after the click and its short pump shows
        /// that the link opened.
        /// </summary>
        static void ConnectClient(FormDriver ui, int port)
        {
            ui.Get<RadioButton>("radioTCPClient").Checked = true;
            ui.Set("txtIPClient", "127.0.0.1");
            ui.Set("txtPortClient", port.ToString());
            ui.Click("btnStart");
            Assert.Equal("断 开", ui.Get<Button>("btnStart").Text);
        }

        static void StartServer(FormDriver ui, int port)
        {
            ui.Get<RadioButton>("radioTCPServer").Checked = true;
            // Loopback is added to the address list by hand so it can be selected whatever the
            // form put there.
            ComboBox addresses = ui.Get<ComboBox>("comIPServers");
            addresses.Items.Add("127.0.0.1");
            addresses.SelectedItem = "127.0.0.1";
            ui.Set("txtPortServer", port.ToString());
            ui.Click("btnStart");
            // The device starts only after the server is listening, so its connect can succeed.
            ui.Device("--connect 127.0.0.1:" + port);
            // One entry under the client list shows the server accepted the device.
            ui.WaitFor(() => ui.Get<ComboBox>("comIPClient").Items.Count == 1, "the device under 客户端");
        }

        [Fact]
        public void StartShowsTheDefaults()
        {
            using (FormDriver ui = new FormDriver())
            {
                Assert.Equal("Modbus上位机调试助手", ui.Form.Text);
                // Defaults are 9600 baud, 8 data bits, no parity (无) and 1 stop bit. The Modbus
                // function codes are 03 read registers, 01 read coils, 06 write one register and
                // 05 write one coil.
                Assert.Equal("9600", ui.Get<ComboBox>("comBaudRate").Text);
                Assert.Equal("8", ui.Get<ComboBox>("comDataBits").Text);
                Assert.Equal("无", ui.Get<ComboBox>("comParityBits").Text);
                Assert.Equal("1", ui.Get<ComboBox>("comStopBits").Text);
                Assert.NotEmpty(ui.Get<ComboBox>("comIPServers").Items);
                Assert.Equal("03", ui.Get<ComboBox>("comReadCmd").Text);
                Assert.Equal("01", ui.Get<ComboBox>("comSwitchCmd").Text);
                Assert.Equal("06", ui.Get<ComboBox>("comWriteCmd").Text);
                Assert.Equal("05", ui.Get<ComboBox>("comControlCmd").Text);
            }
        }

        [Fact]
        public void ParameterBoxesAreClampedAndKeptInStep()
        {
            using (FormDriver ui = new FormDriver())
            {
                // Setting Text runs the box's change handling at once, so no pump is needed. 70000
                // comes back as 65535, mirrored as FFFF in the hex box.
                ui.Set("txtAddrDec", "70000");
                Assert.Equal("65535", ui.Get<TextBox>("txtAddrDec").Text);
                Assert.Equal("FFFF", ui.Get<TextBox>("txtAddrHex").Text);
                // The two address boxes follow each other: hex 28 is 2 × 16 + 8 = 40.
                ui.Set("txtAddrHex", "28");
                Assert.Equal("40", ui.Get<TextBox>("txtAddrDec").Text);
                // Length is capped at 120, and an emptied box falls back to 1.
                ui.Set("txtLen", "200");
                Assert.Equal("120", ui.Get<TextBox>("txtLen").Text);
                ui.Set("txtLen", "");
                Assert.Equal("1", ui.Get<TextBox>("txtLen").Text);
                // The device address is capped at 255 and the client port at 65535.
                ui.Set("txtDeviceAddr", "300");
                Assert.Equal("255", ui.Get<TextBox>("txtDeviceAddr").Text);
                ui.Set("txtPortClient", "99999");
                Assert.Equal("65535", ui.Get<TextBox>("txtPortClient").Text);
            }
        }

        [Fact]
        public void KeysAreFilteredPerBox()
        {
            using (FormDriver ui = new FormDriver())
            {
                // Calls the form's private KeyPress handler directly with a null sender and
                // reports whether it marked the key handled, which drops the key.
                Func<string, char, bool> refused = (handler, key) =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    typeof(Frm_Main).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ui.Form, new object[] { null, e });
                    return e.Handled;
                };
                Assert.False(refused("TxtDec_KeyPress", '7'));
                Assert.True(refused("TxtDec_KeyPress", 'a'));
                Assert.False(refused("TxtHex_KeyPress", 'f'));
                Assert.True(refused("TxtHex_KeyPress", 'g'));
                Assert.False(refused("txtIPClient_KeyPress", '.'));
                Assert.True(refused("txtLen_KeyPress", '-'));
                ui.Set("txtFloat", "12.5");
                Assert.True(refused("txtFloat_KeyPress", '.'));
                Assert.True(refused("txtFloat_KeyPress", 'e'));
            }
        }

        [Fact]
        public void LinkOpensThePageInTheSystemBrowser()
        {
            // Mono's shell execute first runs a program on PATH named after the address, which
            // "<dir>/https:/www.tools-vendor.example" is, so it stands in for the browser here.
            string dir = Path.Combine(Path.GetTempPath(), "browser" + Guid.NewGuid().ToString("N"));
            // A script on PATH records how it was started in this file, which the test then reads.
            string opened = Path.Combine(dir, "opened");
            string browser = Path.Combine(dir, "https:", "www.tools-vendor.example");
            Directory.CreateDirectory(Path.GetDirectoryName(browser));
            File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the temporary directory makes the script the first match; the finally
            // block restores PATH for the tests that follow.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                using (FormDriver ui = new FormDriver())
                {
                    LinkLabel link = ui.Get<LinkLabel>("linkLabel1");
                    // OnLinkClicked is protected, so it is invoked by reflection with the label's
                    // first link, as a real click would raise it.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    // The script runs in its own process, so the test waits for its file to
                    // appear.
                    ui.WaitFor(() => File.Exists(opened), "the browser");
                    Assert.Contains("https://www.tools-vendor.example", File.ReadAllText(opened));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void SerialLinkWritesAndReadsARegister()
        {
            // Next(50, 99) picks 50 to 98. The device creates this path before the form loads, so
            // it appears in the port list.
            string path = "/dev/ttyUSB" + new Random().Next(50, 99);
            using (FormDriver ui = new FormDriver("--serial " + path))
            {
                ComboBox ports = ui.Get<ComboBox>("comPort");
                ports.SelectedItem = path;
                Assert.Equal(path, ports.Text);
                ui.Click("btnStart");
                Assert.Equal("断 开", ui.Get<Button>("btnStart").Text);
                // The default 06 writes 1000 to address 0. The answer repeats the request: 01 06
                // 0000 03E8 with CRC 8974, the same frame the CRC test checks.
                ui.Set("comWriteData", "1000");
                ui.Click("btnRegisterWrite");
                ui.WaitFor(() => ui.Log.Contains("收到：0106000003E88974"), "the write's echo");
                // Changing the length rebuilds the table to two rows at once, before any read.
                ui.Set("txtLen", "2");
                Assert.Equal(2, ui.Get<System.Data.DataTable>("RegisterInfo").Rows.Count);
                // The first click starts periodic reading and the second stops it, which leaves
                // the timer disabled.
                ui.Click("btnRegisterRead");
                ui.WaitForCell("0", "Int16", "1000");
                Assert.Equal("03E8", ui.Cell("0", "Hex"));
                ui.Click("btnRegisterRead");
                Assert.False(ui.Get<Timer>("timerReadRegister").Enabled);
                ui.Set("txtFloat", "1e3");
                // Clicking write brings up a message box asking for a valid float (请输入正确的浮点数！),
                // and nothing is written.
                Assert.Equal("请输入正确的浮点数！", ui.ClickForMessage("btnFloatWrite"));
                ui.Click("btnStart");
                Assert.Equal("连 接", ui.Get<Button>("btnStart").Text);
                // After disconnecting, the caption is back to 连 接 and the port object reports
                // closed.
                Assert.False(ui.Get<SerialPort>("comm").IsOpen);
            }
        }

        [Fact]
        public void SerialPortThatCannotOpenShowsTheError()
        {
            using (FormDriver ui = new FormDriver())
            {
                ComboBox ports = ui.Get<ComboBox>("comPort");
                ports.Items.Add("/dev/ttyUSBmissing");
                ports.SelectedItem = "/dev/ttyUSBmissing";
                // Opening fails, and the message box shows an error that includes the port's path;
                // the caption stays 连 接.
                Assert.Contains("/dev/ttyUSBmissing", ui.ClickForMessage("btnStart"));
                Assert.Equal("连 接", ui.Get<Button>("btnStart").Text);
            }
        }

        [Fact]
        public void ClientLinkRefusesABadAddressAndAMissingServer()
        {
            using (FormDriver ui = new FormDriver())
            {
                ui.Get<RadioButton>("radioTCPClient").Checked = true;
                // An octet above 255 is refused before any connect is tried.
                ui.Set("txtIPClient", "256.1.1.1");
                Assert.Equal("请输入正确IP地址！", ui.ClickForMessage("btnStart"));
                ui.Set("txtIPClient", "127.0.0.1");
                // FreePort returns a port that was just released, so nothing is listening and the
                // connect fails.
                ui.Set("txtPortClient", FormDriver.FreePort().ToString());
                Assert.Equal("连接失败，请确认远程服务已开启！", ui.ClickForMessage("btnStart"));
                Assert.Equal("连 接", ui.Get<Button>("btnStart").Text);
            }
        }

        [Fact]
        public void ClientLinkWritesAndReadsAFloat()
        {
            int port = FormDriver.FreePort();
            using (FormDriver ui = new FormDriver("--listen " + port))
            {
                ConnectClient(ui, port);
                // -12.5 goes to address 4 as two registers with function 16. The answer is the
                // MBAP header (transaction 0000, protocol 0000, length 0006), then unit 01,
                // function 10, start 0004 and quantity 0002.
                ui.Set("txtAddrDec", "4");
                ui.Set("txtFloat", "-12.5");
                ui.Click("btnFloatWrite");
                ui.WaitFor(() => ui.Log.Contains("收到：000000000006011000040002"), "the write's answer");
                ui.Set("txtLen", "2");
                ui.Click("btnRegisterRead");
                // The table shows the Float column with four decimals.
                ui.WaitForCell("4", "Float", "-12.5000");
            }
        }

        [Fact]
        public void ClientLinkWithRtuFramingWritesMultipleRegisters()
        {
            int port = FormDriver.FreePort();
            using (FormDriver ui = new FormDriver("--listen " + port))
            {
                ConnectClient(ui, port);
                // RTU framing over TCP replaces the MBAP header with a trailing CRC, as the answer
                // 01 10 0002 0001 A009 shows.
                ui.Get<CheckBox>("cB_ClientRTU").Checked = true;
                ui.Get<ComboBox>("comWriteCmd").SelectedItem = "16";
                ui.Set("txtAddrDec", "2");
                // -2 is stored as 0xFFFE, so the table reads Int16 -2 and UInt16 65534.
                ui.Set("comWriteData", "-2");
                ui.Click("btnRegisterWrite");
                ui.WaitFor(() => ui.Log.Contains("收到：011000020001A009"), "the write's answer");
                ui.Set("txtLen", "2");
                ui.Click("btnRegisterRead");
                ui.WaitForCell("2", "Int16", "-2");
                Assert.Equal("65534", ui.Cell("2", "UInt16"));
            }
        }

        [Fact]
        public void ClientLinkWithRtuFramingReadsOneRegister()
        {
            int port = FormDriver.FreePort();
            using (FormDriver ui = new FormDriver("--listen " + port))
            {
                ConnectClient(ui, port);
                ui.Get<CheckBox>("cB_ClientRTU").Checked = true;
                ui.Set("comWriteData", "7");
                ui.Click("btnRegisterWrite");
                ui.Click("btnRegisterRead");
                ui.WaitForCell("0", "Int16", "7");
                // After reading stops and the device ends, the log must not gain a receive entry
                // with nothing after its colon.
                ui.Click("btnRegisterRead");
                ui.StopDevices();
                FormDriver.Pump(500);
                Assert.DoesNotContain("收到： ", ui.Log);
            }
        }

        [Fact]
        public void ServerLinkWritesAndReadsCoils()
        {
            int port = FormDriver.FreePort();
            using (FormDriver ui = new FormDriver())
            {
                StartServer(ui, port);
                // Coil 10 set on goes out as address 000A with value FF00, Modbus's encoding for
                // on. In server mode the log prefix is 数据：.
                ui.Set("txtAddrDec", "10");
                ui.Set("comWriteData", "1");
                ui.Click("btnSwitchWrite");
                ui.WaitFor(() => ui.Log.Contains("数据：0000000000060105000AFF00"), "the write's answer");
                // Reading 8 coils from 8 covers coils 8 to 15: coil 10 reads 1 and coil 9 stays 0.
                ui.Set("txtAddrDec", "8");
                ui.Set("txtLen", "8");
                ui.Click("btnSwitchRead");
                ui.WaitForCell("10", "Bin", "1");
                Assert.Equal("0", ui.Cell("9", "Bin"));
                ui.Click("btnSwitchRead");
                ui.Set("comWriteData", "2");
                // Any value other than 0 or 1 is refused with a message box (下发值只能为0或者1！).
                Assert.Equal("下发值只能为0或者1！", ui.ClickForMessage("btnSwitchWrite"));
                // Reading is restarted before the device ends, so the form meets a dropped client
                // while polling. Stopping the server afterwards leaves no client listed.
                ui.Click("btnSwitchRead");
                ui.StopDevices();
                FormDriver.Pump(2500);
                ui.Click("btnStart");
                Assert.Empty(ui.Get<ComboBox>("comIPClient").Items);
            }
        }

        [Fact]
        public void CoilsAreReadOnTheServerLinkAfterTheClientLinkClosed()
        {
            int clientPort = FormDriver.FreePort();
            int serverPort = FormDriver.FreePort();
            using (FormDriver ui = new FormDriver("--listen " + clientPort))
            {
                ConnectClient(ui, clientPort);
                // The client link is closed before the server starts. Reading on the server then
                // still runs after 1.5 s, as the caption 停止读 (stop reading) shows.
                ui.Click("btnStart");
                StartServer(ui, serverPort);
                ui.Set("txtAddrDec", "3");
                ui.Set("comWriteData", "1");
                ui.Click("btnSwitchWrite");
                ui.Set("txtAddrDec", "0");
                ui.Set("txtLen", "8");
                ui.Click("btnSwitchRead");
                ui.WaitForCell("3", "Bin", "1");
                FormDriver.Pump(1500);
                Assert.Equal("停止读", ui.Get<Button>("btnSwitchRead").Text);
            }
        }

        [Fact]
        public void MessageLogIsSavedTrimmedAndCleared()
        {
            int port = FormDriver.FreePort();
            // The log file is named Msg_ plus today's date, in the program's base directory.
            string file = AppDomain.CurrentDomain.BaseDirectory + "Msg_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            using (FormDriver ui = new FormDriver("--listen " + port))
            {
                ConnectClient(ui, port);
                ui.Get<CheckBox>("cBSaveMsg").Checked = true;
                // 2001 filler characters are gone once new entries are logged, so a log of this
                // length is cleared rather than appended to.
                ui.Set("rTBMessage", new string('x', 2001));
                // Address 77 is 0x4D and value 4321 is 0x10E1, as they appear in the frame.
                ui.Set("txtAddrDec", "77");
                ui.Set("comWriteData", "4321");
                ui.Click("btnRegisterWrite");
                ui.WaitFor(() => ui.Log.Contains("收到：0000000000060106004D10E1"), "the write's answer");
                Assert.DoesNotContain("x", ui.Log);
                // The saved lines have a space before the prefix and after the frame; the file is
                // read with Encoding.Default.
                string saved = File.ReadAllText(file, Encoding.Default);
                Assert.Contains(" 发送：0000000000060106004D10E1 ", saved);
                Assert.Contains(" 收到：0000000000060106004D10E1 ", saved);
                // The clear button empties the log.
                ui.Click("Btn_ClearMsg");
                Assert.Equal("", ui.Log);
            }
        }
    }
}
