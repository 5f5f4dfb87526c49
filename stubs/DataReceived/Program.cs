// Stand-in for the event SerialPort.DataReceived, which Mono never raises on Linux: bytes arrive
// and BytesToRead counts them, but the handlers joined to the event are not called. It runs a
// Windows Forms program (DataReceived.exe PROGRAM.exe) on its own main thread, and a timer on
// that same window thread raises the event, through the port's own OnDataReceived, for each
// SerialPort field of an open form whose port is open and has bytes waiting.
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DataReceived
{
    class Program
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", Members, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);

        [STAThread]
        static void Main(string[] args)
        {
            Assembly program = Assembly.LoadFrom(args[0]);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // No tick while the handlers run: a message box that one shows must not nest ticks.
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    foreach (FieldInfo field in form.GetType().GetFields(Members).Where(f => f.FieldType == typeof(SerialPort)))
                    {
                        SerialPort port = (SerialPort)field.GetValue(form);
                        // Only when bytes wait: a handler's Read with none waiting blocks the window.
                        if (port != null && port.IsOpen && port.BytesToRead > 0) raise.Invoke(port, new object[] { null });
                    }
                }
                timer.Start();
            };
            timer.Start();
            MethodInfo main = program.EntryPoint;
            main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
        }
    }
}
