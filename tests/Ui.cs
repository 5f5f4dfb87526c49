using System;
using System.Collections.Generic;
using System.Drawing;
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

        // frmMain as Program makes it, shown as Application.Run shows it.
        public static frmMain Open()
        {
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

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

        // Runs act, waits for the message boxes that it shows, closes each and returns
        // their texts joined by "|" (null when none came in time).
        public static string Answer(Action act, int count = 1, int seconds = 60)
        {
            List<string> texts = new List<string>();
            List<Form> seen = new List<Form>();
            Thread watcher = new Thread(() =>
            {
                for (int i = 0; i < seconds * 20 && texts.Count < count; i++)
                {
                    Thread.Sleep(50);
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (box.GetType().Name != "MessageBoxForm" || !box.IsHandleCreated || seen.Contains(box)) continue;
                        seen.Add(box);
                        texts.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                        box.BeginInvoke(new Action(box.Close));
                    }
                }
            });
            watcher.Start();
            act();
            watcher.Join();
            return texts.Count == 0 ? null : string.Join("|", texts);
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

        // How often the stand-in's log holds text, once it holds it at least atLeast times (or
        // ten seconds have passed).
        public static int Logged(string text, int atLeast = 1)
        {
            int found = 0;
            for (int i = 0; i < 200; i++)
            {
                using (StreamReader reader = new StreamReader(new FileStream("terminal.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    found = reader.ReadToEnd().Split(new[] { text }, StringSplitOptions.None).Length - 1;
                if (found >= atLeast) break;
                Thread.Sleep(50);
            }
            return found;
        }

        // A picture file of one colour.
        public static string Picture(string name, Color color, int width = 100, int height = 50)
        {
            using (Bitmap picture = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(picture)) g.Clear(color);
                picture.Save(name);
            }
            return Path.GetFullPath(name);
        }
    }
}
