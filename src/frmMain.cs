using System.IO.Ports;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;


namespace TalneRio
{
    public partial class frmMain : Form
    {

        #region 控件

        private IContainer components;
        private StatusStrip status_main;
        private SplitContainer split_main;
        private SplitContainer split_operate;
        private SplitContainer split_control;
        private Button btn_clean;
        private Label port_light;
        private RadioButton port_switch_close;
        private RadioButton port_switch_open;
        private ComboBox port_switch_baudrate;
        private Label label4;
        private ComboBox port_switch_name;
        private Label label3;
        private ComboBox terminal_type;
        private Label label2;
        private Label label1;
        private TabControl tab_operate;
        private TabPage tabPage_text;
        private RadioButton radio_text_mode2;
        private RadioButton radio_text_mode1;
        private TabPage tabPage_shape;
        private TabPage tabPage_extra;
        private TabPage tabPage_parameter;
        private Label label5;
        /// <summary>
        /// serial_main and serial_test are separate SerialPort objects. Opening, closing or setting
        /// the baud rate on one never changes the other.
        /// </summary>
        private SerialPort serial_main;
        private TextBox txt_sendout;
        private Label label6;
        private Button btn_text_send;
        private TextBox text_mode1_y;
        private TextBox text_mode1_x;
        private Label label8;
        private Label label9;
        private ComboBox text_mode1_code;
        private Label label7;
        private PictureBox pic_height;
        private PictureBox pic_width;
        private TextBox text_mode2_y;
        private TextBox text_mode2_x;
        private Label label11;
        private Label label10;
        private TextBox text_mode2_num;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private ComboBox text_mode2_lattice;
        private ComboBox text_mode2_code;
        private ComboBox text_mode2_color;
        private Label text_mode2_bcolor;
        private Label text_mode2_fcolor;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStrip_port_name;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStrip_port_baudrate;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStrip_port_switch;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStrip_type;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStrip_tx;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel toolStrip_ty;
        private GroupBox groupBox2;
        private Button shape_point_sin;
        private RadioButton radio_shape_point1;
        private TextBox shape_point_y;
        private Label label19;
        private TextBox shape_point_x;
        private Label label18;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton radio_shape_line;
        private RadioButton radio_shape_point;
        private GroupBox groupBox5;
        private RadioButton radio_shape_area;
        private Label shape_bcolor;
        private Label label21;
        private Label shape_fcolor;
        private Label label20;
        private Button btn_system_color;
        private Label label22;
        private RadioButton shape_rectangle;
        private RadioButton shape_circle;
        private RadioButton shape_move;
        private ComboBox shape_circle_display;
        private ComboBox shape_move_kind;
        private ComboBox shape_rectangle_display;
        private ComboBox shape_move_n;
        private GroupBox groupBox6;
        private Button pic_save;
        private TextBox pic_num;
        private Label label24;
        private TextBox pic_path;
        private Label label23;
        private Button pic_send;
        private Button pic_choose;
        private OpenFileDialog open_pic;
        private GroupBox groupBox7;
        private RadioButton backlight_off;
        private RadioButton backlight_on;
        private GroupBox groupBox9;
        private Button btn_adjust;
        private Button pic_change;
        private TextBox pic_num_choose;
        private Label label25;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private GroupBox groupBox1;
        private RichTextBox rtb_code_out;
        private GroupBox groupBox8;
        private RichTextBox rtb_code_in;
        private Button clean_in;
        private Button clean_out;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripProgressBar toolStrip_ProgressBar;
        private SerialPort serial_test;
        private Button btn_port_test;
        private GroupBox groupBox11;
        private GroupBox groupBox10;
        private TextBox distance_y;
        private TextBox distance_x;
        private Label label26;
        private Label label27;
        private Button distance_setup;
        private Button cursor_setup;
        private TextBox cursor_y;
        private Label label28;
        private TextBox cursor_x;
        private Label label29;
        private TextBox cursor_height;
        private Label label31;
        private TextBox cursor_width;
        private Label label30;
        private RadioButton cursor_off;
        private RadioButton cursor_on;
        private Label label32;
        private GroupBox groupBox12;
        private Button btn_handshake;
        private Panel panel1;
        private PictureBox pic_demo;
        private GroupBox groupBox13;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button pic_addlist;
        private Button pic_list_clean;
        private Button pic_list_send;
        private Button pic_list_delate;
        private Button pic_list_down;
        private Button pic_list_up;
        private Label label33;
        private Button btn_about;
        private TabPage tabPage_pingyin;
        private Button keyboard_q;
        private Button keyboard_p;
        private Button keyboard_l;
        private Button keyboard_enter;
        private Button keyboard_m;
        private Button keyboard_j;
        private Button keyboard_o;
        private Button keyboard_k;
        private Button keyboard_n;
        private Button keyboard_u;
        private Button keyboard_h;
        private Button keyboard_b;
        private Button keyboard_i;
        private Button keyboard_g;
        private Button keyboard_v;
        private Button keyboard_y;
        private Button keyboard_f;
        private Button keyboard_c;
        private Button keyboard_t;
        private Button keyboard_d;
        private Button keyboard_x;
        private Button keyboard_r;
        private Button keyboard_s;
        private Button keyboard_z;
        private Button keyboard_e;
        private Button keyboard_a;
        private Button keyboard_w;
        private Label pinyin_send;
        private Button keyboard_back;
        private Label label34;
        private RichTextBox rtb_pn_in;
        private TabPage tabPage_textlibrary;
        private GroupBox groupBox14;
        private Label label35;
        private Label label36;
        private Label textlibary_note;
        private TextBox textlibary_path;
        private Button textlibary_choose;
        private Button textlibary_send;
        private OpenFileDialog open_textlibary;
        private RadioButton textlibary_big;
        private RadioButton textlibary_little;
        private Button textlibary_addlist;
        private ListView listView2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button textlibary_multisend;
        private NumericUpDown numericUpDown1;
        private Button pinyin_clean;

