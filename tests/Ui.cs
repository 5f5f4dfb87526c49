using System;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalneRio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalneRio.Tests
{
    // Drives frmMain as a user does: through its controls and the events that InitializeComponent
    // joins. The terminal stand-in is on COM1 in the working directory (stubs/with-terminal).
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(frmMain form, string name)
        {
            return (T)typeof(frmMain).GetField(name, Members).GetValue(form);
        }

        // Raises a control's event through its own On... method, as Windows Forms does.
        public static void Raise(object control, string evt, EventArgs e)
        {
            control.GetType().GetMethod("On" + evt, Members).Invoke(control, new object[] { e });
        }

        public static void Click(frmMain form, string name)
        {
            Raise(Get<Control>(form, name), "Click", EventArgs.Empty);
        }

        public static void Set(frmMain form, string name, string text)
        {
            Get<Control>(form, name).Text = text;
        }

        public static void Mouse(frmMain form, string evt, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Raise(Get<PictureBox>(form, "pic_demo"), evt, new MouseEventArgs(button, 1, x, y, 0));
        }

        // A left click on the preview: the pointer moves there first, as it does for a user.
        public static void Point(frmMain form, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Mouse(form, "MouseMove", x, y);
            Mouse(form, "MouseClick", x, y, button);
        }

        // The frames in the monitor, one line of hex each, without their times.
        public static string[] Frames(frmMain form)
        {
            string[] lines = Get<RichTextBox>(form, "rtb_code_out").Text.Split('\n');
            return lines.Where(l => l.StartsWith("AA")).Select(l => l.Trim()).ToArray();
        }

        public static string Frame(frmMain form)
        {
            string[] frames = Frames(form);
            return frames.Length == 0 ? "" : frames[frames.Length - 1];
        }

        public static void OpenPort(frmMain form)
        {
            Get<RadioButton>(form, "port_switch_open").Checked = true;
        }

        // Runs act, waits for the message box that it or its thread shows, closes it and returns
        // its text (null when none came).
        public static string Answer(Action act, int seconds = 60)
        {
            string text = null;
            Thread watcher = new Thread(() =>
            {
                for (int i = 0; i < seconds * 20 && text == null; i++)
                {
                    Thread.Sleep(50);
                    foreach (Form box in Application.OpenForms)
                    {
                        if (box.GetType().Name != "MessageBoxForm" || !box.IsHandleCreated) continue;
                        text = (string)box.GetType().GetField("msgbox_text", Members).GetValue(box);
                        box.BeginInvoke(new Action(box.Close));
                        break;
                    }
                }
            });
            watcher.Start();
            act();
            watcher.Join();
            return text;
        }

        // Mono never raises DataReceived: wait for the stand-in's whole answer, then call the
        // handler as the event would.
        public static void Receive(frmMain form)
        {
            SerialPort port = Get<SerialPort>(form, "serial_main");
            for (int i = 0; i < 100 && port.BytesToRead == 0; i++) Thread.Sleep(50);
            int before;
            do { before = port.BytesToRead; Thread.Sleep(300); } while (port.BytesToRead != before);
            typeof(frmMain).GetMethod("serial_main_DataReceived", Members).Invoke(form, new object[] { port, null });
        }

        // Waits until the stand-in's log holds text.
        public static string Log(string text)
        {
            string log = "";
            for (int i = 0; i < 200 && !log.Contains(text); i++)
            {
                Thread.Sleep(50);
                using (StreamReader reader = new StreamReader(new FileStream("terminal.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    log = reader.ReadToEnd();
            }
            return log;
        }
    }
}
