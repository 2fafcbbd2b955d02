using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModbusTestTool.Tests
{
    /// <summary>
    /// Shows the real Frm_Main, reaches its controls by name and pumps its messages while a test
    /// waits for the table or the log. Disposing it disconnects, closes the form and ends the
    /// device stand-in if one was started.
    /// </summary>
    class FormDriver : IDisposable
    {
        public readonly Frm_Main Form = new Frm_Main();
        readonly System.Collections.Generic.List<Process> devices = new System.Collections.Generic.List<Process>();

        /// <param name="deviceArguments">Starts the device stand-in first, so a serial device is
        /// listed when the form loads.</param>
        public FormDriver(string deviceArguments = null)
        {
            if (deviceArguments != null)
            {
                Device(deviceArguments);
            }
            Form.Show();
            Pump(100);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Frm_Main).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
            Pump(50);
        }

        /// <summary>
        /// Clicks the button and returns the text of the message box it shows, closing the box;
        /// null when none is shown.
        /// </summary>
        public string ClickForMessage(string name)
        {
            string message = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 100;
            closer.Tick += (sender, e) =>
            {
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        message = (string)text.GetValue(open);
                        open.Close();
                    }
                }
            };
            closer.Start();
            Click(name);
            Pump(300);
            closer.Dispose();
            return message;
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (watch.ElapsedMilliseconds < ms);
        }

        public void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 8000, "timed out waiting for " + what + "; log: " + Log);
                Pump(20);
            }
        }

        public string Log
        {
            get { return Get<RichTextBox>("rTBMessage").Text; }
        }

        /// <summary>The table's cell, or null while the row is missing.</summary>
        public string Cell(string register, string column)
        {
            System.Data.DataRow row = Get<System.Data.DataTable>("RegisterInfo").Rows.Find(register);
            return row == null ? null : row[column].ToString();
        }

        public void WaitForCell(string register, string column, string expected)
        {
            WaitFor(() => Cell(register, column) == expected, "row " + register + " " + column + " = " + expected);
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string StandIn
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "modbus_device.py")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                return Path.Combine(dir, "stubs", "modbus_device.py");
            }
        }

        public void Device(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u \"" + StandIn + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            // The first line says the device is ready.
            process.StandardOutput.ReadLine();
            process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            devices.Add(process);
        }

        public void Dispose()
        {
            if (Get<Button>("btnStart").Text != "连 接")
            {
                Click("btnStart");
            }
            Pump(300);
            Form.Close();
            Form.Dispose();
            StopDevices();
        }

        /// <summary>Ends every device stand-in started, as a device that drops its link.</summary>
        public void StopDevices()
        {
            foreach (Process device in devices)
            {
                if (!device.HasExited)
                {
                    // SIGTERM lets the stand-in remove its device link.
                    Process.Start("kill", device.Id.ToString()).WaitForExit();
                    device.WaitForExit();
                }
            }
        }
    }
}
