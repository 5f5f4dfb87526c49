using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalneRio;
using Xunit;

namespace TalneRio.Tests
{
    // One test a job of JOBS.md, through frmMain as Program makes it.
    public class JobTests
    {
        [Fact]
        public void Start_lists_the_port_and_fills_the_window()
        {
            using (frmMain f = new frmMain())
            {
                Assert.Equal(new object[] { "COM1" }, Ui.Get<ComboBox>(f, "port_switch_name").Items.Cast<object>());
                Assert.Equal("115200", Ui.Get<ComboBox>(f, "port_switch_baudrate").Text);
                Assert.Equal("DMT48270S_01N", Ui.Get<ComboBox>(f, "terminal_type").Text);
                Assert.Equal("COM1 115200 DMT48270S_01N", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_name").Text + " "
                    + Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_baudrate").Text + " " + Ui.Get<ToolStripStatusLabel>(f, "toolStrip_type").Text);
                foreach (FieldInfo field in typeof(frmMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(f);
                    if (field.FieldType.Namespace == "System.Windows.Forms" || field.FieldType == typeof(SerialPort))
                        Assert.True(value != null, field.Name);
                    Control control = value as Control;
                    while (control != null && control.Parent != null) control = control.Parent;
                    if (control != null) Assert.True(control == f, field.Name);
                }
            }
        }

        [Fact]
        public void Handshake_goes_through_the_cable_and_the_answer_is_shown()
        {
            using (frmMain f = new frmMain())
            {
                Ui.OpenPort(f);
                Ui.Click(f, "btn_handshake");
                Assert.Equal("AA 00 CC 33 C3 3C", Ui.Frame(f));
                Ui.Receive(f);
                Assert.Contains("AA 00 54 45 52 4D", Ui.Get<RichTextBox>(f, "rtb_code_in").Text);
                Assert.Contains("6 bytes: AA 00 CC 33 C3 3C", Ui.Log("AA 00 CC"));
            }
        }
    }
}
