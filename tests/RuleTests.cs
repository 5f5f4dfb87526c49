/*
 * Checks how frmMain refuses bad input and what it does at the edges of its rules. A refused value
 * brings a message, and the box is reset to a fixed value (sometimes the range limit, sometimes 0
 * or a default). No frame goes out while a setting is invalid or empty. List and numbering tests
 * follow how slots and library numbers are handed out, moved and reclaimed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalneRio;
using Xunit;

namespace TalneRio.Tests
{
    // The rules, bounds and error paths that the jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void An_unknown_model_is_refused_and_the_first_one_taken()
        {
            using (frmMain f = Ui.Open())
            {
                // Editing the text drops the selection, as clearing it does.
                Assert.Equal("没有该型号终端", Ui.Answer(() => Ui.Get<ComboBox>(f, "terminal_type").SelectedIndex = -1));
                // Once the model selection is dropped, the form refuses it with 没有该型号终端 and falls
                // back to the first model, DMT48270S_01N.
                Assert.Equal("DMT48270S_01N", Ui.Get<ComboBox>(f, "terminal_type").Text);
            }
        }

        [Fact]
        public void Text_without_a_font_is_not_sent()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Get<ComboBox>(f, "text_mode1_code").SelectedIndex = -1;
                // With no font type chosen, the send shows 请选择字库类型！ and nothing goes out.
                Assert.Equal("请选择字库类型！", Ui.Answer(() => Ui.Click(f, "btn_text_send")));
                Assert.Empty(Ui.Frames(f));
            }
        }

        [Fact]
        public void Rectangle_corners_go_out_top_left_first()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 1;
                Ui.Get<RadioButton>(f, "radio_shape_area").Checked = true;
                Ui.Get<RadioButton>(f, "shape_rectangle").Checked = true;
                // Second click left of and above the first: its corner goes first.
                Ui.Point(f, 140, 60);
                Ui.Point(f, 70, 30);
                // Second click right of but above the first: the corners are the same.
                Ui.Point(f, 70, 60);
                Ui.Point(f, 140, 30);
                // Both pairs scale to 48,27 and 96,54 (480/700 and 272/300, truncated), and the
                // default display choice gives the command byte 69.
                Assert.Equal(new[] { "AA 69 00 30 00 1B 00 60 00 36 CC 33 C3 3C", "AA 69 00 30 00 1B 00 60 00 36 CC 33 C3 3C" }, Ui.Frames(f));
            }
        }

        [Fact]
        public void Values_out_of_range_are_refused_with_a_message()
        {
            using (frmMain f = Ui.Open())
            {
                // 128 lies outside 0~127, so the box falls back to 127, the top of the range.
                Assert.Equal("设定值过大\n应为0~127", Ui.Answer(() => Ui.Set(f, "distance_y", "128")));
                Assert.Equal("127", Ui.Get<TextBox>(f, "distance_y").Text);
                // 480 passes without a message, so the width itself counts as in range; 481 is
                // refused and the box falls back to 0.
                Assert.Null(Ui.Answer(() => Ui.Set(f, "cursor_x", "480"), 1, 1));
                Assert.Equal("设定值超出屏幕范围\n当前屏幕宽度为480", Ui.Answer(() => Ui.Set(f, "cursor_x", "481")));
                Assert.Equal("0", Ui.Get<TextBox>(f, "cursor_x").Text);
                Assert.Equal("设定值超出屏幕范围\n当前屏幕高度为272", Ui.Answer(() => Ui.Set(f, "cursor_y", "-1")));
                // Heights must be 1~31, and the refused 0 is replaced by the default 16.
                Assert.Equal("设定值非法\n应为1~31", Ui.Answer(() => Ui.Set(f, "cursor_height", "0")));
                Assert.Equal("16", Ui.Get<TextBox>(f, "cursor_height").Text);
                // Picture number 255 is refused, since 254 is the top for this model, and the box
                // falls back to 0.
                Assert.Equal("图片编号非法\n本型号终端图片编号范围为：\n0~254", Ui.Answer(() => Ui.Set(f, "pic_num_choose", "255")));
                Assert.Equal("0", Ui.Get<TextBox>(f, "pic_num_choose").Text);
                // An emptied box waits for a new value; a setting sends nothing meanwhile.
                Assert.Null(Ui.Answer(() => Ui.Set(f, "pic_num_choose", ""), 1, 1));
                Assert.Null(Ui.Answer(() => Ui.Set(f, "distance_x", ""), 1, 1));
                // With distance_x empty the setup sends nothing, as the final check for no frames
                // confirms.
                Ui.Click(f, "distance_setup");
                for (int i = 0; i < 6; i++) Ui.Click(f, "keyboard_z");
                // Six letters is the limit; the seventh is refused and the label keeps ZZZZZZ.
                Assert.Equal("最多只能输入六个字母", Ui.Answer(() => Ui.Click(f, "keyboard_a")));
                Assert.Equal("ZZZZZZ", Ui.Get<Label>(f, "pinyin_send").Text);
                Assert.Empty(Ui.Frames(f));
            }
        }

        [Fact]
        public void Pinyin_without_a_candidate_is_an_error()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.OpenPort(f);
                Ui.Click(f, "keyboard_x");
                Ui.Click(f, "keyboard_q");
                Ui.Click(f, "keyboard_enter");
                // The terminal has no candidates for XQ, so its answer has a count of 0 and no
                // characters. Reading it shows 拼音错误 and adds nothing to rtb_pn_in.
                Assert.Equal("拼音错误", Ui.Answer(() => Ui.Receive(f)));
                Assert.Equal("", Ui.Get<RichTextBox>(f, "rtb_pn_in").Text);
            }
        }

        [Fact]
        public void The_picture_list_keeps_its_slot_numbers()
        {
            using (frmMain f = Ui.Open())
            {
                Ui.Get<TabControl>(f, "tab_operate").SelectedIndex = 2;
                ListView list = Ui.Get<ListView>(f, "listView1");
                foreach (string name in new[] { "a.bmp", "b.bmp", "c.bmp" })
                {
                    Ui.Set(f, "pic_path", Ui.Picture(name, System.Drawing.Color.Green));
                    // pic_num starts at 0 and each add takes the next slot, so a, b and c get 0, 1
                    // and 2.
                    Ui.Click(f, "pic_addlist");
                }
                Func<string> order = () => string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text + Path.GetFileName(i.SubItems[1].Text)));
                Assert.Equal("0a.bmp 1b.bmp 2c.bmp", order());
                list.Items[1].Selected = true;
                // Moving swaps the files, but the slot numbers stay with the rows. The selection
                // follows the moved file, so b, now first, is refused a further move up.
                Ui.Click(f, "pic_list_up");
                Assert.Equal("0b.bmp 1a.bmp 2c.bmp", order());
                Assert.Equal("已是最上一行", Ui.Answer(() => Ui.Click(f, "pic_list_up")));
                Ui.Click(f, "pic_list_down");
                // The two moves down carry the still-selected b to the last row, where one more
                // move down is refused.
                Ui.Click(f, "pic_list_down");
                Assert.Equal("0a.bmp 1c.bmp 2b.bmp", order());
                Assert.Equal("已是最下一行", Ui.Answer(() => Ui.Click(f, "pic_list_down")));
                // Deleting b leaves a at 0 and c at 1, and pic_num becomes 2, the next free slot.
                Ui.Click(f, "pic_list_delate");
                Assert.Equal("0a.bmp 1c.bmp", order());
                Assert.Equal("2", Ui.Get<TextBox>(f, "pic_num").Text);
                // Nothing selected: nothing moves or goes. Two selected: numbering steps back by two.
                list.SelectedItems.Clear();
                Ui.Click(f, "pic_list_up");
                Ui.Click(f, "pic_list_delate");
                Assert.Equal("2", Ui.Get<TextBox>(f, "pic_num").Text);
                foreach (ListViewItem item in list.Items) item.Selected = true;
                // Deleting both rows steps pic_num back by two to 0, so the next add, with c.bmp
                // still in pic_path, takes slot 0.
                Ui.Click(f, "pic_list_delate");
                Ui.Click(f, "pic_addlist");
                Assert.Equal("0c.bmp", order());
                // Clearing empties the list and resets pic_num to 0.
                Ui.Click(f, "pic_list_clean");
                Assert.Empty(list.Items);
                Assert.Equal("0", Ui.Get<TextBox>(f, "pic_num").Text);
            }
        }

        [Fact]
        public void Closing_a_closed_port_does_nothing()
        {
            using (frmMain f = Ui.Open())
            {
                // A baud rate that is no number: the port stays closed and the switch goes back.
                Ui.Set(f, "port_switch_baudrate", "fast");
                // A baud rate that is not a number makes the open fail with 串口打开失败, and the close
                // radio is checked again.
                Assert.StartsWith("串口打开失败", Ui.Answer(() => Ui.OpenPort(f)));
                Assert.True(Ui.Get<RadioButton>(f, "port_switch_close").Checked);
                Ui.Set(f, "port_switch_baudrate", "115200");
                Ui.OpenPort(f);
                Assert.Equal("串口关闭", Ui.Answer(() => Ui.Get<RadioButton>(f, "port_switch_close").Checked = true));
                // Unchecking and rechecking close while the port is already closed shows no
                // message.
                Ui.Get<RadioButton>(f, "port_switch_close").Checked = false;
                Assert.Null(Ui.Answer(() => Ui.Get<RadioButton>(f, "port_switch_close").Checked = true, 1, 1));
                Ui.OpenPort(f);
                // The port still opens normally afterwards.
                Assert.True(Ui.Get<System.IO.Ports.SerialPort>(f, "serial_main").IsOpen);
            }
        }

        [Fact]
        public void A_file_that_is_no_picture_is_refused()
        {
            File.WriteAllText("bad.bmp", "no picture");
            using (frmMain f = Ui.Open())
            {
                Ui.Set(f, "pic_path", Path.GetFullPath("bad.bmp"));
                // A text file with a picture's extension is refused with 文件名有问题, and the preview
                // stays empty.
                Assert.Equal("文件名有问题", Ui.Answer(() => Ui.Raise(Ui.Get<TextBox>(f, "pic_path"), "KeyDown", new KeyEventArgs(Keys.Enter))));
                Assert.Null(Ui.Get<PictureBox>(f, "pic_demo").Image);
            }
        }

        [Fact]
        public void Big_font_libraries_advance_the_number_by_their_1_MiB_blocks()
        {
            // The files are 2.5, 3 and 1.5 MiB.
            using (FileStream file = File.Create("big.bin")) file.SetLength(5 * 1048576 / 2);
            using (FileStream file = File.Create("three.bin")) file.SetLength(3 * 1048576);
            using (FileStream file = File.Create("half.bin")) file.SetLength(3 * 1048576 / 2);
            using (frmMain f = Ui.Open())
            {
                NumericUpDown number = Ui.Get<NumericUpDown>(f, "numericUpDown1");
                Ui.Set(f, "textlibary_path", Path.GetFullPath("big.bin"));
                Ui.Click(f, "textlibary_addlist");
                // Each listed file advances the number by the 1 MiB blocks it covers, rounded up:
                // 0 to 3 for 2.5 MiB, then 3 to 6 for exactly 3 MiB, then 6 to 8 for 1.5 MiB.
                Assert.Equal(3, number.Value);
                Ui.Set(f, "textlibary_path", Path.GetFullPath("three.bin"));
                Ui.Click(f, "textlibary_addlist");
                Assert.Equal(6, number.Value);
                Ui.Set(f, "textlibary_path", Path.GetFullPath("half.bin"));
                Ui.Click(f, "textlibary_addlist");
                Assert.Equal(8, number.Value);
                Ui.Get<RadioButton>(f, "textlibary_little").Checked = true;
                Ui.Click(f, "textlibary_addlist");
                // With textlibary_little checked, the same 1.5 MiB file advances the number by
                // only one, from 8 to 9.
                Assert.Equal(9, number.Value);
                // Each entry is listed under the number it started from.
                Assert.Equal(new[] { "0", "3", "6", "8" }, Ui.Get<ListView>(f, "listView2").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }
}
