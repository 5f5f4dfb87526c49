/*
 * Sends pictures, font-library files and short command frames to a terminal over a serial link,
 * and reads its replies back into the form. Each command frame here is a byte array that starts
 * with 0xaa, carries a command byte and its arguments, and ends with cc 33 c3 3c; it is passed to
 * sendarray and then to sendcode. Pictures go out as RGB565 pixels in packets of 120 pixels, each
 * packet carrying a three-byte pixel address. The receive handler collects incoming bytes in the
 * shared list pn until a 0x3c or 0x0a byte, then decodes pinyin candidates or text replies.
 * Handlers that expect a reply clear pn first, because the parser reads each reply from index 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Resources;
namespace TalneRio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Walks the loaded bitmap row by row and sends it in packets of 120 pixels, then one
        /// shorter packet for any pixels left over, and reports the elapsed time in whole seconds.
        /// </summary>
        private void picsend()//发送图片
        {
            // With no picture loaded there is nothing to send.
            if (bitmap == null) return;
            // These four buttons are disabled for the whole send and enabled again only after the
            // last packet, so no other picture command can start while packets are going out.
            pic_send.Enabled = false;//发送图片时防止图片序列的发送
            pic_list_send.Enabled = false;
            pic_save.Enabled = false;
            pic_change.Enabled = false;

            Bitmap bmpSave = (Bitmap)bitmap;
            int a = 0;
            Color p;
            byte R0, G0, B0, R, G, B;
            // j counts the packets sent so far and also drives the progress bar.
            int j = 0;//已发送的包数
            // A full packet is 249 bytes: a 5-byte header (0xaa, 0x72, three address bytes), 240
            // bytes for 120 pixels at two bytes each, and the 4-byte trailer.
            byte[] sendimg = new byte[249];
            toolStrip_ProgressBar.Minimum = 0;
            // The progress bar counts full packets only. For a 100 x 100 picture that is 10000 /
            // 120 = 83 packets, covering 9960 pixels, with 40 pixels left for the short packet.
            toolStrip_ProgressBar.Maximum = bmpSave.Height * bmpSave.Width/120;
            long start_ticks, end_ticks;//计时
            int m, n;//循环指针
            byte th, tm, tl, bth, btl;//地址高中低位，来源高低位
            byte[] sendendimg = null;
            start_ticks = DateTime.Now.Ticks;
            // Pixels are taken in row-major order, so n + m * Width is the running pixel index,
            // and that index modulo 120 is the slot inside the current packet.
            for (m = 0; m < bmpSave.Height; m++)//Height
            {
                for (n = 0; n < bmpSave.Width; n++)//Width
                {
                    // Whole packets while any remain; the pixels after them go in one last,
                    // shorter packet.
                    if (j < bmpSave.Height * bmpSave.Width / 120)//n+m*Width
                    {
                        // Slot 0 starts a new packet, and the header is written with the current
                        // address a.
                        if ((n + m * bmpSave.Width) % 120  == 0 || (n == 0 && m == 0))
                        {
                            sendimg[0] = 0xaa;
                            sendimg[1] = 0x72;
                            // The address is split big-endian into three bytes. For a = 70000
                            // (0x011170) this gives th = 0x01, tm = 0x11, tl = 0x70.
                            th = (byte)(a >> 16);
                            tm = (byte)((a & 0x00ff00) >> 8);
                            tl = (byte)((a & 0x0000ff) >> 0);
                            sendimg[2] = th;
                            sendimg[3] = tm;
                            sendimg[4] = tl;
                        }
                        p = bmpSave.GetPixel(n, m);
                        R0 = p.R; G0 = p.G; B0 = p.B;    //取图片某个像素的颜色值
                        // The colour is packed as RGB565: 5 bits of red, 6 of green and 5 of blue.
                        // For (255, 128, 64), R = 0xF8, G = 0x80 and B = 0x40, so bth = 0xF8 + 4 =
                        // 0xFC. The low byte of 0x400 + 8 is 0x08, so btl = 0x08.
                        R = (byte)((R0) & 0xf8);
                        G = (byte)((G0) & 0xfc);
                        B = (byte)((B0) & 0xf8);
                        bth = (byte)(R + (G >> 5));
                        btl = (byte)((G << 3) + (B >> 3));
                        // Slot k takes bytes 5 + 2k (high) and 6 + 2k (low). Slot 119, the last
                        // one, lands at 243 and 244, right before the trailer at 245.
                        sendimg[(n + m * bmpSave.Width) % 120  * 2 + 5] = bth;
                        sendimg[(n + m * bmpSave.Width) % 120  * 2 + 6] = btl;
                        // When slot 119 is filled, the trailer is added and the packet is sent.
                        // sendimg is then reused, and every byte of it is overwritten by the next
                        // packet.
                        if ((n + m * bmpSave.Width) % 120  == 119)
                        {
                            sendimg[245] = 0xcc;
                            sendimg[246] = 0x33;
                            sendimg[247] = 0xc3;
                            sendimg[248] = 0x3c;
                            sendarray(sendimg);
                            a = a + 120;
                            j++;
                            toolStrip_ProgressBar.Value = j;
                        }
                    }
                    else//发送最后的不足整包的数据
                    {
                        // The short packet is sized when the first leftover pixel is reached. With
                        // 40 leftover pixels it is 2 * 40 + 9 = 89 bytes. A picture of fewer than
                        // 120 pixels has no full packets and goes out in this packet only.
                        if ((n + m * bmpSave.Width) % 120  == 0)
                        {
                            sendendimg = new byte[2 * (bmpSave.Height * bmpSave.Width - (j) * 120)+9 ];
                            sendendimg[0] = 0xaa;
                            sendendimg[1] = 0x72;
                            th = (byte)(a >> 16);
                            tm = (byte)((a & 0x00ff00) >> 8);
                            tl = (byte)((a & 0x0000ff) >> 0);
                            sendendimg[2] = th;
                            sendendimg[3] = tm;
                            sendendimg[4] = tl;
                        }
                        p = bmpSave.GetPixel(n,  m);
                        R0 = p.R; G0 = p.G; B0 = p.B;
                        R = (byte)((R0) & 0xf8);
                        G = (byte)((G0) & 0xfc);
                        B = (byte)((B0) & 0xf8);
                        bth = (byte)(R + (G >> 5));
                        btl = (byte)((G << 3) + (B >> 3));
                        sendendimg[(n + m * bmpSave.Width) % 120  * 2 + 5] = bth;
                        sendendimg[(n + m * bmpSave.Width) % 120  * 2 + 6] = btl;
                        a++;
                        // The short packet is sent only at the picture's last pixel, once every
                        // leftover slot is written. If the pixel count is a multiple of 120, this
                        // branch is never reached.
                        if (n == bmpSave.Width - 1 && m == bmpSave.Height - 1)
                        {
                            sendendimg[sendendimg.Length - 4] = 0xcc;
                            sendendimg[sendendimg.Length - 3] = 0x33;
                            sendendimg[sendendimg.Length - 2] = 0xc3;
                            sendendimg[sendendimg.Length - 1] = 0x3c; 
                            sendarray(sendendimg);
                            j++;
                        }                    
                        
                    }
                }
             }

            end_ticks = DateTime.Now.Ticks;
            if(end_ticks<start_ticks){end_ticks = end_ticks + 60;}// int溢出
            // Ticks are 100 ns each. Each tick count is cut to whole seconds before the
            // subtraction, so a start at 12.9 s and an end at 13.1 s show as 1 second.
            MessageBox.Show("发送完毕\n用时" + Convert.ToString(end_ticks / 10000000 - start_ticks / 10000000) + "秒", "恭喜");
            toolStrip_ProgressBar.Value = 0;
            pic_send.Enabled = true;
            pic_list_send.Enabled = true;
            pic_save.Enabled = true;
            pic_change.Enabled = true;              
        }    

        /// <summary>
        /// Handles bytes arriving on the serial port. It logs each one in hex, gathers them in pn,
        /// and when a frame end arrives it decodes the frame, then clears pn.
        /// </summary>
        private void serial_main_DataReceived(object sender, SerialDataReceivedEventArgs e)//程序需要接收时的处理，信息显示、拼音输入法处理、exe程序自动切换图片
        {
            // Only the bytes already buffered are read; a reply may arrive over several calls, and
            // pn carries the partial frame between them.
            int n = serial_main.BytesToRead;        //获取缓冲区的大小
            byte[] buf1 = new byte[n];              //声明一个新的字节数组, 以容纳串行端口的数据
                   
            serial_main.Read(buf1, 0, n);           //读串行端口的数据
            for (int i = 0; i < buf1.Length; i++)
            {
                pn.Add(buf1[i]);
                // A timestamp line is written before each 0xaa byte so that each logged frame
                // starts on its own dated line.
                if (buf1[i]==0xaa) rtb_code_in.Text += System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\n"; 
                rtb_code_in.Text += buf1[i].ToString("X2") + " ";
                // Any 0x3c byte, wherever it falls, is taken as the end of a frame, and the
                // collected bytes in pn are decoded.
                if (buf1[i] == 0x3c)
                {
                    rtb_code_in.Text += "\n";
                    // A zero count byte in a reply ends handling of this buffer. Any bytes after
                    // it in buf1 are not processed.
                    if ((byte)pn[3]== 0x00) 
                    { 
                        pn.Clear();
                        MessageBox.Show("拼音错误");
                        return;
                    }

                    // A reply with B0 01 after its first byte matches the header sent by
                    // keyboard_enter_Click. pn[3] is the candidate count, and candidate k is the
                    // byte pair at pn[4 + 2k] and pn[5 + 2k].
                    if ((byte)pn[1] == 0xB0 && (byte)pn[2] == 0x01)
                    {
                        //显示拼音
                        int candidates;
                        byte[] dd;
                        candidates = (byte)pn[3];
                        
                        //输出按键值
                        dd = new byte[2];
                        rtb_pn_in.Text += pinyin_send.Text + ":";
                        for (int k = 0; k < candidates; k++)
                        {
                            try
                            {
                            dd[0]=(byte)pn[k*2+4];
                            dd[1] = (byte)pn[k*2 + 5];
                            }
                            finally
                            {
                                // Each byte pair is decoded with Encoding.Default, the system's
                                // ANSI code page, and written after the typed pinyin.
                                rtb_pn_in.Text += Encoding.Default.GetString(dd) + " ";
                            }
                        }
                        rtb_pn_in.Text += "\n";
                    }
                    // The frame is handled; the next reply starts pn again.
                    pn.Clear();
                }

                else if (buf1[i] ==0x0a)
                {
                //处理应答字符串
                    if ((byte)pn[0] == 0x50 && (byte)pn[1] == 0x6c)
                    {
                        // A text reply ending in 0x0a is copied into dde without its last two
                        // bytes. Those two positions stay zero and are decoded along with the
                        // rest.
                        byte[] dde = new byte[pn.Count];
                        for (int j = 0; j <pn.Count - 2; j++)
                        {
                            dde[j] = (byte)pn[j];
                        }
                        textlibary_note.Text = Encoding.Default.GetString(dde) + "\n";
                        pn.Clear();
                    }
                    else if ((byte)pn[0] == 0x2a && (byte)pn[1] == 0x2a)
                    {
                        // This reply is copied whole, including its final 0x0a. Replies with any
                        // other first two bytes stay in pn until a later 0x3c clears it.
                        byte[] dde = new byte[pn.Count];
                        for (int j = 0; j < pn.Count; j++) { dde[j] = (byte)pn[j]; }
                        textlibary_note.Text = Encoding.Default.GetString(dde)+"\n";
                        pn.Clear();
                    }
                }
            }
            // The caret is moved to the end of both logs and scrolled into view so the newest
            // bytes stay visible.
            rtb_code_in.Select(rtb_code_in.Text.Length, 0);
            rtb_code_in.ScrollToCaret();
            rtb_pn_in.Select(rtb_pn_in.Text.Length, 0);
            rtb_pn_in.ScrollToCaret();
        }

        private void btn_adjust_Click(object sender, EventArgs e)
        {
            // Fixed 10-byte frame with no user input; the four bytes after the command byte are
            // constant.
            byte[] adjustsend = new byte[10];
            adjustsend[0] = 0xaa;
            adjustsend[1] = 0xe4;
            adjustsend[2] = 0x55;
            adjustsend[3] = 0xaa;
            adjustsend[4] = 0x5a;
            adjustsend[5] = 0xa5;
            adjustsend[6] = 0xcc;
            adjustsend[7] = 0x33;
            adjustsend[8] = 0xc3;
            adjustsend[9] = 0x3c;
            sendarray(adjustsend);
            sendcode(adjustsend);
        }

        private void pic_change_Click(object sender, EventArgs e){
            if (pic_num_choose.Text != "")
            {
                // Asks the terminal to show a stored picture; the number comes from
                // pic_num_choose, which its TextChanged handler keeps within 0 to pic_amount - 1.
                byte[] bchange = new byte[7];
                bchange[0] = 0xaa;
                bchange[1] = 0x70;
                // The cast keeps only the low 8 bits, so a number above 255 would wrap, for
                // example 300 becomes 44.
                bchange[2] = (byte)int.Parse(pic_num_choose.Text);
                bchange[3] = 0xcc;
                bchange[4] = 0x33;
                bchange[5] = 0xc3;
                bchange[6] = 0x3c;
                sendarray(bchange);
                sendcode(bchange);
            }
        }

        private void pic_num_choose_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter in the number box sends the same frame as the change button.
                pic_change_Click(sender,e);
            }
        }

        private void clean_out_Click(object sender, EventArgs e)
        {
            rtb_code_out.Clear();
        }

        private void clean_in_Click(object sender, EventArgs e)
        {
            rtb_code_in.Clear();
        }

        private void pic_path_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter in the path box loads and previews that file.
                picture_show(pic_path.Text);
            }
        }

       /// <summary>
       /// Refills the port list with each of COM1 to COM12 that can be opened, and selects the
       /// first one found.
       /// </summary>
       public void port_test()
        {
            port_switch_name.Items.Clear();
            for (int i = 1; i < 13; i++)
            {
                try
                {
                    // The port must be closed before its name can be changed, which is why any
                    // open port is closed first.
                    serial_test.PortName = "COM" + i;
                    if (serial_test.IsOpen)
                    {
                        serial_test.Close();
                    }
                    serial_test.Open();
                    // A name is added only after Open succeeds. Any exception from a port that is
                    // missing or busy is swallowed, and that port is left out.
                    port_switch_name.Items.Add("COM"+i);
                }
                catch
                {
                }
                finally
                {
                    // The port is closed in every case, so the test port is never left open on a
                    // port the main connection may need.
                    serial_test.Close();
                }
            }
            if (port_switch_name.Items.Count > 0)
            {
                // With no port found the list stays empty and nothing is selected.
                port_switch_name.SelectedIndex = 0;
            }
       }

       private void btn_port_test_Click(object sender, EventArgs e)
       {
           this.port_test();
           MessageBox.Show("串口检测已完成，端口列表已刷新。", "完成");
       }

       private void distance_setup_Click(object sender, EventArgs e)//行间距和列间距设定
       {
           // An empty box sends nothing.
           if (distance_x.Text == "" || distance_y.Text == "") return;
           // Frame: 0xaa, 0x41, the x spacing byte, the y spacing byte, then the trailer; both
           // values are held to 0 to 127 by their TextChanged handlers.
           byte[] buf_distance = new byte[8];
           buf_distance[0] = 0xaa;
           buf_distance[1] = 0x41;
           buf_distance[2] = (byte)int.Parse(distance_x.Text);
           buf_distance[3] = (byte)int.Parse(distance_y.Text);
           buf_distance[4] = 0xcc;
           buf_distance[5] = 0x33;
           buf_distance[6] = 0xc3;
           buf_distance[7] = 0x3c;
           sendarray(buf_distance);
           sendcode(buf_distance);
       }

       private void distance_x_TextChanged(object sender, EventArgs e)
       {
           // Out-of-range values are replaced by the upper bound 127 rather than being rejected.
           // An empty box is left empty while a new value is typed.
           if (distance_x.Text != "" && (int.Parse(distance_x.Text) > 127 || int.Parse(distance_x.Text) < 0))
           {
               MessageBox.Show("设定值过大\n应为0~127", "出错");
               // Setting Text raises TextChanged again; "127" passes the check, so the handler
               // does not loop.
               distance_x.Text = "127";
           }
       }

       private void distance_y_TextChanged(object sender, EventArgs e)
       {
           if (distance_y.Text != "" && (int.Parse(distance_y.Text) > 127 || int.Parse(distance_y.Text) < 0))
           {
               MessageBox.Show("设定值过大\n应为0~127", "出错");
               distance_y.Text = "127";
           }
       }

       private void cursor_width_TextChanged(object sender, EventArgs e)
       {
           // Cursor width and height must be 1 to 31; an out-of-range value is replaced by 16,
           // which passes the check on the next TextChanged.
           if (cursor_width.Text != "" && (int.Parse(cursor_width.Text) > 31 || int.Parse(cursor_width.Text) < 1))
           {
               MessageBox.Show("设定值非法\n应为1~31", "出错");
               cursor_width.Text = "16";
           }
       }

       private void cursor_height_TextChanged(object sender, EventArgs e)
       {
           if (cursor_height.Text != "" && (int.Parse(cursor_height.Text) > 31 || int.Parse(cursor_height.Text) < 1))
           {
               MessageBox.Show("设定值非法\n应为1~31", "出错");
               cursor_height.Text = "16";
           }
       }

       private void cursor_setup_Click(object sender, EventArgs e)//光标控制协议
       {
           // An empty box sends nothing.
           if (cursor_x.Text == "" || cursor_y.Text == "" || cursor_width.Text == "" || cursor_height.Text == "") return;
           // 13-byte frame: on/off flag, x as two bytes, y as two bytes, width, height, then the
           // trailer.
           byte[] buf_cursor = new byte[13];
           buf_cursor[0] = 0xaa;
           buf_cursor[1] = 0x44;
           if (cursor_on.Checked == true) buf_cursor[2] = 1; else buf_cursor[2] = 0;
           // Coordinates are sent big-endian in two bytes. For x = 300 (0x012C) this gives 0x01
           // then 0x2C.
           buf_cursor[3] = (byte)(int.Parse(cursor_x.Text) >> 8);
           buf_cursor[4] = (byte)(int.Parse(cursor_x.Text) & 0xff);
           buf_cursor[5] = (byte)(int.Parse(cursor_y.Text) >> 8);
           buf_cursor[6] = (byte)(int.Parse(cursor_y.Text) & 0xff);
           buf_cursor[7] = (byte)int.Parse(cursor_width.Text);
           buf_cursor[8] = (byte)int.Parse(cursor_height.Text);
           buf_cursor[9] = 0xcc;
           buf_cursor[10] = 0x33;
           buf_cursor[11] = 0xc3;
          buf_cursor[12] = 0x3c;
          sendarray(buf_cursor);
          sendcode(buf_cursor);
       }

       private void cursor_x_TextChanged(object sender, EventArgs e)
       {
           // The check allows values up to t_width inclusive, and out-of-range values fall back to
           // 0; the y box does the same against t_height.
           if (cursor_x.Text != "" && (int.Parse(cursor_x.Text) > t_width || int.Parse(cursor_x.Text) < 0))
           {
               MessageBox.Show("设定值超出屏幕范围\n当前屏幕宽度为" + t_width, "出错");
               cursor_x.Text = "0";
           }
       }

       private void cursor_y_TextChanged(object sender, EventArgs e)
       {
           if (cursor_y.Text != "" && (int.Parse(cursor_y.Text) > t_height || int.Parse(cursor_y.Text) < 0))
           {
               MessageBox.Show("设定值超出屏幕范围\n当前屏幕高度为" + t_height, "出错");
               cursor_y.Text = "0";
           }
       }

       private void btn_handshake_Click(object sender, EventArgs e)
       {
           // The shortest frame built here: header, command byte 0x00 and the trailer, with no
           // arguments.
           byte[] buf_handshake = new byte[6];
           buf_handshake[0] = 0xaa;
           buf_handshake[1] = 0x00;
           buf_handshake[2] = 0xcc;
           buf_handshake[3] = 0x33;
           buf_handshake[4] = 0xc3;
           buf_handshake[5] = 0x3c;
           sendarray(buf_handshake);
           sendcode(buf_handshake);
       }

       private void pic_num_choose_TextChanged(object sender, EventArgs e)
       {
           // Valid picture numbers are 0 to pic_amount - 1; anything else resets the box to 0,
           // which always passes.
           if (pic_num_choose.Text != "" && (int.Parse(pic_num_choose.Text) < 0 || int.Parse(pic_num_choose.Text) >= pic_amount))
           {
               MessageBox.Show("图片编号非法\n本型号终端图片编号范围为：\n0~" + (pic_amount-1), "出错了");
               pic_num_choose.Text = "0";
           }        
       }

       /// <summary>
       /// Bitmap图片缩放
       /// </summary>
       /// <param name="bmp">要缩放的Bitmap</param>
       /// <param name="newW">要缩放的宽</param>
       /// <param name="newH">要缩放的高</param>
       /// <returns>Bitmap</returns>
       public static Bitmap KiResizeImage(Bitmap bmp, int newW, int newH)
       {
           try
           {
               // The new bitmap is exactly newW x newH; the whole source is stretched to fill it,
               // so the aspect ratio is not kept.
               Bitmap b = new Bitmap(newW, newH);
               Graphics g = Graphics.FromImage(b);
               // 插值算法的质量
               g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
               g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
               g.Dispose();
               return b;
           }
           catch
           {
               // Any exception, such as a zero or negative size making the Bitmap constructor
               // throw, gives null, so callers must check the result.
               return null;
           }
       }

       private void pic_addlist_Click(object sender, EventArgs e)//添加到发图片列表，运用了listindex指针
       {
               if (pic_path.Text != "" && pic_num.Text != "")
               {
                   // A row holds the picture number in column 0 and the file path in column 1, the
                   // layout pic_list_send_Click reads.
                   ListViewItem temp_item = new ListViewItem(pic_num.Text);
                   temp_item.SubItems.Add(pic_path.Text);
                   // listindex is the insert position and counts added rows, so new rows go in
                   // after those already added.
                   listView1.Items.Insert(listindex, temp_item);
                   listindex++;
                   // The number box advances by one so the next picture added gets the next
                   // number.
                   pic_num.Text = Convert.ToString(int.Parse(pic_num.Text) + 1);
               }
       }

       private void pic_list_delate_Click(object sender, EventArgs e)
       {
               // Both counters step back by the number of items removed.
               int removed = listView1.SelectedItems.Count;
               // Rows are removed from the last selected to the first, so removing one does not
               // shift the positions of those still to be removed.
               for (int i = listView1.SelectedItems.Count - 1; i >= 0; i--)
               {
                   //先取出选中的项
                   ListViewItem SelectItem = listView1.SelectedItems[i];
                   //再将选中要删除的项从集合中移除
                   listView1.Items.Remove(SelectItem);
               }
               listindex -= removed;
               // If this takes pic_num below zero, pic_num_TextChanged resets it to 0.
               if (pic_num.Text != "") pic_num.Text = Convert.ToString(int.Parse(pic_num.Text) - removed);
       }

       private void pic_list_clean_Click(object sender, EventArgs e)
       {
           // Rows are removed from the end so each index stays valid as the list shrinks; both
           // counters then restart at zero.
           for (int i = listView1.Items.Count - 1; i >= 0; i--)
           {
               //先取出选中的项
               ListViewItem SelectItem = listView1.Items[i];
               //再将选中要删除的项从集合中移除
               listView1.Items.Remove(SelectItem);
           }
           listindex=0;
           pic_num.Text = "0";
       }

       private void pic_list_up_Click(object sender, EventArgs e)
       {
           // With nothing selected there is nothing to move.
           if (listView1.SelectedItems.Count == 0) return;
           // Only the first selected row is moved.
           int cur_index = listView1.SelectedIndices[0];
           if (cur_index == 0)
           {
               MessageBox.Show("已是最上一行");
               return;
           }
           string difpath, difpath2;
           difpath = listView1.Items[cur_index].SubItems[1].Text;
           difpath2 = listView1.Items[cur_index-1].SubItems[1].Text;
           // Only the paths are swapped; the picture numbers stay on their rows, so the move
           // changes which file goes under which number.
           listView1.Items[cur_index].SubItems[1].Text = difpath2;
           listView1.Items[cur_index - 1].SubItems[1].Text = difpath;
           listView1.Items[cur_index].Selected = false;
           // Moving the selection raises SelectedIndexChanged, which previews the path at its new
           // position.
           listView1.Items[cur_index - 1].Selected = true;
       }

       private void pic_list_down_Click(object sender, EventArgs e)
       {
           if (listView1.SelectedItems.Count == 0) return;
           int cur_index = listView1.SelectedIndices[0];
           if (cur_index == listView1.Items.Count-1)
           {
               MessageBox.Show("已是最下一行");
               return;
           }
           string difpath, difpath2;
           difpath = listView1.Items[cur_index].SubItems[1].Text;
           difpath2 = listView1.Items[cur_index+1].SubItems[1].Text;
           listView1.Items[cur_index].SubItems[1].Text = difpath2;
           listView1.Items[cur_index + 1].SubItems[1].Text = difpath;
           listView1.Items[cur_index].Selected = false;
           listView1.Items[cur_index + 1].Selected = true;
       }

       private void pic_num_TextChanged(object sender, EventArgs e)
       {
           // Negative numbers are replaced by 0.
           if (pic_num.Text != "" && int.Parse(pic_num.Text) < 0)
           {
               pic_num.Text = "0";
           }
       }

       private void pic_list_send_Click(object sender, EventArgs e)//列表发图片的响应
       {
           string fpath,fnum;
           // Rows are sent in list order, each completely before the next begins.
           for (int i=0;i<listView1.Items.Count;i++)
           {
               fnum = listView1.Items[i].SubItems[0].Text;
               fpath = listView1.Items[i].SubItems[1].Text;
               // This loads the list item's file into the bitmap that picsend reads, so it must
               // run before picsend.
               picture_show(fpath); //转换图片格式准备发送
               picsend();//发送图片数据
               // After the pixels are sent, the picture is stored on the terminal under the row's
               // number.
               pic_onsave(fnum);
           }
       }

       private void pic_save_Click(object sender, EventArgs e)//保存到指定图片编号
       {
           if (pic_num.Text != "") pic_onsave(pic_num.Text);
       }

       public void pic_onsave(string num)
       {
           // Frame: 0xaa, 0xe2, the picture number as one byte, then the trailer.
           byte[] buf_save = new byte[7];
           buf_save[0] = 0xaa;
           buf_save[1] = 0xe2;
           buf_save[2] = (byte)int.Parse(num);
           buf_save[3] = 0xcc;
           buf_save[4] = 0x33;
           buf_save[5] = 0xc3;
           buf_save[6] = 0x3c;
           sendarray(buf_save);
           sendcode(buf_save);
       }

       private void listView1_SelectedIndexChanged(object sender, EventArgs e)//选中则打开预览图片
       {
               // Selecting a row previews its file; with nothing selected the preview is left as
               // it is.
               if (listView1.SelectedItems.Count > 0)
               {
                   ListViewItem SelectedItem = listView1.SelectedItems[0];
                   picture_show(SelectedItem.SubItems[1].Text);
               }
       }

       private void btn_about_Click(object sender, EventArgs e)
       {
           MessageBox.Show("星河终端演示开发软件\n设计开发：王小明\n版本：1.3\n完成日期：2008-05-08\n开发环境：C#2005", "关于本程序");
       }

       private void keyboard_enter_Click(object sender, EventArgs e)//输入法输入一个汉字，输入后清楚输入法缓冲区，发送拼音输入
       {
           byte[] temp;
           // The letters are encoded with Encoding.Default; for A to Z this is one byte per
           // letter.
           temp = Encoding.Default.GetBytes(pinyin_send.Text);
           // Frame length is the text length plus 3 header bytes and 4 trailer bytes, so "ZHONG"
           // gives a 12-byte frame.
           byte[] pysendarray = new byte[temp.Length + 7];
           pysendarray[0] = 0xaa;
           pysendarray[1] = 0xB0;
           pysendarray[2] = 0x01;
           for (int i = 0; i < (temp.Length); i++)
           {
               pysendarray[i + 3] = temp[i];
           }
           pysendarray[temp.Length + 3] = 0xcc;
           pysendarray[temp.Length + 4] = 0x33;
           pysendarray[temp.Length + 5] = 0xc3;
           pysendarray[temp.Length + 6] = 0x3c;
           // pn is cleared before sending so the candidate reply is parsed from index 0.
           pn.Clear();
           sendarray(pysendarray);
           sendcode(pysendarray);
       }

       private void keyboard_back_Click(object sender, EventArgs e)//向错我这个按键
       {
           if (pinyin_send.Text != "")
           {
               // Copies all characters but the last, so each press removes one letter; an empty
               // box is left alone.
               char[] temp = pinyin_send.Text.ToCharArray(0, pinyin_send.Text.Length - 1);
               pinyin_send.Text = "";
               for (int i = 0; i < temp.Length; i++)
               {
                   pinyin_send.Text += temp[i];
               }
           }
       }

       private void pinyin_clean_Click(object sender, EventArgs e)
       {
           rtb_pn_in.Clear();
       }

       private void keyboard_a_Click(object sender, EventArgs e)
       {
           // Each letter handler appends its letter only while fewer than six letters are typed,
           // so the box never holds more than six.
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "A";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_b_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "B";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_c_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "C";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_d_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "D";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_e_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "E";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_f_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "F";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_g_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "G";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_h_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "H";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_i_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "I";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_j_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "J";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_k_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "K";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_l_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "L";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_m_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "M";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_n_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "N";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_o_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "O";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_p_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "P";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_q_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "Q";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_r_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "R";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_s_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "S";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_t_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "T";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_u_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "U";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_v_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "V";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_w_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "W";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_x_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "X";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_y_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "Y";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void keyboard_z_Click(object sender, EventArgs e)
       {
           if (pinyin_send.Text.Length < 6)
           {
               pinyin_send.Text += "Z";
           }
           else MessageBox.Show("最多只能输入六个字母", "太多了");
       }

       private void textlibary_choose_Click(object sender, EventArgs e)
       {
           // The path is only set when the dialog is confirmed with a file chosen.
           if (open_textlibary.ShowDialog() == DialogResult.OK && open_textlibary.FileName != "")
               textlibary_path.Text = open_textlibary.FileName;
       }
       private void textlibary_send_Click(object sender, EventArgs e)//字库下载的响应
       {
           // The library number is taken before send_once runs.
           lib_num = (byte)numericUpDown1.Value;

           // With no file chosen, or none at that path, nothing is sent.
           if (textlibary_path.Text == "" || !File.Exists(textlibary_path.Text)) return;

           MessageBox.Show("字库下载时间可能较长，请耐心等待。", "提示");
           send_once();
      }

       public void textlibary_num_send(byte n)
       {
           // 11-byte frame whose byte 6 holds the library number that the next file is written to.
           byte[] buf_sendtlb = new byte[11];
           buf_sendtlb[0] = 0xaa;
           buf_sendtlb[1] = 0xf2;
           buf_sendtlb[2] = 0xf2;
           buf_sendtlb[3] = 0xf2;
           buf_sendtlb[4] = 0x5a;
           buf_sendtlb[5] = 0xa5;
           buf_sendtlb[6] = n;//选择将文件下载到那个字库
           buf_sendtlb[7] = 0xcc;
           buf_sendtlb[8] = 0x33;
           buf_sendtlb[9] = 0xc3;
           buf_sendtlb[10] = 0x3c;
           sendarray(buf_sendtlb);
           sendcode(buf_sendtlb);
       }

       private void send_once()//下载一个字库文件
       {
           // Both buttons stay disabled while the file is streaming, so a second download cannot
           // interleave with this one.
           textlibary_send.Enabled = false;
           textlibary_multisend.Enabled = false;

           // The reply parser reads pn from index 0, so pn is cleared before the library is
           // selected to make the terminal's answers start there.
           pn.Clear();
           textlibary_num_send(lib_num);
           // A 50 ms pause separates the selection frame from the first file block.
           Thread.Sleep(50);

           FileStream fileSend = File.OpenRead(textlibary_path.Text);
           toolStrip_ProgressBar.Minimum = 0;
           // The progress bar counts bytes, and offset tracks how many have been sent.
           toolStrip_ProgressBar.Maximum = (int)fileSend.Length;
           // The file goes out in blocks of 1 KiB; the last block holds what is left.
           byte[] buf_file = new byte[1024];
           int n;
           while ((n = fileSend.Read(buf_file, 0, buf_file.Length)) > 0)
           {
               // Each block is copied to an array of exactly n bytes, so a short last block does
               // not carry stale bytes from the previous read.
               byte[] buf_block = new byte[n];
               Array.Copy(buf_file, buf_block, n);
               sendarray(buf_block);
               // offset is a field shared across calls; it is reset to 0 at the end so the next
               // file's progress starts from zero.
               offset += n;
               toolStrip_ProgressBar.Value = offset;
           }
           fileSend.Close();

           MessageBox.Show("字库" + lib_num + "发送完毕", "恭喜");
           offset = 0;
           toolStrip_ProgressBar.Value = 0;
           textlibary_send.Enabled = true;
           textlibary_multisend.Enabled = true;
       }

       private void textlibary_addlist_Click(object sender, EventArgs e)
       {
           if (textlibary_path.Text != "" && File.Exists(textlibary_path.Text))
           {
               // The file is opened only to read its length, which decides how far the library
               // number advances.
               FileStream fileSend_size = File.OpenRead(textlibary_path.Text);
               // The row stores the library number as shown now, before it is advanced for the
               // next file.
               ListViewItem temp_item = new ListViewItem(numericUpDown1.Value.ToString());
               temp_item.SubItems.Add(textlibary_path.Text);
               listView2.Items.Insert(listindex2, temp_item);
               listindex2++;
               if (textlibary_big.Checked == true)
               {
                   // In big-library mode the number advances by the count of 1 MiB blocks the file
                   // spans. A 1.5 MiB file advances by 2, a 2.5 MiB file by 3 and an exact 3 MiB
                   // file also by 3. A file of up to 1 MiB advances by 1.
                   if (fileSend_size.Length <= 1048576)
                   {
                       numericUpDown1.Value++;
                   }
                   else if ((fileSend_size.Length / 1048576) >= 1 && (fileSend_size.Length % 1048576) > 0)
                   {
                       numericUpDown1.Value = numericUpDown1.Value + fileSend_size.Length / 1048576 + 1;
                   }
                   else if ((fileSend_size.Length / 1048576) > 1 && (fileSend_size.Length % 1048576) == 0)
                   {
                       numericUpDown1.Value = numericUpDown1.Value + fileSend_size.Length / 1048576;
                   }
               }
               else if (textlibary_little.Checked == true)
               {
                   // In small-library mode each file takes one number; with neither mode checked,
                   // the number does not advance.
                   numericUpDown1.Value++;
               }
               fileSend_size.Close ();
           }
       }

       private void textlibary_multisend_Click(object sender, EventArgs e)
       {
           MessageBox.Show("字库下载时间可能较长，请耐心等待。", "提示");
           // Files are sent one after another in list order, and each send_once call runs to the
           // end before the next row starts.
           for (int i = 0; i < listView2.Items.Count; i++)
           {
               // send_once reads textlibary_path and lib_num, so both are loaded from the row
               // before each call.
               this.numericUpDown1.Value = int.Parse(listView2.Items[i].SubItems[0].Text);
               this.textlibary_path.Text = listView2.Items[i].SubItems[1].Text;
               lib_num = (byte)numericUpDown1.Value;
               send_once();
               // Writes each finished library number to the console.
               Console.WriteLine(lib_num);
           }
       }


    }
}
