/*
 * Turns the form's controls into byte frames for a serial display terminal, sends them, and logs
 * each frame as hex. Every frame built here starts with 0xAA and a command byte, carries
 * coordinates as big-endian 16-bit values, and ends with the same four-byte trailer. sendarray
 * writes a frame to serial_main when the port is open, and sendcode then logs it whether or not it
 * was written. Mouse positions over pic_demo are scaled to terminal pixels with t_width and
 * t_height, which the chosen model sets. Lines, circles, rectangles and moves take two clicks,
 * held in the shared fields dx1/dy1/dx2/dy2, with one flag per shape that tells whether the first
 * click is already stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;       //提供串口支持
using System.IO;             //提供文件支持
using System.Threading;      //提供线程支持

using System.Collections;

namespace TalneRio
{
    public partial class frmMain : Form
    {
        private ArrayList pn = new ArrayList();

        /// <summary>
        /// Sets the default selections and the serial framing (8 data bits, no parity, one stop
        /// bit). The port name and baud rate are read only when the port is opened in
        /// port_switch_open_CheckedChanged.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            //关闭线程安全，允许线程间操作控件
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            port_test();
            // Selecting the first model changes the combo text, and terminal_type_TextChanged maps
            // that text to t_width, t_height and pic_amount, so the scaling fields hold values
            // before any mouse event.
            terminal_type.SelectedIndex = 0;               //根据选中屏幕的型号判断
            // With no port found the list stays empty and nothing is selected.
            if (port_switch_name.Items.Count > 0)
                port_switch_name.SelectedIndex = 0;            //根据已选中的串口名称来判断
            port_switch_baudrate.SelectedIndex = 7;        //根据已选中的波特率来判断

            serial_main.StopBits = StopBits.One;           //根据已设定好的数据位来判断
            serial_main.DataBits = 8;
            serial_main.Parity = Parity.None;

            text_mode1_code.SelectedIndex = 0;             //根据已选中的字库类型来判断
            text_mode2_color.SelectedIndex = 0;      //文本模式2参数设置
            text_mode2_code.SelectedIndex = 0;

            // A false flag means the next click on pic_demo is taken as a shape's first point;
            // move_sign keeps its default false.
            line_sign = false;      //判断画线
            circle_sign = false;    //判断画圆
            rectangle_sign = false; //判断画矩形

            shape_circle_display.SelectedIndex = 0;    //根据已选中的填充方式来判断
            shape_rectangle_display.SelectedIndex = 0;  
            shape_move_kind.SelectedIndex = 0;    //根据已选中的移动方式来判断
            shape_move_n.SelectedIndex = 0;       //根据已选中的列数来判断

            listindex = 0;                        //判断已操作过的图片个数(从0开始)

            // SerialPort raises DataReceived on a secondary thread, and the cross-thread check
            // turned off above is what lets that handler touch controls directly.
            serial_main.DataReceived += new SerialDataReceivedEventHandler(serial_main_DataReceived);

        }

#region 数据发送

        /// <summary>
        /// Appends a timestamp line, then the frame as space-separated hex on one line, to
        /// rtb_code_out. Every sender calls it right after sendarray, so the log also shows frames
        /// that were not written because the port was closed.
        /// </summary>
        public void sendcode(byte[] array)
        {
            //发送时间
            rtb_code_out.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\n");
            //指令显示
            for (int i = 0; i < array.Length; i++)
            {
                // X2 gives two upper-case hex digits, so a byte of 10 is shown as "0A".
                rtb_code_out.AppendText(array[i].ToString("X2") + " ");
                // The line break follows only the last byte, so an empty array logs just the
                // timestamp line.
                if (i == (array.Length - 1))
                {
                    rtb_code_out.AppendText("\n");
                }
            }

            //光标设置
            rtb_code_out.Select(rtb_code_out.Text.Length, 0);
            // Moving the caret to the end before scrolling keeps the newest frame in view.
            rtb_code_out.ScrollToCaret();
        }

        /// <summary>
        /// Returns false without writing when the port is closed; the senders here ignore the
        /// result.
        /// </summary>
        public bool sendarray(byte[] array)
        {
            if (serial_main.IsOpen)
            {
                // GetLength(0) equals Length for this one-dimensional array, so the whole frame is
                // written in one call.
                serial_main.Write(array, 0, array.GetLength(0));
                return true;
            }
            else
            {
                return false;
            }
        }

#endregion

#region 串口设置

        //显示终端型号
        private void terminal_type_TextChanged(object sender, EventArgs e)
        {
            // Each listed model sets the terminal size in pixels and pic_amount; models of the
            // same size share values, e.g. any 640x480 model gives pic_amount 153.
            switch (terminal_type.Text)
            {
                case "DMT48270S_01N":
                    t_width = 480;
                    t_height = 272;
                    pic_amount = 255;
                    break;
                case "DMT32240S_01N":
                    t_width = 320;
                    t_height = 240;
                    pic_amount = 255;
                    break;
                case "DMT32240S_02N":
                    t_width = 320;
                    t_height = 240;
                    pic_amount = 255;
                    break;
                case "DMT64480S_03W":
                    t_width = 640;
                    t_height = 480;
                    pic_amount = 153;
                    break;
                case "DMT64480S_04W":
                    t_width = 640;
                    t_height = 480;
                    pic_amount = 153;
                    break;
                case "DMT80480S_01W":
                    t_width = 800;
                    t_height = 480;
                    pic_amount = 128;
                    break;
                case "DMT64480S_02W":
                    t_width = 640;
                    t_height = 480;
                    pic_amount = 153;
                    break;
                case "DMT64480S_01W":
                    t_width = 640;
                    t_height = 480;
                    pic_amount = 153;
                    break;
                // Unknown text, such as text typed into the box, is rejected here before any field
                // changes.
                default:
                    MessageBox.Show("没有该型号终端", "出错了>_<");
                    // Resetting the index changes the text again and re-enters this handler, which
                    // then applies the first model.
                    terminal_type.SelectedIndex = 0;
                    this.pic_demo.Focus();
                    return;
            }

            toolStrip_type.Text = terminal_type.Text;
            // A loaded picture is resized to the new terminal size, and pic_demo is sized to
            // match, so the mouse scaling factor becomes 1 (e.g. 480/480).
            if (pic_demo.Image != null)
            {
                bitmap = KiResizeImage((Bitmap)pic_demo.Image, t_width, t_height);
                pic_demo.Width = t_width;
                pic_demo.Height = t_height;
                pic_demo.Image = bitmap;
            }

        }

        //串口开启
        private void port_switch_open_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the open switch becomes checked. If the port is already open, it is
            // closed and the method returns without changing the light or the controls.
            if (port_switch_open.Checked)
            {
                if (serial_main.IsOpen)
                {
                    serial_main.Close();
                    return;
                }
                // A port that cannot be opened, or a baud rate text that is no number, is shown in
                // a message and the switch goes back to close; the light and controls stay.
                try
                {
                    serial_main.PortName = port_switch_name.Text;
                    // int.Parse throws on a baud rate text that is not a number, and the catch
                    // below handles it.
                    serial_main.BaudRate = int.Parse(port_switch_baudrate.Text);
                    serial_main.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("串口打开失败\n" + ex.Message, "出错");
                    // The close handler does nothing while the port is closed, so checking the
                    // close switch here only moves the switch back.
                    port_switch_close.Checked = true;
                    return;
                }
                // Reached only after Open succeeds: the light turns green, the port fields lock,
                // and the send and picture controls unlock.
                port_light.BackColor = Color.Green;
                toolStrip_port_switch.Text = "打开";

                //监控：激活主要发送按键
                //端口：激活清屏按键
                //参数：串口参数失能
                port_switch_name.Enabled = false;
                port_switch_baudrate.Enabled = false;
                pic_send.Enabled = true;
                pic_save.Enabled = true;
                btn_port_test.Enabled = false;
                btn_clean.Enabled = true;
                pic_list_send.Enabled = true;
                pic_change.Enabled = true;
            }
        }

        //串口关闭
        private void port_switch_close_CheckedChanged(object sender, EventArgs e)
        {
            // Requires both the checked switch and an open port, so checking it while closed sends
            // nothing and shows no message.
            if (port_switch_close.Checked && serial_main.IsOpen)
            {
                serial_main.Close();
                port_light.BackColor = Color.Red;
                toolStrip_port_switch.Text = "关闭";

                //监控：失能主要发送按键
                //端口：失能清屏按键、失能保存按键开
                //参数：串口参数激活
                port_switch_name.Enabled = true;
                port_switch_baudrate.Enabled = true;
                pic_send.Enabled = false;
                pic_save.Enabled = false;
                btn_port_test.Enabled = true;
                btn_clean.Enabled = false;
                pic_list_send.Enabled = false;
                pic_change.Enabled = false;

                // The controls are set back to the closed state before the message box blocks.
                MessageBox.Show("串口关闭");
            }
        }

        //鼠标坐标换算
        private void pic_demo_MouseMove(object sender, MouseEventArgs e)
        {
            // The raw picture-box coordinates are kept as well, because the second click of a
            // circle or rectangle takes its point from dx1/dy1 as last set here.
            dx1 = e.X;
            dy1 = e.Y;
            // Integer scaling to terminal pixels: with pic_demo 400 wide and t_width 480, e.X =
            // 200 gives 200*480/400 = 240.
            tx1 = e.X * t_width / pic_demo.Width;
            ty1 = e.Y * t_height / pic_demo.Height;
            toolStrip_tx.Text = tx1.ToString();
            toolStrip_ty.Text = ty1.ToString();

        }

        //参数设置
        private void pic_demo_MouseClick(object sender, MouseEventArgs e)
        {
            // Tab 0 fills the coordinate boxes of the active text mode; tab 1 drives the shape
            // commands.
            if (tab_operate.SelectedIndex == 0)
            {
                if (radio_text_mode1.Checked == true)
                {
                    text_mode1_x.Text = tx1.ToString();
                    text_mode1_y.Text = ty1.ToString();
                }
                else
                {
                    text_mode2_x.Text = tx1.ToString();
                    text_mode2_y.Text = ty1.ToString();
                }
            }
            else if (tab_operate.SelectedIndex == 1)
            {
                if (radio_shape_point.Checked == true)
                {
                    // A point is sent only while radio_shape_point1 is checked, and the sine
                    // button unchecks it during its run. The point goes out in terminal pixels
                    // taken from the last mouse move.
                    if (radio_shape_point1.Checked == true)
                    {
                        shape_point_x.Text = tx1.ToString();
                        shape_point_y.Text = ty1.ToString();
                        print_point_single(tx1, ty1);
                    }
                }
                else if (radio_shape_line.Checked == true)
                {
                    // A left click adds a point to the line chain; any other button ends the
                    // chain, so the next left click starts a new one.
                    if (e.Button == MouseButtons.Left)
                    {
                        print_line(e.X, e.Y);
                    }
                    else
                    {
                        line_sign = false;
                    }
                }
                else if (radio_shape_area.Checked == true)
                {
                    // Each checked option gets the same click, and they share dx1/dy1/dx2/dy2. The
                    // raw coordinates passed in are scaled inside each method.
                    if (shape_circle.Checked == true)
                    {
                        print_circle(e.X, e.Y);
                    }
                    if (shape_rectangle.Checked == true)
                    {
                        print_rectangle(e.X, e.Y);
                    }
                    if (shape_move.Checked == true)
                    {
                        move_rectangle(e.X, e.Y);
                    }
                }
            }
        }


        #endregion

#region 文本显示

        //文本数据发送
        private void btn_text_send_Click(object sender, EventArgs e)
        {
            // Encoding.Default uses the system's default code page, so the bytes of non-ASCII text
            // depend on the machine running the form.
            byte[] array = System.Text.Encoding.Default.GetBytes(txt_sendout.Text);


            if (radio_text_mode1.Checked)
            {
                //普通模式
                byte[] data = new byte[array.Length + 10];
                // Frame layout: AA, command, x high, x low, y high, y low, text, trailer. "AB" at
                // (100,20) gives 12 bytes: AA cmd 00 64 00 14 41 42 CC 33 C3 3C.
                data[0] = 0xAA;
                // The command byte comes from the selected font text; any other text shows a
                // message and sends nothing.
                switch (text_mode1_code.Text)
                {
                    case "8X8点阵ASCII字符串":
                        data[1] = 0x53;
                        break;
                    case "16X16点阵汉字串":
                        data[1] = 0x54;
                        break;
                    case "32X32点阵汉字串（GB2312）":
                        data[1] = 0x55;
                        break;
                    case "12X12点阵汉字串（GBK）":
                        data[1] = 0x6E;
                        break;
                    case "24X24点阵汉字串（GB2312）":
                        data[1] = 0x6F;
                        break;
                    default:
                        MessageBox.Show("请选择字库类型！");
                        return;
                }

                //更换xy坐标定义
                // An empty coordinate box sends nothing.
                if (text_mode1_x.Text == "" || text_mode1_y.Text == "") return;
                // Text that is not a number throws from int.Parse here. Values above 65535 lose
                // their upper bits, since only two bytes are kept.
                int x = int.Parse(text_mode1_x.Text);
                data[2] = (byte)(x >> 8 & 0xFF);
                data[3] = (byte)(x & 0xFF);
                int y = int.Parse(text_mode1_y.Text);
                data[4] = (byte)(y >> 8 & 0xFF);
                data[5] = (byte)(y & 0xFF);
                //数据赋值
                for (int i = 0; i < array.Length; i++)
                {
                    data[i + 6] = array[i];
                }
                // The trailer sits right after the text, at array.Length + 6 to + 9, which fills
                // the length + 10 buffer exactly.
                data[array.Length + 6] = 0xCC;
                data[array.Length + 7] = 0x33;
                data[array.Length + 8] = 0xC3;
                data[array.Length + 9] = 0x3C;
                sendarray(data);
                sendcode(data);

            }
            else
            {
                //拓展模式
                byte[] data = new byte[array.Length + 17];
                // Frame layout: AA 98, x (2), y (2), a number byte, a code/colour flag byte, the
                // lattice index, foreground (2), background (2), text, trailer, which is 13 +
                // length + 4 bytes.
                data[0] = 0xAA;
                data[1] = 0x98;
                // Any empty box among x, y and the number box sends nothing.
                if (text_mode2_x.Text == "" || text_mode2_y.Text == "" || text_mode2_num.Text == "") return;
                int x = int.Parse(text_mode2_x.Text);
                data[2] = (byte)(x >> 8 & 0xFF);
                data[3] = (byte)(x & 0xFF);
                int y = int.Parse(text_mode2_y.Text);
                data[4] = (byte)(y >> 8 & 0xFF);
                data[5] = (byte)(y & 0xFF);
                // The cast keeps only the low byte, so 300 is sent as 44.
                data[6] = (byte)(int.Parse(text_mode2_num.Text));
                // The encoding code (0 to 5) fills the low bits of data[7]; text that matches no
                // case leaves 0.
                switch (text_mode2_code.Text)
                {
                    case "8bits编码":
                        data[7] = 0x00;
                        break;
                    case "GB2312内码":
                        data[7] = 0x01;
                        break;
                    case "GBK内码或HANGUL":
                        data[7] = 0x02;
                        break;
                    case "BIG5(繁体中文)":
                        data[7] = 0x03;
                        break;
                    case "SJIS(日文)":
                        data[7] = 0x04;
                        break;
                    case "UNICODE":
                        data[7] = 0x05;
                        break;
                    default:
                        break;
                }
                // The colour mode is added in the top two bits, e.g. GB2312 (0x01) with foreground
                // change only (0x80) gives 0x81.
                switch (text_mode2_color.Text)
                {
                    case "前景色改变背景色改变":
                        data[7] = (byte)(data[7] + 0xC0);
                        break;
                    case "前景色不变背景色不变":
                        data[7] = (byte)(data[7] + 0x00);
                        break;
                    case "前景色改变背景色不变":
                        data[7] = (byte)(data[7] + 0x80);
                        break;
                    case "前景色不变背景色改变":
                        data[7] = (byte)(data[7] + 0x40);
                        break;
                    default:
                        break;
                }
                // The index refers to whichever list text_mode2_code_SelectedIndexChanged loaded
                // last.
                data[8] = (byte)(text_mode2_lattice.SelectedIndex);
                // Packs the colour as 5-6-5 bits into two bytes: white (255,255,255) gives F8 + 7
                // = FF and (7E0 + 1F) & FF = FF; pure blue gives 00 1F.
                byte r0 = (byte)(text_mode2_fcolor.BackColor.R & 0xF8);
                byte g0 = (byte)(text_mode2_fcolor.BackColor.G & 0xFC);
                byte b0 = (byte)(text_mode2_fcolor.BackColor.B & 0xF8);
                data[9] = (byte)(r0 + (g0 >> 5));
                data[10] = (byte)((g0 << 3) + (b0 >> 3));
                byte r1 = (byte)(text_mode2_bcolor.BackColor.R & 0xF8);
                byte g1 = (byte)(text_mode2_bcolor.BackColor.G & 0xFC);
                byte b1 = (byte)(text_mode2_bcolor.BackColor.B & 0xF8);
                data[11] = (byte)(r1 + (g1 >> 5));
                data[12] = (byte)((g1 << 3) + (b1 >> 3));

                // The text starts right after the 13 header bytes, and the trailer follows at
                // length + 13.
                for (int i = 0; i < array.Length; i++)
                {
                    data[i + 13] = array[i];
                }
                data[array.Length + 13] = 0xCC;
                data[array.Length + 14] = 0x33;
                data[array.Length + 15] = 0xC3;
                data[array.Length + 16] = 0x3C;
                sendarray(data);
                sendcode(data);
            }

        }


        //文本模式顺序切换
        private void radio_text_mode1_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_text_mode1.Checked)
            {
                // Carries the coordinates across when the mode changes, so a clicked position
                // survives the switch.
                text_mode1_x.Text = text_mode2_x.Text;
                text_mode1_y.Text = text_mode2_y.Text;
            }
        }

        //文本模式顺序切换
        private void radio_text_mode2_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_text_mode2.Checked)
            {
                // Same copy in the other direction, for a switch to mode 2.
                text_mode2_x.Text = text_mode1_x.Text;
                text_mode2_y.Text = text_mode1_y.Text;
            }
        }

        //根据字库选择点阵选项
        private void text_mode2_code_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 or 5 loads 25 single sizes; any other index loads 8 paired sizes. Resetting
            // to the first entry keeps data[8] inside the list that is showing.
            if (text_mode2_code.SelectedIndex == 0 || text_mode2_code.SelectedIndex == 5)
            {
                string[] value = new string[] { "8*8", "6*12", "8*16", "12*24", "16*32", "20*40", "24*48", "28*58", "32*64", "12*12", "16*16", "24*24", "32*32", "40*40", "48*48", "56*56", "64*64", "40*80", "48*96", "56*112", "64*128", "80*80", "96*96", "112*112", "128*128" };
                text_mode2_lattice.Items.Clear();
                text_mode2_lattice.Items.AddRange(value);
                text_mode2_lattice.SelectedIndex = 0;
            }
            else
            {
                string[] value = new string[] { "6*12 & 12*12", "8*16 & 16*16", "12*24 & 24*24", "16*32 & 32*32", "20*40 & 40*40", "24*48 & 48*48", "28*56 & 56*56", "32*64 & 64*64" };
                text_mode2_lattice.Items.Clear();
                text_mode2_lattice.Items.AddRange(value);
                text_mode2_lattice.SelectedIndex = 0;
            }
        }

        //点击文本前景色设置
        private void text_mode2_fcolor_DoubleClick(object sender, EventArgs e)
        {
            // The ShowDialog result is not checked, so Cancel still assigns mycolor.Color, which
            // is the preset white.
            ColorDialog mycolor = new ColorDialog();
            mycolor.Color = Color.White;

            mycolor.ShowDialog();
            text_mode2_fcolor.BackColor = mycolor.Color;

        }

        //点击文本背景色设置
        private void text_mode2_bcolor_DoubleClick(object sender, EventArgs e)
        {
            // Likewise, Cancel leaves the preset blue as the background colour.
            ColorDialog mycolor = new ColorDialog();
            mycolor.Color = Color.Blue;

            mycolor.ShowDialog();
            text_mode2_bcolor.BackColor = mycolor.Color;

        }
#endregion

#region 端口设置
        //串口选择号
        private void port_switch_name_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the chosen port name in the status strip; the port itself is set only when
            // it is opened.
            toolStrip_port_name.Text = port_switch_name.Text;
        }
        //波特率参数
        private void port_switch_baudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStrip_port_baudrate.Text = port_switch_baudrate.Text;
        }
        //清屏
        private void btn_clean_Click(object sender, EventArgs e)
        {
            // Six-byte frame: AA, command 52, trailer.
            byte[] data = new byte[6];
            data[0] = 0xAA;
            data[1] = 0x52;
            data[2] = 0xCC;
            data[3] = 0x33;
            data[4] = 0xC3;
            data[5] = 0x3C;
            sendarray(data);
            sendcode(data);
            // With the preview cleared, pic_demo takes the panel's size, so the mouse scaling no
            // longer runs 1:1 until a picture is loaded or the model changes.
            pic_demo.Image = null;
            pic_demo.Width = panel1.Width;
            pic_demo.Height = panel1.Height;
        }
        #endregion

#region 图像设置

        //画正弦图
        private void shape_point_sin_Click(object sender, EventArgs e)
        {
            //单色多点显示
            shape_point_sin.Enabled = false;
            // The button is disabled and point clicks are stopped for the run; both are restored
            // at the end.
            radio_shape_point1.Checked = false;
            byte[] data;
            // Each point takes two bytes (high, low) per axis, so a 480-pixel width needs 960
            // bytes for each array.
            byte[] xdata = new byte[t_width*2];
            byte[] ydata = new byte[t_width*2];
            int i, j, size;
            int[,] points = new int[t_width, 2];
            for (i = 0; i < t_width; i++)
            {
                points[i, 0] = i;
                // y = sin(x degrees) * 100 + t_height / 2; for a 272-pixel height, x = 90 gives
                // 100 + 136 = 236.
                points[i, 1] =(int)(Math.Sin(points[i, 0]*3.1415926/180)*100+t_height/2);
                xdata[i * 2] = (byte)(points[i, 0] >> 8);
                xdata[i * 2 + 1] = (byte)points[i, 0];
                ydata[i * 2] = (byte)(points[i, 1] >> 8);
                ydata[i * 2 + 1] = (byte)points[i, 1];

            }
            // Points go out 60 per frame, rounded up: width 480 gives 8 frames, and width 800
            // gives (800+59)/60 = 14.
            for (i = 0; i < (t_width + 59) / 60; i++)
            {
                Console.WriteLine(i);
                // The last frame holds the remainder: for width 800, frame 13 has 800 - 780 = 20
                // points, so 20*4 + 6 = 86 bytes.
                if (t_width - i * 60 < 60)
                {
                    data = new byte[(t_width - i * 60) * 4 + 6];
                }
                else
                {
                    data = new byte[6 + 60 * 4];
                }
                size = data.Length;
                data[0] = 0xAA;
                data[1] = 0x51;
                // Each point takes 4 bytes (x high, x low, y high, y low) from offset 2; (j +
                // i*60) is its index across the whole curve.
                for (j = 0; j < (size - 6) / 4; j++)
                {
                    data[j * 4 + 2] = xdata[(j+i*60) * 2];
                    data[j * 4 + 3] = xdata[(j+i*60) * 2 + 1];
                    data[j * 4 + 4] = ydata[(j+i*60) * 2];
                    data[j * 4 + 5] = ydata[(j+i*60) * 2 + 1];
                }
                data[size-4] = 0xCC;                                          
                data[size-3] = 0x33;                                      
                data[size-2] = 0xC3;                                        
                data[size-1] = 0x3C;  

                sendarray(data);
                sendcode(data);
                // Waits 50 ms between frames on the form's thread, so the form does not respond
                // while the curve is sent.
                Thread.Sleep (50);
            }
            // Restores the state changed at the start, allowing point clicks again.
            shape_point_sin.Enabled = true;
            radio_shape_point1.Checked = true;
        }
        //画点
        public void print_point_single(int x, int y)
        {
            // Ten-byte frame: AA 51, x and y in two bytes each, trailer; x and y are already in
            // terminal pixels.
            byte[] data = new byte[10];
            data[0] = 0xAA;//帧头
            data[1] = 0x51;//命令集合表头
            data[2] = (byte)(x >> 8 & 0xFF);
            data[3] = (byte)(x & 0xFF);
            data[4] = (byte)(y >> 8 & 0xFF);
            data[5] = (byte)(y & 0xFF);
            data[6] = 0xCC;
            data[7] = 0x33;
            data[8] = 0xC3;
            data[9] = 0x3C;
            sendarray(data);
            sendcode(data);
        }
        //划线
        public void print_line(int ex1, int ey1)
        {
            // The first click sets both ends to the click point, so the chain starts there.
            if (line_sign == false)
            {
                dx1 = ex1;          //(dx1,dy1)为划线起始点
                dy1 = ey1;
                dx2 = ex1;          //(dx2,dy2)为划线终止点
                dy2 = ey1;
                line_sign = true;
            }
            else
            {
                Graphics point = pic_demo.CreateGraphics();

                // Each later click draws from the previous end to the new point, making a
                // connected chain of segments.
                dx1 = dx2;
                dy1 = dy2;
                dx2 = ex1;
                dy2 = ey1;
                point.DrawLine(new Pen(Color.Black), dx1, dy1, dx2, dy2);
                point.Dispose();
                byte[] data = new byte[14];
                data[0] = 0xAA;
                data[1] = 0x56;
                // Both ends are scaled from picture-box to terminal pixels at send time, using
                // pic_demo's current size.
                data[2] = (byte)(dx1 * t_width / pic_demo.Width >> 8 & 0xFF);
                data[3] = (byte)(dx1 * t_width / pic_demo.Width & 0xFF);
                data[4] = (byte)(dy1 * t_height / pic_demo.Height >> 8 & 0xFF);
                data[5] = (byte)(dy1 * t_height / pic_demo.Height & 0xFF);
                data[6] = (byte)(dx2 * t_width / pic_demo.Width >> 8 & 0xFF);
                data[7] = (byte)(dx2 * t_width / pic_demo.Width & 0xFF);
                data[8] = (byte)(dy2 * t_height / pic_demo.Height >> 8 & 0xFF);
                data[9] = (byte)(dy2 * t_height / pic_demo.Height & 0xFF);
                data[10] = 0xCC;
                data[11] = 0x33;
                data[12] = 0xC3;
                data[13] = 0x3C;
                sendarray(data);
                sendcode(data);
            }
        }
        //圆
        public void print_circle(int ex1, int ey1)
        {
            // The first click stores the centre in dx2/dy2.
            if (circle_sign == false)
            {
                dx2 = ex1;
                dy2 = ey1;
                circle_sign = true;
            }
            else
            {
                // The radius runs from the centre to dx1/dy1, the last mouse-move position, not to
                // ex1/ey1: centre (100,100) and pointer (103,104) give r = 5, corner (95,95) and d
                // = 10.
                int r = (int)(Math.Sqrt((dx2 - dx1) * (dx2 - dx1) + (dy2 - dy1) * (dy2 - dy1)));
                int dx = dx2 - r;
                int dy = dy2 - r;
                int d = 2 * r;
                byte[] data = new byte[12];
                data[0] = 0xAA;
                data[1] = 0x57;
                // data[2] is left for the display mode, and the bounding-box corner is scaled to
                // terminal pixels in bytes 3 to 6.
                data[3] = (byte)(dx * t_width / pic_demo.Width >> 8 & 0xFF);
                data[4] = (byte)(dx * t_width / pic_demo.Width & 0xFF);
                data[5] = (byte)(dy * t_height / pic_demo.Height >> 8 & 0xFF);
                data[6] = (byte)(dy * t_height / pic_demo.Height & 0xFF);
                // d goes out in terminal pixels, scaled like the corner's x; only its low byte
                // fits the frame.
                data[7] = (byte)(d * t_width / pic_demo.Width);
                Graphics point = pic_demo.CreateGraphics();
                // The mode text selects the preview (outline or fill, background or foreground
                // colour) and data[2] (0 to 3). Text that matches no case leaves data[2] at 0 and
                // draws no preview.
                switch (shape_circle_display.Text)
                {
                    case "反色圆弧":
                        point.DrawEllipse(new Pen(shape_bcolor.BackColor), dx, dy, d, d);
                        point.Dispose();
                        data[2] = 0x00;
                        break;
                    case "显示圆弧":
                        point.DrawEllipse(new Pen(shape_fcolor.BackColor), dx, dy, d, d);
                        point.Dispose();
                        data[2] = 0x01;
                        break;
                    case "反色圆域":
                        point.FillEllipse(new SolidBrush(shape_bcolor.BackColor), dx, dy, d, d);
                        point.Dispose();
                        data[2] = 0x02;
                        break;
                    case "显示圆域":
                        point.FillEllipse(new SolidBrush(shape_fcolor.BackColor), dx, dy, d, d);
                        point.Dispose();
                        data[2] = 0x03;
                        break;
                }

                // The 12-byte frame ends with the trailer at bytes 8 to 11.
                data[8] = 0xCC;
                data[9] = 0x33;
                data[10] = 0xC3;
                data[11] = 0x3C;
                sendarray(data);
                sendcode(data);
                // Clearing the flag makes the next click start a new circle.
                circle_sign = false;
            }
        }
        //矩形
        public void print_rectangle(int ex1, int ey1)
        {
            // The first click stores one corner in dx2/dy2; the second corner is dx1/dy1 from the
            // last mouse move.
            if (rectangle_sign == false)
            {
                dx2 = ex1;
                dy2 = ey1;
                rectangle_sign = true;
            }
            else
            {
                // Clicks on the other diagonal swap their y values, so that the two points are the
                // top-left and bottom-right corners, in either order.
                if ((dx1 > dx2) != (dy1 > dy2))
                {
                    int dy = dy1;
                    dy1 = dy2;
                    dy2 = dy;
                }
                // x1l holds bits 8 to 15 of the scaled value and x1h the low byte, and the same
                // holds for the other pairs. Each value is scaled after the corners are ordered.
                Graphics rect = pic_demo.CreateGraphics();
                byte x1l = (byte)(dx1 * t_width / pic_demo.Width >> 8 & 0xFF);
                byte x1h = (byte)(dx1 * t_width / pic_demo.Width & 0xFF);
                byte x2l = (byte)(dx2 * t_width / pic_demo.Width >> 8 & 0xFF);
                byte x2h = (byte)(dx2 * t_width / pic_demo.Width & 0xFF);
                byte y1l = (byte)(dy1 * t_height / pic_demo.Height >> 8 & 0xFF);
                byte y1h = (byte)(dy1 * t_height / pic_demo.Height & 0xFF);
                byte y2l = (byte)(dy2 * t_height / pic_demo.Height >> 8 & 0xFF);
                byte y2h = (byte)(dy2 * t_height / pic_demo.Height & 0xFF);
                byte[] data = new byte[14];
                data[0] = 0xAA;

                // Every case picks point 2 as the first corner when it lies left of or above point
                // 1, so the top-left corner is sent in bytes 2 to 5 and the bottom-right in bytes
                // 6 to 9.
                switch (shape_rectangle_display.Text)
                {
                    case "反色矩形框":
                        // The top-left corner of the two is drawn from and sent first.
                        if (dx1 > dx2 || dy1 > dy2)
                        {
                            rect.DrawRectangle(new Pen(shape_bcolor.BackColor), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x2l;
                            data[3] = x2h;
                            data[4] = y2l;
                            data[5] = y2h;
                            data[6] = x1l;
                            data[7] = x1h;
                            data[8] = y1l;
                            data[9] = y1h;
                        }
                        else
                        {
                            rect.DrawRectangle(new Pen(shape_bcolor.BackColor), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x1l;
                            data[3] = x1h;
                            data[4] = y1l;
                            data[5] = y1h;
                            data[6] = x2l;
                            data[7] = x2h;
                            data[8] = y2l;
                            data[9] = y2h;
                        }
                        data[1] = 0x69;
                        break;
                    case "显示矩形框":
                        if (dx1 > dx2 || dy1 > dy2)
                        {
                            rect.DrawRectangle(new Pen(shape_fcolor.BackColor), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x2l;
                            data[3] = x2h;
                            data[4] = y2l;
                            data[5] = y2h;
                            data[6] = x1l;
                            data[7] = x1h;
                            data[8] = y1l;
                            data[9] = y1h;
                        }
                        else
                        {
                            rect.DrawRectangle(new Pen(shape_fcolor.BackColor), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x1l;
                            data[3] = x1h;
                            data[4] = y1l;
                            data[5] = y1h;
                            data[6] = x2l;
                            data[7] = x2h;
                            data[8] = y2l;
                            data[9] = y2h;
                        }
                        // Decimal command values: 89 here, then 92, 91 and 90 in the following
                        // cases.
                        data[1] = 89;
                        break;
                    case "反色矩形域":
                        if (dx1 > dx2 || dy1 > dy2)
                        {
                            // This mode previews with a black outline, not a fill.
                            rect.DrawRectangle(new Pen(Color.Black), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x2l;
                            data[3] = x2h;
                            data[4] = y2l;
                            data[5] = y2h;
                            data[6] = x1l;
                            data[7] = x1h;
                            data[8] = y1l;
                            data[9] = y1h;
                        }
                        else
                        {
                            rect.DrawRectangle(new Pen(Color.Black), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x1l;
                            data[3] = x1h;
                            data[4] = y1l;
                            data[5] = y1h;
                            data[6] = x2l;
                            data[7] = x2h;
                            data[8] = y2l;
                            data[9] = y2h;
                        }
                        data[1] = 92;
                        break;
                    case "显示矩形域":
                        if (dx1 > dx2 || dy1 > dy2)
                        {
                            rect.FillRectangle(new SolidBrush(shape_fcolor.BackColor), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x2l;
                            data[3] = x2h;
                            data[4] = y2l;
                            data[5] = y2h;
                            data[6] = x1l;
                            data[7] = x1h;
                            data[8] = y1l;
                            data[9] = y1h;
                        }
                        else
                        {
                            rect.FillRectangle(new SolidBrush(shape_fcolor.BackColor), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x1l;
                            data[3] = x1h;
                            data[4] = y1l;
                            data[5] = y1h;
                            data[6] = x2l;
                            data[7] = x2h;
                            data[8] = y2l;
                            data[9] = y2h;
                        }
                        data[1] = 91;
                        break;
                    case "清除矩形域":
                        if (dx1 > dx2 || dy1 > dy2)
                        {
                            rect.FillRectangle(new SolidBrush(shape_bcolor.BackColor), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x2l;
                            data[3] = x2h;
                            data[4] = y2l;
                            data[5] = y2h;
                            data[6] = x1l;
                            data[7] = x1h;
                            data[8] = y1l;
                            data[9] = y1h;
                        }
                        else
                        {
                            rect.FillRectangle(new SolidBrush(shape_bcolor.BackColor), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                            data[2] = x1l;
                            data[3] = x1h;
                            data[4] = y1l;
                            data[5] = y1h;
                            data[6] = x2l;
                            data[7] = x2h;
                            data[8] = y2l;
                            data[9] = y2h;
                        }
                        data[1] = 90;
                        break;
                }
                // A mode text that matches no case leaves data[1] and the corner bytes at 0, but
                // the frame is still sent.
                rect.Dispose();

                data[10] = 0xCC;
                data[11] = 0x33;
                data[12] = 0xC3;
                data[13] = 0x3C;
                sendarray(data);
                sendcode(data);

                // Clearing the flag makes the next click start a new rectangle.
                rectangle_sign = false;
            }
        }
        //移动矩形
        public void move_rectangle(int ex1, int ey1)
        {
            // Uses the same two-click scheme as print_rectangle, with its own flag move_sign.
            if (move_sign == false)
            {
                dx2 = ex1;
                dy2 = ey1;
                move_sign = true;
            }
            else
            {
                // Clicks on the other diagonal swap their y values, so that the two points are the
                // top-left and bottom-right corners, in either order.
                if ((dx1 > dx2) != (dy1 > dy2))
                {
                    int dy = dy1;
                    dy1 = dy2;
                    dy2 = dy;
                }
                Graphics rect = pic_demo.CreateGraphics();
                byte x1l = (byte)(dx1 * t_width / pic_demo.Width >> 8 & 0xFF);
                byte x1h = (byte)(dx1 * t_width / pic_demo.Width & 0xFF);
                byte x2l = (byte)(dx2 * t_width / pic_demo.Width >> 8 & 0xFF);
                byte x2h = (byte)(dx2 * t_width / pic_demo.Width & 0xFF);
                byte y1l = (byte)(dy1 * t_height / pic_demo.Height >> 8 & 0xFF);
                byte y1h = (byte)(dy1 * t_height / pic_demo.Height & 0xFF);
                byte y2l = (byte)(dy2 * t_height / pic_demo.Height >> 8 & 0xFF);
                byte y2h = (byte)(dy2 * t_height / pic_demo.Height & 0xFF);
                // 15 bytes: AA, command, two corners of 4 bytes each, the count byte, trailer.
                byte[] data = new byte[15];
                data[0] = 0xAA;
                // The top-left corner goes first, as in print_rectangle; the preview is always a
                // black outline.
                if (dx1 > dx2 || dy1 > dy2)
                {
                    rect.DrawRectangle(new Pen(Color.Black), dx2, dy2, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                    data[2] = x2l;
                    data[3] = x2h;
                    data[4] = y2l;
                    data[5] = y2h;
                    data[6] = x1l;
                    data[7] = x1h;
                    data[8] = y1l;
                    data[9] = y1h;
                }
                else
                {
                    rect.DrawRectangle(new Pen(Color.Black), dx1, dy1, Math.Abs(dx1 - dx2), Math.Abs(dy1 - dy2));
                    data[2] = x1l;
                    data[3] = x1h;
                    data[4] = y1l;
                    data[5] = y1h;
                    data[6] = x2l;
                    data[7] = x2h;
                    data[8] = y2l;
                    data[9] = y2h;
                }
                rect.Dispose();
                // The kind of move selects the command byte 0x60 to 0x63; text that matches no
                // case leaves it 0.
                switch (shape_move_kind.Text)
                {
                    case "左环移":
                        data[1] = 0x60;
                        break;
                    case "右环移":
                        data[1] = 0x61;
                        break;
                    case "左移右清除":
                        data[1] = 0x62;
                        break;
                    case "右移左清除":
                        data[1] = 0x63;
                        break;
                }
                // The count from shape_move_n is sent as one byte; text that is not a number
                // throws from int.Parse.
                data[10] = (byte)(int.Parse(shape_move_n.Text));
                data[11] = 0xCC;
                data[12] = 0x33;
                data[13] = 0xC3;
                data[14] = 0x3C;
                sendarray(data);
                sendcode(data);
                // Clearing the flag makes the next click start a new area.
                move_sign = false;
            }
        }
        //点击前景色设置
        private void shape_fcolor_DoubleClick(object sender, EventArgs e)
        {
            // As with the text colours, Cancel leaves the preset white.
            ColorDialog mycolor = new ColorDialog();
            mycolor.Color = Color.White;

            mycolor.ShowDialog();
            shape_fcolor.BackColor = mycolor.Color;

        }

        //点击背景色设置
        private void shape_bcolor_DoubleClick(object sender, EventArgs e)
        {
            // Cancel leaves the preset blue.
            ColorDialog mycolor = new ColorDialog();
            mycolor.Color = Color.Blue;

            mycolor.ShowDialog();
            shape_bcolor.BackColor = mycolor.Color;
        }

        //系统设置
        private void btn_system_color_Click(object sender, EventArgs e)
        {
            // Ten-byte frame: AA 40, foreground and background as 5-6-5 colours, trailer.
            byte[] data = new byte[10];
            data[0] = 0xAA;
            data[1] = 0x40;
            // Same packing as the text colours: red keeps its top 5 bits, green its top 6 and blue
            // its top 5, split over two bytes.
            byte fr = (byte)(shape_fcolor.BackColor.R & 0xF8);
            byte fg = (byte)(shape_fcolor.BackColor.G & 0xFC);
            byte fb = (byte)(shape_fcolor.BackColor.B & 0xF8);
            data[2] = (byte)(fr + (fg >> 5));
            data[3] = (byte)((fg << 3) + (fb >> 3));
            byte br = (byte)(shape_bcolor.BackColor.R & 0xF8);
            byte bg = (byte)(shape_bcolor.BackColor.G & 0xFC);
            byte bb = (byte)(shape_bcolor.BackColor.B & 0xF8);
            data[4] = (byte)(br + (bg >> 5));
            data[5] = (byte)((bg << 3) + (bb >> 3));
            data[6] = 0xCC;
            data[7] = 0x33;
            data[8] = 0xC3;
            data[9] = 0x3C;
            sendarray(data);
            sendcode(data);
        }
#endregion

#region 带发展功能模块
        //打开图片
        private void pic_choose_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the path box and the picture as they are.
            if (open_pic.ShowDialog() == DialogResult.OK && open_pic.FileName != "")
            {
                // The path box is updated before loading, and picture_show writes it again if the
                // load fails.
                pic_path.Text = open_pic.FileName;
                picture_show(open_pic.FileName);
            }
        }

        //显示图片
        public void picture_show(string pic_name)
        {

            try
            {

                // The file is scaled to the current terminal size, but pic_demo's own size is not
                // changed here.
                bitmap = KiResizeImage((Bitmap)Image.FromFile(pic_name), t_width, t_height);
                pic_demo.Image = bitmap;

            }
            catch
            {
                MessageBox.Show("文件名有问题");
                // Any failure to load or cast the file shows a message; the preview keeps its
                // previous image.
                this.pic_path.Text = this.open_pic.FileName;
            }
        }

        //背景开
        private void backlight_on_CheckedChanged(object sender, EventArgs e)
        {
            // Sends its frame only when the option becomes checked, so unchecking it sends
            // nothing.
            if (backlight_on.Checked)
            {
                byte[] data = new byte[6];
                data[0] = 0xAA;
                data[1] = 0x5F;
                data[2] = 0xCC;
                data[3] = 0x33;
                data[4] = 0xC3;
                data[5] = 0x3C;
                sendarray(data);
                sendcode(data);
            }
        }

        //背景关
        private void backlight_off_Click(object sender, EventArgs e)
        {
            // Reacts to clicks, not to CheckedChanged, and sends only if the option is checked
            // after the click.
            if (backlight_off.Checked)
            {
                byte[] data = new byte[6];
                data[0] = 0xAA;
                data[1] = 0x5E;
                data[2] = 0xCC;
                data[3] = 0x33;
                data[4] = 0xC3;
                data[5] = 0x3C;
                sendarray(data);
                sendcode(data);
            }
        }

        //图片发送(按键)
        private void pic_send_Click(object sender, EventArgs e)
        {
            
            // The whole picture transfer takes place in picsend.
            picsend();
        }


        #endregion
    }

}