        #endregion

        #region 变量

        //显示区域的大小
        int t_width = 0, t_height = 0;

        //获取鼠标按下时的起始点和进行画画时的结束点
        int dx1 = 0, dy1 = 0;
        /// <summary>
        /// (dx1, dy1) is the press point and (dx2, dy2) the end point of the current drag. Both
        /// start at 0, so a shape drawn before any press runs from the origin.
        /// </summary>
        int dx2 = 0, dy2 = 0;

        //获取对话文本发给显示屏的坐标点
        int tx1 = 0, ty1 = 0;
        /// <summary>
        /// Screen coordinates for text sent to the display, kept apart from the drawing points
        /// above. With t_width and t_height at 0, no display area is known yet.
        /// </summary>
        int tx2 = 0, ty2 = 0;

        //图形的种类
        int pic_amount = 0;

        //判断是哪种多媒体图形
        bool line_sign = false;
        /// <summary>
        /// Only one of these four flags is meant to be true at a time. Setting a new shape kind
        /// means clearing the others first.
        /// </summary>
        bool circle_sign = false;
        bool rectangle_sign = false;
        bool move_sign = false;

        /// <summary>
        /// Null until an image is assigned. Any drawing or sending code must allow for that.
        /// </summary>
        Image bitmap = null;
        /// <summary>
        /// Null until a thread is assigned. Check it before calling Join, Abort or IsAlive.
        /// </summary>
        Thread pic;

        /// <summary>
        /// All three start at 0. listindex and listindex2 are positions in the lists, so they must
        /// stay below the item count before indexing.
        /// </summary>
        int listindex = 0, listindex2 = 0, listnum = 0;

        //保存文本库编号，以及拉条数值
        byte lib_num = 0;
        /// <summary>
        /// lib_num is a byte, so it only holds 0..255. Incrementing it past 255 wraps to 0 in the
        /// default unchecked context, with no error.
        /// </summary>
        int offset = 0;

        #endregion

        #region//退出关闭程序时
        /// <summary>
        /// Runs from both Form.Dispose() and the finalizer. Only the disposing == true path touches
        /// other managed objects, because on the finalizer path they may already be finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the form holds no container-managed component, so the
            // null check avoids a NullReferenceException on close.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call comes last so the Form releases its own handle and child controls
            // after the container's components are gone. Skipping it would leak the window handle.
            base.Dispose(disposing);
        }
        #endregion
    }
}
