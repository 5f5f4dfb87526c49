/*
 * Drives frmMain through its controls and checks two things: the exact frames it sends, each
 * ending in the trailer CC 33 C3 3C, and the state its controls are left in. The terminal program
 * at the far end of the serial line takes part. Its log lines ("n bytes: ...") are what several
 * assertions count, and its answers to the handshake, pinyin and font-library frames are what the
 * form is expected to show. The expected coordinates match a 700 by 300 preview scaled to the
 * model's screen (480 by 272 for the default model), with fractions truncated.
 */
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
        /// <summary>
        /// COM1 must be the only port listed, and the status bar must repeat port, rate and model,
        /// joined here by spaces.
        /// </summary>
        [Fact]
        public void Start_lists_the_port_and_fills_the_window()
        {
            using (frmMain f = Ui.Open())
            {
                Assert.Equal(new object[] { "COM1" }, Ui.Get<ComboBox>(f, "port_switch_name").Items.Cast<object>());
                Assert.Equal("115200", Ui.Get<ComboBox>(f, "port_switch_baudrate").Text);
                Assert.Equal("DMT48270S_01N", Ui.Get<ComboBox>(f, "terminal_type").Text);
                Assert.Equal("COM1 115200 DMT48270S_01N", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_name").Text + " "
                    + Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_baudrate").Text + " " + Ui.Get<ToolStripStatusLabel>(f, "toolStrip_type").Text);
                // Every private instance field whose type is in System.Windows.Forms itself, or is
                // a SerialPort, must be set. Every field holding a Control must end, climbing its
                // parents, at the form. A control with no parent fails, because its own top is
                // then not the form. Types from sub-namespaces of System.Windows.Forms escape the
                // null check.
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

        /// <summary>
        /// A picture is loaded first so that changing the model has an image to rescale. After the
        /// switch, both the image and the picture box are 800 by 480, the DMT80480S_01W screen.
        /// </summary>
        [Fact]
        public void Choosing_a_model_sets_its_size_and_rescales_the_picture()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Set(f, "pic_path", Ui.Picture("model.bmp", Color.Red));
                Ui.Raise(Ui.Get<TextBox>(f, "pic_path"), "KeyDown", new KeyEventArgs(Keys.Enter));
                Ui.Set(f, "terminal_type", "DMT80480S_01W");
                Assert.Equal("DMT80480S_01W", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_type").Text);
                Assert.Equal(new Size(800, 480), Ui.Get<PictureBox>(f, "pic_demo").Image.Size);
                Assert.Equal(new Size(800, 480), Ui.Get<PictureBox>(f, "pic_demo").Size);
            }
        }

        [Fact]
        public void Opening_the_port_locks_its_settings_and_closing_frees_them()
        {
            using (frmMain f = Ui.Open())
            {
                // Once open, the light is green, the status reads 打开, the port choice is locked
                // and the picture buttons work.
                Ui.OpenPort(f);
                Assert.Equal(Color.Green, Ui.Get<Label>(f, "port_light").BackColor);
                Assert.Equal("打开", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_switch").Text);
                Assert.False(Ui.Get<ComboBox>(f, "port_switch_name").Enabled);
                Assert.True(Ui.Get<Button>(f, "pic_send").Enabled && Ui.Get<Button>(f, "pic_change").Enabled);
                Assert.True(Ui.Get<SerialPort>(f, "serial_main").IsOpen);
                // Closing through the close radio shows 串口关闭 and undoes each of these; btn_clean
                // is disabled along with pic_send.
                Assert.Equal("串口关闭", Ui.Answer(() => Ui.Get<RadioButton>(f, "port_switch_close").Checked = true));
                Assert.Equal(Color.Red, Ui.Get<Label>(f, "port_light").BackColor);
                Assert.Equal("关闭", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_port_switch").Text);
                Assert.True(Ui.Get<ComboBox>(f, "port_switch_name").Enabled);
                Assert.False(Ui.Get<Button>(f, "pic_send").Enabled || Ui.Get<Button>(f, "btn_clean").Enabled);
                Assert.False(Ui.Get<SerialPort>(f, "serial_main").IsOpen);
            }
        }

        [Fact]
        public void Port_test_probes_the_ports_again()
        {
            using (frmMain f = Ui.Open())
            {
                // The list is emptied first, so COM1 can only return if btn_port_test probes the
                // ports again.
                Ui.Get<ComboBox>(f, "port_switch_name").Items.Clear();
                Assert.Equal("串口检测已完成，端口列表已刷新。", Ui.Answer(() => Ui.Click(f, "btn_port_test")));
                Assert.Equal("COM1", Ui.Get<ComboBox>(f, "port_switch_name").Text);
            }
        }

        [Fact]
        public void Handshake_reaches_the_terminal()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Click(f, "btn_handshake");
                // The handshake is the bare command AA 00 plus the trailer. The terminal logs it
                // as 6 bytes and answers with a frame of its own, which is read back at the end.
                Assert.Equal("AA 00 CC 33 C3 3C", Ui.Frame(f));
                Assert.True(Ui.Logged("6 bytes: AA 00 CC 33 C3 3C") > 0);
                Ui.Receive(f);
            }
        }

        [Fact]
        public void Clear_screen_empties_the_preview()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                // A picture is loaded so that the clear has something to remove.
                Ui.Set(f, "pic_path", Ui.Picture("clean.bmp", Color.Red));
                Ui.Raise(Ui.Get<TextBox>(f, "pic_path"), "KeyDown", new KeyEventArgs(Keys.Enter));
                Ui.Click(f, "btn_clean");
                Assert.Equal("AA 52 CC 33 C3 3C", Ui.Frame(f));
                Assert.Null(Ui.Get<PictureBox>(f, "pic_demo").Image);
                // After AA 52 the image is dropped and pic_demo takes the size of panel1 again.
                Assert.Equal(Ui.Get<Panel>(f, "panel1").Size, Ui.Get<PictureBox>(f, "pic_demo").Size);
            }
        }

        [Fact]
        public void Text_in_normal_mode_reaches_the_terminal()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                // An emptied coordinate box sends nothing.
                Ui.Set(f, "text_mode1_x", "");
                Ui.Click(f, "btn_text_send");
                Assert.Empty(Ui.Frames(f));
                // Worked frame: after AA 53, x 300 is 01 2C and y 20 is 00 14, high byte first,
                // then Hi as the ASCII bytes 48 69. With the trailer that is 12 bytes, the length
                // the terminal logs.
                Ui.Set(f, "text_mode1_x", "300");
                Ui.Set(f, "text_mode1_y", "20");
                Ui.Set(f, "txt_sendout", "Hi");
                Ui.Click(f, "btn_text_send");
                Assert.Equal("AA 53 01 2C 00 14 48 69 CC 33 C3 3C", Ui.Frame(f));
                Assert.True(Ui.Logged("12 bytes: AA 53 01 2C 00 14 48 69 CC 33 C3 3C") > 0);
            }
        }

        [Fact]
        public void Text_in_extended_mode_carries_code_colours_and_lattice()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Set(f, "text_mode1_x", "16");
                Ui.Set(f, "text_mode1_y", "32");
                // Clicking the mode 2 radio copies the mode 1 coordinates across, as the 16 in
                // text_mode2_x shows.
                Ui.Raise(Ui.Get<RadioButton>(f, "radio_text_mode2"), "Click", EventArgs.Empty);
                Assert.Equal("16", Ui.Get<TextBox>(f, "text_mode2_x").Text);
                Ui.Set(f, "text_mode2_num", "1");
                Ui.Get<ComboBox>(f, "text_mode2_code").SelectedIndex = 1;
                Ui.Get<ComboBox>(f, "text_mode2_lattice").SelectedIndex = 2;
                Assert.Equal("12*24 & 24*24", Ui.Get<ComboBox>(f, "text_mode2_lattice").Text);
                Ui.Set(f, "txt_sendout", "你");
                Ui.Click(f, "btn_text_send");
                // After AA 98 come x 16 as 00 10 and y 32 as 00 20, then 01 C1 02 for the choices
                // made above. Next are the colours FF FF and 00 1F, the same untouched label
                // colours as in the colour test, and finally 你 as the two bytes C4 E3.
                Assert.Equal("AA 98 00 10 00 20 01 C1 02 FF FF 00 1F C4 E3 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void A_point_on_the_preview_fills_the_boxes_of_the_chosen_text_mode()
        {
            using (frmMain f = Ui.Open())
            {
                // For the 480 by 272 model, x scales by 480/700 and y by 272/300, truncated: 350,
                // 150 gives 240, 136. The result shows in the status bar and in the mode 1 boxes.
                Ui.Point(f, 350, 150);
                Assert.Equal("240 136", Ui.Get<ToolStripStatusLabel>(f, "toolStrip_tx").Text + " " + Ui.Get<ToolStripStatusLabel>(f, "toolStrip_ty").Text);
                Assert.Equal("240 136", Ui.Get<TextBox>(f, "text_mode1_x").Text + " " + Ui.Get<TextBox>(f, "text_mode1_y").Text);
                Ui.Get<RadioButton>(f, "radio_text_mode2").Checked = true;
                // In mode 2 a point fills only the mode 2 boxes: 70, 30 gives 48 and 27.2
                // truncated to 27, while text_mode1_x keeps 240.
                Ui.Point(f, 70, 30);
                Assert.Equal("48 27", Ui.Get<TextBox>(f, "text_mode2_x").Text + " " + Ui.Get<TextBox>(f, "text_mode2_y").Text);
                Assert.Equal("240", Ui.Get<TextBox>(f, "text_mode1_x").Text);
            }
        }

        [Fact]
        public void Colours_chosen_on_the_labels_go_out_as_RGB565()
        {
            using (frmMain f = Ui.Open())
            {
                // With the labels untouched, the frame carries FF FF for the foreground and 00 1F
                // for the background.
                Ui.Click(f, "btn_system_color");
                Assert.Equal("AA 40 FF FF 00 1F CC 33 C3 3C", Ui.Frame(f));
                Ui.Get<Label>(f, "shape_fcolor").BackColor = Color.FromArgb(255, 0, 0);
                // RGB565 keeps the top 5, 6 and 5 bits of red, green and blue. Red 255,0,0 becomes
                // 31 shifted left 11, that is F8 00. 0F,FF,87 gives red 1, green 63 and blue 16,
                // that is 0x0800 + 0x07E0 + 0x0010 = 0F F0.
                Ui.Get<Label>(f, "shape_bcolor").BackColor = Color.FromArgb(0x0F, 0xFF, 0x87);
                Ui.Click(f, "btn_system_color");
                Assert.Equal("AA 40 F8 00 0F F0 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void A_point_is_sent_in_terminal_pixels()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 1;
                Assert.Equal(700, Ui.Get<PictureBox>(f, "pic_demo").Width);
                // On tab 1 the preview is 700 wide. Its far corner 699, 299 maps to 479, 271, the
                // last pixel of the screen, and goes out at once as AA 51 with x 01 DF and y 01
                // 0F.
                Ui.Point(f, 699, 299);
                Assert.Equal("479 271", Ui.Get<TextBox>(f, "shape_point_x").Text + " " + Ui.Get<TextBox>(f, "shape_point_y").Text);
                Assert.Equal("AA 51 01 DF 01 0F CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Sine_curve_goes_out_in_frames_of_sixty_points()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Click(f, "shape_point_sin");
                string[] frames = Ui.Frames(f);
                // Each frame is AA 51, then 60 points of four bytes, then the trailer: 2 + 240 + 4
                // = 246 tokens. Eight frames make 480 points, one for each column of the default
                // screen.
                Assert.Equal(8, frames.Length);
                Assert.All(frames, frame => Assert.Equal(246, frame.Split(' ').Length));
                // The curve starts at x 0, y 136 (half of 272), and x steps by one from there.
                // Afterwards the single-point mode is left selected.
                Assert.StartsWith("AA 51 00 00 00 88 00 01 00 89", frames[0]);
                Assert.True(Ui.Get<RadioButton>(f, "radio_shape_point1").Checked);
            }
        }

        [Fact]
        public void Polyline_sends_a_segment_a_click_until_another_button_ends_it()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 1;
                Ui.Get<RadioButton>(f, "radio_shape_line").Checked = true;
                // The first left click only sets a start point. Each later left click sends a
                // segment from the previous point: 0,0 to 240,136, then to 120,68 (175*480/700 and
                // 75*272/300). The right click ends the line without sending, so the click at
                // 700,300 starts a new line and adds no frame.
                Ui.Point(f, 0, 0);
                Ui.Point(f, 350, 150);
                Ui.Point(f, 175, 75);
                Ui.Point(f, 175, 75, MouseButtons.Right);
                Ui.Point(f, 700, 300);
                Assert.Equal(new[] { "AA 56 00 00 00 00 00 F0 00 88 CC 33 C3 3C", "AA 56 00 F0 00 88 00 78 00 44 CC 33 C3 3C" }, Ui.Frames(f));
            }
        }

        /// <summary>
        /// Opens a form on tab 1 in area mode with the given shape chosen; the caller disposes it.
        /// </summary>
        static frmMain Area(string shape)
        {
            frmMain f = Ui.Open();
            Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 1;
            Ui.Get<RadioButton>(f, "radio_shape_area").Checked = true;
            Ui.Get<RadioButton>(f, shape).Checked = true;
            return f;
        }

        [Fact]
        public void Circle_from_its_centre_and_a_point_on_it()
        {
            using (frmMain f = Area("shape_circle"))
            {
                Ui.Get<ComboBox>(f, "shape_circle_display").SelectedIndex = 3;
                // The centre 350,150 and the point 380,190 are 50 preview pixels apart (30, 40,
                // 50). The frame carries display choice 03, then the corner at centre minus
                // radius, 300,100, scaled to 205,90 (00 CD 00 5A). Last comes the diameter 100,
                // scaled by 480/700 to 68, sent as the single byte 44.
                Ui.Point(f, 350, 150);
                Ui.Point(f, 380, 190);
                // The diameter, 100 preview pixels, goes out in terminal pixels too.
                Assert.Equal("AA 57 03 00 CD 00 5A 44 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Rectangle_from_two_corners()
        {
            using (frmMain f = Area("shape_rectangle"))
            {
                Ui.Get<ComboBox>(f, "shape_rectangle_display").SelectedIndex = 1;
                // The corners 70,30 and 140,60 scale to 48,27 and 96,54. With display choice 1 the
                // command byte is 59, where the default choice in RuleTests gives 69.
                Ui.Point(f, 70, 30);
                Ui.Point(f, 140, 60);
                Assert.Equal("AA 59 00 30 00 1B 00 60 00 36 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Moving_an_area_carries_kind_and_columns()
        {
            using (frmMain f = Area("shape_move"))
            {
                // Kind choice 1 gives the command AA 61, and column choice 2 goes out as 03 just
                // before the trailer.
                Ui.Get<ComboBox>(f, "shape_move_kind").SelectedIndex = 1;
                Ui.Get<ComboBox>(f, "shape_move_n").SelectedIndex = 2;
                Ui.Point(f, 70, 30);
                Ui.Point(f, 140, 60);
                // Top-right, then bottom-left: the same area.
                Ui.Point(f, 140, 30);
                Ui.Point(f, 70, 60);
                // Both drags reduce to the corners 48,27 and 96,54, so the two frames are
                // identical.
                Assert.Equal(new[] { "AA 61 00 30 00 1B 00 60 00 36 03 CC 33 C3 3C", "AA 61 00 30 00 1B 00 60 00 36 03 CC 33 C3 3C" }, Ui.Frames(f));
            }
        }

        [Fact]
        public void A_picture_is_previewed_at_the_terminal_size()
        {
            using (frmMain f = Ui.Open())
            {
                // The red picture is scaled to the default 480 by 272 screen, and the picture box
                // takes that size too.
                Ui.Set(f, "pic_path", Ui.Picture("preview.bmp", Color.Red));
                Ui.Raise(Ui.Get<TextBox>(f, "pic_path"), "KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(new Size(480, 272), Ui.Get<PictureBox>(f, "pic_demo").Image.Size);
                Assert.Equal(new Size(480, 272), Ui.Get<PictureBox>(f, "pic_demo").Size);
            }
        }

        [Fact]
        public void A_picture_goes_out_in_packets_of_120_pixels()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                // No picture loaded yet: nothing to send.
                Assert.Null(Ui.Answer(() => Ui.Click(f, "pic_send"), 1, 1));
                Ui.Set(f, "pic_path", Ui.Picture("send.bmp", Color.Red));
                Ui.Raise(Ui.Get<TextBox>(f, "pic_path"), "KeyDown", new KeyEventArgs(Keys.Enter));
                // Each packet is AA 72, a three-byte pixel offset, 120 pixels of two bytes each,
                // and the trailer: 2 + 3 + 240 + 4 = 249 bytes. The counts are taken before the
                // send so that only its lines are compared.
                int packets = Ui.Logged("249 bytes: AA 72", 0);
                int first = Ui.Logged("249 bytes: AA 72 00 00 00 F8 00 F8 00", 0);
                Assert.StartsWith("发送完毕", Ui.Answer(() => Ui.Click(f, "pic_send")));
                // 480*272 = 130560 pixels make 1088 packets. Only the first has offset 00 00 00,
                // and red is F8 00 in RGB565. The last offset is 1087*120 = 130440, which is 01 FD
                // 88.
                Assert.Equal(packets + 1088, Ui.Logged("249 bytes: AA 72", packets + 1088));
                Assert.Equal(first + 1, Ui.Logged("249 bytes: AA 72 00 00 00 F8 00 F8 00", first + 1));
                Assert.Equal(1, Ui.Logged("249 bytes: AA 72 01 FD 88 F8 00"));
                // After the send, the button works again and the progress bar is back at 0.
                Assert.True(Ui.Get<Button>(f, "pic_send").Enabled);
                Assert.Equal(0, Ui.Get<ToolStripProgressBar>(f, "toolStrip_ProgressBar").Value);
            }
        }

        [Fact]
        public void Saving_to_a_slot()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                // The slot number goes out as one byte, so 5 gives AA E2 05.
                Ui.Set(f, "pic_num", "5");
                Ui.Click(f, "pic_save");
                Assert.Equal("AA E2 05 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void The_picture_list_sends_each_picture_then_saves_it_to_its_slot()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 2;
                // On DMT32240S_01N the picture becomes 320 by 240, so sending it takes 76800/120 =
                // 640 packets.
                Ui.Set(f, "terminal_type", "DMT32240S_01N");
                Ui.Set(f, "pic_num", "3");
                Ui.Set(f, "pic_path", Ui.Picture("list.bmp", Color.Blue));
                Ui.Click(f, "pic_addlist");
                // Adding the picture takes slot 3 from pic_num and advances pic_num to 4.
                Assert.Equal("4", Ui.Get<TextBox>(f, "pic_num").Text);
                ListView list = Ui.Get<ListView>(f, "listView1");
                Assert.Equal("3", list.Items[0].Text);
                list.Items[0].Selected = true;
                Assert.Equal(new Size(320, 240), Ui.Get<PictureBox>(f, "pic_demo").Image.Size);
                int packets = Ui.Logged("249 bytes: AA 72", 0);
                Assert.StartsWith("发送完毕", Ui.Answer(() => Ui.Click(f, "pic_list_send")));
                // The list send ends by saving to the entry's slot, so AA E2 03 follows the 640
                // packets.
                Assert.Equal("AA E2 03 CC 33 C3 3C", Ui.Frame(f));
                Assert.Equal(packets + 640, Ui.Logged("249 bytes: AA 72", packets + 640));
            }
        }

        [Fact]
        public void A_stored_picture_is_shown_by_its_number()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Set(f, "pic_num_choose", "7");
                // Enter sends AA 70 with the number as one byte, so 7 gives 07.
                Ui.Raise(Ui.Get<TextBox>(f, "pic_num_choose"), "KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("AA 70 07 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Backlight_off_and_on()
        {
            using (frmMain f = Ui.Open())
            {
                // Off sends AA 5E and on sends AA 5F, in that order.
                Ui.Raise(Ui.Get<RadioButton>(f, "backlight_off"), "Click", EventArgs.Empty);
                Ui.Raise(Ui.Get<RadioButton>(f, "backlight_on"), "Click", EventArgs.Empty);
                Assert.Equal(new[] { "AA 5E CC 33 C3 3C", "AA 5F CC 33 C3 3C" }, Ui.Frames(f));
            }
        }

        [Fact]
        public void Touch_adjustment()
        {
            using (frmMain f = Ui.Open())
            {
                // The adjustment command is fixed: AA E4 followed by 55 AA 5A A5.
                Ui.Click(f, "btn_adjust");
                Assert.Equal("AA E4 55 AA 5A A5 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Line_and_column_spacing()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Set(f, "distance_x", "10");
                Ui.Set(f, "distance_y", "127");
                // Column spacing 10 and line spacing 127, the top of 0~127, go out as one byte
                // each: 0A and 7F.
                Ui.Click(f, "distance_setup");
                Assert.Equal("AA 41 0A 7F CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Cursor()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Set(f, "cursor_x", "320");
                Ui.Set(f, "cursor_y", "100");
                Ui.Set(f, "cursor_width", "8");
                // x 320 is 01 40 and y 100 is 00 64, then width 8 and the default height 16 follow
                // as 08 and 10. The 01 after the command comes from none of the boxes set here.
                Ui.Click(f, "cursor_setup");
                Assert.Equal("AA 44 01 01 40 00 64 08 10 CC 33 C3 3C", Ui.Frame(f));
            }
        }

        [Fact]
        public void Pinyin_letters_go_out_and_the_candidates_come_back()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Click(f, "keyboard_n");
                Ui.Click(f, "keyboard_a");
                Ui.Click(f, "keyboard_back");
                Ui.Click(f, "keyboard_i");
                Assert.Equal("NI", Ui.Get<Label>(f, "pinyin_send").Text);
                Ui.Click(f, "keyboard_enter");
                Assert.Equal("AA B0 01 4E 49 CC 33 C3 3C", Ui.Frame(f));
                Ui.Receive(f);
                // The terminal answers NI with five candidates, and the form lists them after NI:,
                // each followed by a space, with a newline at the end.
                Assert.Equal("NI:你 尼 泥 拟 逆 \n", Ui.Get<RichTextBox>(f, "rtb_pn_in").Text);
                // A later answer is a frame of its own: the handshake's adds no candidates.
                Ui.Click(f, "btn_handshake");
                Ui.Receive(f);
                Assert.Equal("NI:你 尼 泥 拟 逆 \n", Ui.Get<RichTextBox>(f, "rtb_pn_in").Text);
                Ui.Click(f, "pinyin_clean");
                Assert.Equal("", Ui.Get<RichTextBox>(f, "rtb_pn_in").Text);
            }
        }

        [Fact]
        public void A_font_library_file_reaches_the_terminal_whole()
        {
            // The file holds 5000 bytes counting 0 to 255 over and over. The terminal counts
            // whatever follows the header and logs the total once a second passes with no data.
            File.WriteAllBytes("font.bin", Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Get<NumericUpDown>(f, "numericUpDown1").Value = 3;
                // A path with no file: nothing is sent or listed.
                Ui.Set(f, "textlibary_path", Path.GetFullPath("missing.bin"));
                Assert.Null(Ui.Answer(() => Ui.Click(f, "textlibary_send"), 1, 1));
                Ui.Click(f, "textlibary_addlist");
                Ui.Set(f, "textlibary_path", Path.GetFullPath("font.bin"));
                int before = Ui.Logged("font library 3: 5000 bytes", 0);
                // Two messages are expected: the notice asking for patience, then 字库3发送完毕 naming
                // library 3.
                Assert.Equal("字库下载时间可能较长，请耐心等待。|字库3发送完毕", Ui.Answer(() => Ui.Click(f, "textlibary_send"), 2));
                // The header carries the library number in its seventh byte, here 03.
                Assert.Equal("AA F2 F2 F2 5A A5 03 CC 33 C3 3C", Ui.Frame(f));
                // One more count line from the terminal shows that all 5000 bytes arrived.
                Assert.Equal(before + 1, Ui.Logged("font library 3: 5000 bytes", before + 1));
                Assert.True(Ui.Get<Button>(f, "textlibary_send").Enabled);
                Assert.Equal(0, Ui.Get<ToolStripProgressBar>(f, "toolStrip_ProgressBar").Value);
                // The list: the number advances past the file, and the entry goes to library 3 again.
                Ui.Click(f, "textlibary_addlist");
                // 5000 bytes fit in one 1 MiB block, so the number goes from 3 to 4.
                Assert.Equal(4, Ui.Get<NumericUpDown>(f, "numericUpDown1").Value);
                Assert.Equal("字库下载时间可能较长，请耐心等待。|字库3发送完毕", Ui.Answer(() => Ui.Click(f, "textlibary_multisend"), 2));
                Assert.Equal(before + 2, Ui.Logged("font library 3: 5000 bytes", before + 2));
                Ui.Receive(f);
                // The terminal's closing answer, sent after a quiet second, shows in
                // textlibary_note.
                Assert.StartsWith("** font library 3: 5000 bytes", Ui.Get<Label>(f, "textlibary_note").Text);
            }
        }

        [Fact]
        public void The_font_library_answers_show_after_a_handshake()
        {
            File.WriteAllBytes("font.bin", new byte[5000]);
            using (frmMain f = Ui.Open())
            {
                // Here a handshake answer is read first, and the later font-library answer must
                // still reach textlibary_note.
                Ui.OpenPort(f);
                Ui.Click(f, "btn_handshake");
                Ui.Receive(f);
                Ui.Get<NumericUpDown>(f, "numericUpDown1").Value = 3;
                Ui.Set(f, "textlibary_path", Path.GetFullPath("font.bin"));
                int before = Ui.Logged("font library 3: 5000 bytes", 0);
                Ui.Answer(() => Ui.Click(f, "textlibary_send"), 2);
                Ui.Logged("font library 3: 5000 bytes", before + 1);
                Ui.Receive(f);
                Assert.StartsWith("** font library 3: 5000 bytes", Ui.Get<Label>(f, "textlibary_note").Text);
            }
        }

        [Fact]
        public void The_monitor_shows_what_goes_out_and_comes_in_until_cleared()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Click(f, "btn_handshake");
                Ui.Receive(f);
                // The out monitor shows a date and time line, then each byte as two hex digits and
                // a space, then a newline. The in monitor shows the terminal's handshake answer,
                // whose text begins 54 45 52 4D.
                Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\nAA 00 CC 33 C3 3C \n$", Ui.Get<RichTextBox>(f, "rtb_code_out").Text);
                Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\nAA 00 54 45 52 4D .* CC 33 C3 3C \n$", Ui.Get<RichTextBox>(f, "rtb_code_in").Text);
                Ui.Click(f, "clean_out");
                Ui.Click(f, "clean_in");
                Assert.Equal("", Ui.Get<RichTextBox>(f, "rtb_code_out").Text + Ui.Get<RichTextBox>(f, "rtb_code_in").Text);
            }
        }

        [Fact]
        public void About_box()
        {
            using (frmMain f = Ui.Open())
            {
                // The about message must contain the version line.
                Assert.Contains("版本：1.3", Ui.Answer(() => Ui.Click(f, "btn_about")));
            }
        }
    }
}
