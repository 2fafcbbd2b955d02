// Stand-in for System.IO.Ports.SerialPort, compiled into the program only off Windows (see
// src/ModbusTestTool.csproj). Mono's SerialPort does not implement ReceivedBytesThreshold, cannot
// open a pseudo-terminal and never raises DataReceived, so this class, found before the one from
// System.IO.Ports because it sits in the form's own namespace, drives the device file through libc
// instead. It has only the members Frm_Main uses. Line settings are kept as set: a pseudo-terminal
// has none.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace ModbusTestTool
{
    class SerialPort
    {
        const int O_RDWR = 2;
        const int O_NOCTTY = 0x100;
        const ulong FIONREAD = 0x541B;

        [DllImport("libc", SetLastError = true)]
        static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)]
        static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        static extern int ioctl(int fd, ulong request, out int count);

        int handle = -1;

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public bool RtsEnable { get; set; }
        public string NewLine { get; set; }
        public int ReceivedBytesThreshold { get; set; }
        public bool IsOpen { get; private set; }

        public event SerialDataReceivedEventHandler DataReceived;

        public static string[] GetPortNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        public void Open()
        {
            int fd = open(PortName, O_RDWR | O_NOCTTY);
            if (fd < 0)
            {
                throw new IOException("The port '" + PortName + "' cannot be opened (errno " + Marshal.GetLastWin32Error() + ").");
            }
            handle = fd;
            IsOpen = true;
            Thread watcher = new Thread(() => Watch(fd));
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>
        /// Raises DataReceived off the UI thread while bytes are waiting. Only this thread closes its
        /// device file, once the port is closed and no handler is running, so a handler that is still
        /// reading when Close is called finishes without an exception.
        /// </summary>
        void Watch(int fd)
        {
            while (IsOpen && handle == fd)
            {
                SerialDataReceivedEventHandler received = DataReceived;
                if (BytesToRead > 0 && received != null)
                {
                    received(this, null);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
            close(fd);
        }

        public int BytesToRead
        {
            get
            {
                int count;
                return ioctl(handle, FIONREAD, out count) == 0 ? count : 0;
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            byte[] temp = new byte[count];
            int n = count > 0 ? (int)read(handle, temp, (IntPtr)count) : 0;
            if (n < 0)
            {
                throw new IOException("Read failed on '" + PortName + "' (errno " + Marshal.GetLastWin32Error() + ").");
            }
            Array.Copy(temp, 0, buffer, offset, n);
            return n;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            byte[] temp = new byte[count];
            Array.Copy(buffer, offset, temp, 0, count);
            if ((int)write(handle, temp, (IntPtr)count) != count)
            {
                throw new IOException("Write failed on '" + PortName + "' (errno " + Marshal.GetLastWin32Error() + ").");
            }
        }

        public void Close()
        {
            IsOpen = false;
        }
    }
}
