/*
 * Declares the main form's controls and the state its event handlers share, for a desktop tool
 * that drives a serial-attached display terminal. It covers port settings, send and receive logs,
 * and tabs for text, shapes, pictures, parameters, a pinyin keyboard and font-library download.
 * InitializeComponent creates every control, docks or places it, sets its starting values and item
 * lists, and attaches Click, CheckedChanged, TextChanged, KeyDown and mouse handlers. Every
 * control field is null until InitializeComponent has run, so no handler may touch one earlier.
 * Dispose tears down the component container, which owns both SerialPort objects.
 */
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

        /// <summary>
        /// Created first in InitializeComponent. serial_main and serial_test are constructed with
        /// this container, so disposing it disposes both ports.
        /// </summary>
        private IContainer components;
        private StatusStrip status_main;
        private SplitContainer split_main;
        private SplitContainer split_operate;
        private SplitContainer split_control;
        private Button btn_clean;
        private Label port_light;
        private RadioButton port_switch_close;
        private RadioButton port_switch_open;
        /// <summary>
        /// Holds the baud rates 1200 through 115200 as strings, so a handler must parse the
        /// selected text before using it as a number.
        /// </summary>
        private ComboBox port_switch_baudrate;
        private Label label4;
        private ComboBox port_switch_name;
        private Label label3;
        /// <summary>
        /// Lists the supported terminal model names. Its TextChanged handler fires whenever the
        /// chosen model changes.
        /// </summary>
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
        /// The port used for traffic to the terminal. Its lifetime is tied to components, not to an
        /// explicit Close here.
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
        /// <summary>
        /// A 10x100 box placed beside pic_width on the text tab; only its size and position are set
        /// here.
        /// </summary>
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
        /// <summary>
        /// Unlike the other mode-2 combo boxes, this one gets no items when it is built, so it is
        /// empty until filled at run time.
        /// </summary>
        private ComboBox text_mode2_lattice;
        private ComboBox text_mode2_code;
        private ComboBox text_mode2_color;
        /// <summary>
        /// Starts Blue while text_mode2_fcolor starts White; double-clicking either label runs its
        /// own handler.
        /// </summary>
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
        /// <summary>
        /// The last item in status_main, placed after the "进度:" label.
        /// </summary>
        private ToolStripProgressBar toolStrip_ProgressBar;
        /// <summary>
        /// A second port, separate from serial_main and also owned by components, so both are
        /// released together in Dispose.
        /// </summary>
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
        /// <summary>
        /// Uses AutoSize inside the AutoScroll panel1, so a picture larger than the panel makes the
        /// panel scroll instead of being clipped. Mouse-move and click events on it drive the
        /// coordinate handlers.
        /// </summary>
        private PictureBox pic_demo;
        private GroupBox groupBox13;
        /// <summary>
        /// Shown in Details view with a 50-pixel number column and a 300-pixel path column.
        /// </summary>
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
        /// <summary>
        /// Uses the same number and path column layout as listView1, with a wider 420-pixel path
        /// column.
        /// </summary>
        private ListView listView2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button textlibary_multisend;
        /// <summary>
        /// Its Maximum is set to 255 and its Minimum stays at the default 0, so every value fits in
        /// the byte lib_num.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private Button pinyin_clean;

        #endregion

        #region 变量

        //显示区域的大小
        int t_width = 0, t_height = 0;

        //获取鼠标按下时的起始点和进行画画时的结束点
        int dx1 = 0, dy1 = 0;
        /// <summary>
        /// The end-point pair that matches dx1 and dy1; both pairs start at 0.
        /// </summary>
        int dx2 = 0, dy2 = 0;

        //获取对话文本发给显示屏的坐标点
        int tx1 = 0, ty1 = 0;
        /// <summary>
        /// The second coordinate pair, matching tx1 and ty1; all four start at 0.
        /// </summary>
        int tx2 = 0, ty2 = 0;

        //图形的种类
        int pic_amount = 0;

        //判断是哪种多媒体图形
        bool line_sign = false;
        /// <summary>
        /// Each of these flags is a separate bool that starts false. Nothing in this declaration
        /// keeps them mutually exclusive.
        /// </summary>
        bool circle_sign = false;
        bool rectangle_sign = false;
        bool move_sign = false;

        /// <summary>
        /// Stays null until an image is assigned, so code reading it must handle the null case.
        /// </summary>
        Image bitmap = null;
        /// <summary>
        /// Only declared here; it is neither created nor started in this part of the class.
        /// </summary>
        Thread pic;

        /// <summary>
        /// The two list indexes and the count all start at 0.
        /// </summary>
        int listindex = 0, listindex2 = 0, listnum = 0;

        //保存文本库编号，以及拉条数值
        byte lib_num = 0;
        int offset = 0;

        #endregion

        #region//退出关闭程序时
        /// <summary>
        /// When disposing is true the call comes from Dispose(), so managed components are
        /// released. When it is false the call comes from the finalizer, and only the base class
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is assigned only inside InitializeComponent, so it can still be null if
            // construction stopped before that call.
            if (disposing && (components != null))
            {
                // This one call releases everything in the container, including serial_main and
                // serial_test.
                components.Dispose();
            }
            // Runs whether or not components existed, so the form's own controls and window handle
            // are still released.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法：创建并摆放控件，设定初值，再连接事件。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            status_main = new StatusStrip();
            split_main = new SplitContainer();
            split_operate = new SplitContainer();
            split_control = new SplitContainer();
            btn_clean = new Button();
            port_light = new Label();
            port_switch_close = new RadioButton();
            port_switch_open = new RadioButton();
            port_switch_baudrate = new ComboBox();
            label4 = new Label();
            port_switch_name = new ComboBox();
            label3 = new Label();
            terminal_type = new ComboBox();
            label2 = new Label();
            label1 = new Label();
            tab_operate = new TabControl();
            tabPage_text = new TabPage();
            radio_text_mode2 = new RadioButton();
            radio_text_mode1 = new RadioButton();
            tabPage_shape = new TabPage();
            tabPage_extra = new TabPage();
            tabPage_parameter = new TabPage();
            label5 = new Label();
            serial_main = new SerialPort(components);
            txt_sendout = new TextBox();
            label6 = new Label();
            btn_text_send = new Button();
            text_mode1_y = new TextBox();
            text_mode1_x = new TextBox();
            label8 = new Label();
            label9 = new Label();
            text_mode1_code = new ComboBox();
            label7 = new Label();
            pic_height = new PictureBox();
            pic_width = new PictureBox();
            text_mode2_y = new TextBox();
            text_mode2_x = new TextBox();
            label11 = new Label();
            label10 = new Label();
            text_mode2_num = new TextBox();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            label17 = new Label();
            text_mode2_lattice = new ComboBox();
            text_mode2_code = new ComboBox();
            text_mode2_color = new ComboBox();
            text_mode2_bcolor = new Label();
            text_mode2_fcolor = new Label();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStrip_port_name = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStrip_port_baudrate = new ToolStripStatusLabel();
            toolStripStatusLabel4 = new ToolStripStatusLabel();
            toolStrip_port_switch = new ToolStripStatusLabel();
            toolStripStatusLabel5 = new ToolStripStatusLabel();
            toolStripStatusLabel6 = new ToolStripStatusLabel();
            toolStrip_type = new ToolStripStatusLabel();
            toolStripStatusLabel8 = new ToolStripStatusLabel();
            toolStrip_tx = new ToolStripStatusLabel();
            toolStripStatusLabel9 = new ToolStripStatusLabel();
            toolStrip_ty = new ToolStripStatusLabel();
            groupBox2 = new GroupBox();
            shape_point_sin = new Button();
            radio_shape_point1 = new RadioButton();
            shape_point_y = new TextBox();
            label19 = new Label();
            shape_point_x = new TextBox();
            label18 = new Label();
            groupBox3 = new GroupBox();
            groupBox4 = new GroupBox();
            radio_shape_line = new RadioButton();
            radio_shape_point = new RadioButton();
            groupBox5 = new GroupBox();
            radio_shape_area = new RadioButton();
            shape_bcolor = new Label();
            label21 = new Label();
            shape_fcolor = new Label();
            label20 = new Label();
            btn_system_color = new Button();
            label22 = new Label();
            shape_rectangle = new RadioButton();
            shape_circle = new RadioButton();
            shape_move = new RadioButton();
            shape_circle_display = new ComboBox();
            shape_move_kind = new ComboBox();
            shape_rectangle_display = new ComboBox();
            shape_move_n = new ComboBox();
            groupBox6 = new GroupBox();
            pic_save = new Button();
            pic_num = new TextBox();
            label24 = new Label();
            pic_path = new TextBox();
            label23 = new Label();
            pic_send = new Button();
            pic_choose = new Button();
            open_pic = new OpenFileDialog();
            groupBox7 = new GroupBox();
            backlight_off = new RadioButton();
            backlight_on = new RadioButton();
            groupBox9 = new GroupBox();
            btn_adjust = new Button();
            pic_change = new Button();
            pic_num_choose = new TextBox();
            label25 = new Label();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            groupBox1 = new GroupBox();
            rtb_code_out = new RichTextBox();
            groupBox8 = new GroupBox();
            rtb_code_in = new RichTextBox();
            clean_in = new Button();
            clean_out = new Button();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStrip_ProgressBar = new ToolStripProgressBar();
            serial_test = new SerialPort(components);
            btn_port_test = new Button();
            groupBox11 = new GroupBox();
            groupBox10 = new GroupBox();
            distance_y = new TextBox();
            distance_x = new TextBox();
            label26 = new Label();
            label27 = new Label();
            distance_setup = new Button();
            cursor_setup = new Button();
            cursor_y = new TextBox();
            label28 = new Label();
            cursor_x = new TextBox();
            label29 = new Label();
            cursor_height = new TextBox();
            label31 = new Label();
            cursor_width = new TextBox();
            label30 = new Label();
            cursor_off = new RadioButton();
            cursor_on = new RadioButton();
            label32 = new Label();
            groupBox12 = new GroupBox();
            btn_handshake = new Button();
            panel1 = new Panel();
            pic_demo = new PictureBox();
            groupBox13 = new GroupBox();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            pic_addlist = new Button();
            pic_list_clean = new Button();
            pic_list_send = new Button();
            pic_list_delate = new Button();
            pic_list_down = new Button();
            pic_list_up = new Button();
            label33 = new Label();
            btn_about = new Button();
            tabPage_pingyin = new TabPage();
            keyboard_q = new Button();
            keyboard_p = new Button();
            keyboard_l = new Button();
            keyboard_enter = new Button();
            keyboard_m = new Button();
            keyboard_j = new Button();
            keyboard_o = new Button();
            keyboard_k = new Button();
            keyboard_n = new Button();
            keyboard_u = new Button();
            keyboard_h = new Button();
            keyboard_b = new Button();
            keyboard_i = new Button();
            keyboard_g = new Button();
            keyboard_v = new Button();
            keyboard_y = new Button();
            keyboard_f = new Button();
            keyboard_c = new Button();
            keyboard_t = new Button();
            keyboard_d = new Button();
            keyboard_x = new Button();
            keyboard_r = new Button();
            keyboard_s = new Button();
            keyboard_z = new Button();
            keyboard_e = new Button();
            keyboard_a = new Button();
            keyboard_w = new Button();
            pinyin_send = new Label();
            keyboard_back = new Button();
            label34 = new Label();
            rtb_pn_in = new RichTextBox();
            tabPage_textlibrary = new TabPage();
            groupBox14 = new GroupBox();
            label35 = new Label();
            label36 = new Label();
            textlibary_note = new Label();
            textlibary_path = new TextBox();
            textlibary_choose = new Button();
            textlibary_send = new Button();
            open_textlibary = new OpenFileDialog();
            textlibary_big = new RadioButton();
            textlibary_little = new RadioButton();
            textlibary_addlist = new Button();
            listView2 = new ListView();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            textlibary_multisend = new Button();
            numericUpDown1 = new NumericUpDown();
            pinyin_clean = new Button();
            //
            // status_main
            //
            status_main.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStrip_port_name, toolStripStatusLabel2, toolStrip_port_baudrate, toolStripStatusLabel4, toolStrip_port_switch, toolStripStatusLabel5, toolStripStatusLabel6, toolStrip_type, toolStripStatusLabel8, toolStrip_tx, toolStripStatusLabel9, toolStrip_ty, toolStripStatusLabel3, toolStrip_ProgressBar });
            toolStripStatusLabel1.Text = "串口:";
            toolStripStatusLabel2.Text = "波特率:";
            toolStripStatusLabel4.Text = "状态:";
            toolStrip_port_switch.Text = "关闭";
            toolStripStatusLabel5.Text = "|";
            toolStripStatusLabel6.Text = "终端型号:";
            toolStripStatusLabel8.Text = "X:";
            toolStrip_tx.Text = "0";
            toolStripStatusLabel9.Text = "Y:";
            toolStrip_ty.Text = "0";
            toolStripStatusLabel3.Text = "进度:";
            //
            // split_main: 左为预览和操作，右为端口和监控
            //
            split_main.Dock = DockStyle.Fill;
            split_main.Size = new Size(1100, 675);
            split_main.SplitterDistance = 700;
            split_main.Panel1.Controls.Add(split_operate);
            split_main.Panel2.Controls.Add(split_control);
            //
            // split_operate
            //
            split_operate.Dock = DockStyle.Fill;
            split_operate.Orientation = Orientation.Horizontal;
            split_operate.Size = new Size(700, 675);
            split_operate.SplitterDistance = 300;
            split_operate.Panel1.Controls.Add(panel1);
            split_operate.Panel2.Controls.Add(tab_operate);
            //
            // panel1
            //
            panel1.AutoScroll = true;
            panel1.Dock = DockStyle.Fill;
            panel1.Size = new Size(700, 300);
            panel1.Controls.Add(pic_demo);
            //
            // pic_demo
            //
            pic_demo.Size = new Size(700, 300);
            pic_demo.SizeMode = PictureBoxSizeMode.AutoSize;
            pic_demo.MouseMove += pic_demo_MouseMove;
            pic_demo.MouseClick += pic_demo_MouseClick;
            //
            // split_control
            //
            split_control.Dock = DockStyle.Fill;
            split_control.Orientation = Orientation.Horizontal;
            split_control.Size = new Size(396, 675);
            split_control.SplitterDistance = 150;
            split_control.Panel1.Controls.Add(groupBox12);
            split_control.Panel2.Controls.Add(splitContainer1);
            //
            // groupBox12
            //
            groupBox12.Dock = DockStyle.Fill;
            groupBox12.Text = "端口设置";
            groupBox12.Controls.AddRange(new Control[] { label1, terminal_type, label3, port_switch_name, label4, port_switch_baudrate, label2, port_switch_open, port_switch_close, port_light, btn_clean, btn_port_test, btn_handshake, btn_about });
            label1.AutoSize = true;
            label1.Location = new Point(10, 24);
            label1.Text = "终端型号";
            terminal_type.Location = new Point(75, 20);
            terminal_type.Size = new Size(150, 21);
            terminal_type.Items.AddRange(new object[] { "DMT48270S_01N", "DMT32240S_01N", "DMT32240S_02N", "DMT64480S_03W", "DMT64480S_04W", "DMT80480S_01W", "DMT64480S_02W", "DMT64480S_01W" });
            terminal_type.TextChanged += terminal_type_TextChanged;
            label3.AutoSize = true;
            label3.Location = new Point(10, 54);
            label3.Text = "串口";
            port_switch_name.Location = new Point(75, 50);
            port_switch_name.Size = new Size(80, 21);
            port_switch_name.SelectedIndexChanged += port_switch_name_SelectedIndexChanged;
            label4.AutoSize = true;
            label4.Location = new Point(170, 54);
            label4.Text = "波特率";
            port_switch_baudrate.Location = new Point(225, 50);
            port_switch_baudrate.Size = new Size(80, 21);
            port_switch_baudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            port_switch_baudrate.SelectedIndexChanged += port_switch_baudrate_SelectedIndexChanged;
            label2.AutoSize = true;
            label2.Location = new Point(10, 84);
            label2.Text = "开关";
            port_switch_open.Location = new Point(75, 80);
            port_switch_open.Size = new Size(60, 24);
            port_switch_open.Text = "打开";
            port_switch_open.CheckedChanged += port_switch_open_CheckedChanged;
            port_switch_close.Checked = true;
            port_switch_close.Location = new Point(140, 80);
            port_switch_close.Size = new Size(60, 24);
            port_switch_close.Text = "关闭";
            port_switch_close.CheckedChanged += port_switch_close_CheckedChanged;
            port_light.BackColor = Color.Red;
            port_light.Location = new Point(210, 82);
            port_light.Size = new Size(20, 20);
            btn_clean.Enabled = false;
            btn_clean.Location = new Point(10, 112);
            btn_clean.Text = "清屏";
            btn_clean.Click += btn_clean_Click;
            btn_port_test.Location = new Point(95, 112);
            btn_port_test.Text = "检测串口";
            btn_port_test.Click += btn_port_test_Click;
            btn_handshake.Location = new Point(180, 112);
            btn_handshake.Text = "握手";
            btn_handshake.Click += btn_handshake_Click;
            btn_about.Location = new Point(265, 112);
            btn_about.Text = "关于";
            btn_about.Click += btn_about_Click;
            //
            // splitContainer1: 发送和接收监控
            //
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Size = new Size(396, 521);
            splitContainer1.SplitterDistance = 260;
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel2.Controls.Add(groupBox8);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Text = "发送";
            groupBox1.Controls.Add(rtb_code_out);
            groupBox1.Controls.Add(clean_out);
            rtb_code_out.Dock = DockStyle.Fill;
            clean_out.Dock = DockStyle.Bottom;
            clean_out.Text = "清除";
            clean_out.Click += clean_out_Click;
            groupBox8.Dock = DockStyle.Fill;
            groupBox8.Text = "接收";
            groupBox8.Controls.Add(rtb_code_in);
            groupBox8.Controls.Add(clean_in);
            rtb_code_in.Dock = DockStyle.Fill;
            clean_in.Dock = DockStyle.Bottom;
            clean_in.Text = "清除";
            clean_in.Click += clean_in_Click;
            //
            // tab_operate: tabPage_text 须为第0页，tabPage_shape 须为第1页
            //
            tab_operate.Dock = DockStyle.Fill;
            tab_operate.Controls.AddRange(new Control[] { tabPage_text, tabPage_shape, tabPage_extra, tabPage_parameter, tabPage_pingyin, tabPage_textlibrary });
            //
            // tabPage_text
            //
            tabPage_text.Text = "文本显示";
            tabPage_text.Controls.AddRange(new Control[] { radio_text_mode1, label7, text_mode1_code, label8, text_mode1_x, label9, text_mode1_y, radio_text_mode2, label10, text_mode2_x, label11, text_mode2_y, label12, text_mode2_num, label13, text_mode2_code, label14, text_mode2_color, label15, text_mode2_lattice, label16, text_mode2_fcolor, label17, text_mode2_bcolor, label6, txt_sendout, btn_text_send, pic_width, pic_height });
            radio_text_mode1.Checked = true;
            radio_text_mode1.Location = new Point(10, 10);
            radio_text_mode1.Text = "普通模式";
            radio_text_mode1.CheckedChanged += radio_text_mode1_CheckedChanged;
            label7.AutoSize = true;
            label7.Location = new Point(20, 42);
            label7.Text = "字库类型";
            text_mode1_code.Location = new Point(90, 38);
            text_mode1_code.Size = new Size(200, 21);
            text_mode1_code.Items.AddRange(new object[] { "8X8点阵ASCII字符串", "16X16点阵汉字串", "32X32点阵汉字串（GB2312）", "12X12点阵汉字串（GBK）", "24X24点阵汉字串（GB2312）" });
            label8.AutoSize = true;
            label8.Location = new Point(20, 72);
            label8.Text = "X";
            text_mode1_x.Location = new Point(90, 68);
            text_mode1_x.Size = new Size(60, 20);
            text_mode1_x.Text = "0";
            label9.AutoSize = true;
            label9.Location = new Point(160, 72);
            label9.Text = "Y";
            text_mode1_y.Location = new Point(180, 68);
            text_mode1_y.Size = new Size(60, 20);
            text_mode1_y.Text = "0";
            radio_text_mode2.Location = new Point(10, 100);
            radio_text_mode2.Text = "扩展模式";
            radio_text_mode2.CheckedChanged += radio_text_mode2_CheckedChanged;
            label10.AutoSize = true;
            label10.Location = new Point(20, 132);
            label10.Text = "X";
            text_mode2_x.Location = new Point(90, 128);
            text_mode2_x.Size = new Size(60, 20);
            text_mode2_x.Text = "0";
            label11.AutoSize = true;
            label11.Location = new Point(160, 132);
            label11.Text = "Y";
            text_mode2_y.Location = new Point(180, 128);
            text_mode2_y.Size = new Size(60, 20);
            text_mode2_y.Text = "0";
            label12.AutoSize = true;
            label12.Location = new Point(260, 132);
            label12.Text = "字库号";
            text_mode2_num.Location = new Point(330, 128);
            text_mode2_num.Size = new Size(60, 20);
            text_mode2_num.Text = "0";
            label13.AutoSize = true;
            label13.Location = new Point(20, 162);
            label13.Text = "编码";
            text_mode2_code.Location = new Point(90, 158);
            text_mode2_code.Size = new Size(150, 21);
            text_mode2_code.Items.AddRange(new object[] { "8bits编码", "GB2312内码", "GBK内码或HANGUL", "BIG5(繁体中文)", "SJIS(日文)", "UNICODE" });
            text_mode2_code.SelectedIndexChanged += text_mode2_code_SelectedIndexChanged;
            label14.AutoSize = true;
            label14.Location = new Point(260, 162);
            label14.Text = "颜色";
            text_mode2_color.Location = new Point(330, 158);
            text_mode2_color.Size = new Size(180, 21);
            text_mode2_color.Items.AddRange(new object[] { "前景色改变背景色改变", "前景色不变背景色不变", "前景色改变背景色不变", "前景色不变背景色改变" });
            label15.AutoSize = true;
            label15.Location = new Point(20, 192);
            label15.Text = "点阵";
            text_mode2_lattice.Location = new Point(90, 188);
            text_mode2_lattice.Size = new Size(150, 21);
            label16.AutoSize = true;
            label16.Location = new Point(260, 192);
            label16.Text = "前景色";
            text_mode2_fcolor.BackColor = Color.White;
            text_mode2_fcolor.Location = new Point(330, 188);
            text_mode2_fcolor.Size = new Size(40, 20);
            text_mode2_fcolor.DoubleClick += text_mode2_fcolor_DoubleClick;
            label17.AutoSize = true;
            label17.Location = new Point(390, 192);
            label17.Text = "背景色";
            text_mode2_bcolor.BackColor = Color.Blue;
            text_mode2_bcolor.Location = new Point(460, 188);
            text_mode2_bcolor.Size = new Size(40, 20);
            text_mode2_bcolor.DoubleClick += text_mode2_bcolor_DoubleClick;
            label6.AutoSize = true;
            label6.Location = new Point(20, 232);
            label6.Text = "发送内容";
            txt_sendout.Location = new Point(90, 228);
            txt_sendout.Size = new Size(400, 20);
            btn_text_send.Location = new Point(500, 226);
            btn_text_send.Text = "发送";
            btn_text_send.Click += btn_text_send_Click;
            pic_width.Location = new Point(560, 10);
            pic_width.Size = new Size(100, 10);
            pic_height.Location = new Point(560, 30);
            pic_height.Size = new Size(10, 100);
            //
            // tabPage_shape
            //
            tabPage_shape.Text = "图形显示";
            tabPage_shape.Controls.AddRange(new Control[] { groupBox4, groupBox2, groupBox3, groupBox5 });
            groupBox4.Location = new Point(10, 10);
            groupBox4.Size = new Size(130, 110);
            groupBox4.Text = "种类";
            groupBox4.Controls.AddRange(new Control[] { radio_shape_point, radio_shape_line, radio_shape_area });
            radio_shape_point.Checked = true;
            radio_shape_point.Location = new Point(10, 20);
            radio_shape_point.Text = "点";
            radio_shape_line.Location = new Point(10, 50);
            radio_shape_line.Text = "线";
            radio_shape_area.Location = new Point(10, 80);
            radio_shape_area.Text = "区域";
            groupBox2.Location = new Point(150, 10);
            groupBox2.Size = new Size(260, 110);
            groupBox2.Text = "点";
            groupBox2.Controls.AddRange(new Control[] { radio_shape_point1, label18, shape_point_x, label19, shape_point_y, shape_point_sin });
            radio_shape_point1.Checked = true;
            radio_shape_point1.Location = new Point(10, 20);
            radio_shape_point1.Text = "单点";
            label18.AutoSize = true;
            label18.Location = new Point(10, 52);
            label18.Text = "X";
            shape_point_x.Location = new Point(30, 48);
            shape_point_x.Size = new Size(60, 20);
            label19.AutoSize = true;
            label19.Location = new Point(100, 52);
            label19.Text = "Y";
            shape_point_y.Location = new Point(120, 48);
            shape_point_y.Size = new Size(60, 20);
            shape_point_sin.Location = new Point(10, 78);
            shape_point_sin.Text = "正弦曲线";
            shape_point_sin.Click += shape_point_sin_Click;
            groupBox3.Location = new Point(420, 10);
            groupBox3.Size = new Size(260, 110);
            groupBox3.Text = "颜色";
            groupBox3.Controls.AddRange(new Control[] { label20, shape_fcolor, label21, shape_bcolor, btn_system_color });
            label20.AutoSize = true;
            label20.Location = new Point(10, 24);
            label20.Text = "前景色";
            shape_fcolor.BackColor = Color.White;
            shape_fcolor.Location = new Point(70, 20);
            shape_fcolor.Size = new Size(40, 20);
            shape_fcolor.DoubleClick += shape_fcolor_DoubleClick;
            label21.AutoSize = true;
            label21.Location = new Point(130, 24);
            label21.Text = "背景色";
            shape_bcolor.BackColor = Color.Blue;
            shape_bcolor.Location = new Point(190, 20);
            shape_bcolor.Size = new Size(40, 20);
            shape_bcolor.DoubleClick += shape_bcolor_DoubleClick;
            btn_system_color.Location = new Point(10, 60);
            btn_system_color.Size = new Size(120, 23);
            btn_system_color.Text = "设为系统颜色";
            btn_system_color.Click += btn_system_color_Click;
            groupBox5.Location = new Point(10, 130);
            groupBox5.Size = new Size(670, 110);
            groupBox5.Text = "区域";
            groupBox5.Controls.AddRange(new Control[] { shape_circle, shape_circle_display, shape_rectangle, shape_rectangle_display, shape_move, shape_move_kind, label22, shape_move_n });
            shape_circle.Location = new Point(10, 20);
            shape_circle.Text = "圆";
            shape_circle_display.Location = new Point(120, 20);
            shape_circle_display.Size = new Size(150, 21);
            shape_circle_display.Items.AddRange(new object[] { "反色圆弧", "显示圆弧", "反色圆域", "显示圆域" });
            shape_rectangle.Location = new Point(10, 50);
            shape_rectangle.Text = "矩形";
            shape_rectangle_display.Location = new Point(120, 50);
            shape_rectangle_display.Size = new Size(150, 21);
            shape_rectangle_display.Items.AddRange(new object[] { "反色矩形框", "显示矩形框", "反色矩形域", "显示矩形域", "清除矩形域" });
            shape_move.Location = new Point(10, 80);
            shape_move.Text = "移动";
            shape_move_kind.Location = new Point(120, 80);
            shape_move_kind.Size = new Size(150, 21);
            shape_move_kind.Items.AddRange(new object[] { "左环移", "右环移", "左移右清除", "右移左清除" });
            label22.AutoSize = true;
            label22.Location = new Point(290, 84);
            label22.Text = "列数";
            shape_move_n.Location = new Point(330, 80);
            shape_move_n.Size = new Size(60, 21);
            shape_move_n.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            //
            // tabPage_extra: 图片和图片列表
            //
            tabPage_extra.Text = "图片";
            tabPage_extra.Controls.Add(splitContainer2);
            splitContainer2.Size = new Size(692, 344);
            splitContainer2.SplitterDistance = 300;
            splitContainer2.Panel1.Controls.Add(groupBox6);
            splitContainer2.Panel2.Controls.Add(groupBox13);
            groupBox6.Dock = DockStyle.Fill;
            groupBox6.Text = "图片";
            groupBox6.Controls.AddRange(new Control[] { label23, pic_path, pic_choose, pic_send, label24, pic_num, pic_save, label25, pic_num_choose, pic_change });
            label23.AutoSize = true;
            label23.Location = new Point(10, 24);
            label23.Text = "路径";
            pic_path.Location = new Point(50, 20);
            pic_path.Size = new Size(160, 20);
            pic_path.KeyDown += pic_path_KeyDown;
            pic_choose.Location = new Point(215, 18);
            pic_choose.Text = "打开";
            pic_choose.Click += pic_choose_Click;
            pic_send.Enabled = false;
            pic_send.Location = new Point(10, 50);
            pic_send.Text = "发送图片";
            pic_send.Click += pic_send_Click;
            label24.AutoSize = true;
            label24.Location = new Point(10, 84);
            label24.Text = "保存编号";
            pic_num.Location = new Point(80, 80);
            pic_num.Size = new Size(60, 20);
            pic_num.Text = "0";
            pic_num.TextChanged += pic_num_TextChanged;
            pic_save.Enabled = false;
            pic_save.Location = new Point(150, 78);
            pic_save.Text = "保存";
            pic_save.Click += pic_save_Click;
            label25.AutoSize = true;
            label25.Location = new Point(10, 114);
            label25.Text = "显示编号";
            pic_num_choose.Location = new Point(80, 110);
            pic_num_choose.Size = new Size(60, 20);
            pic_num_choose.Text = "0";
            pic_num_choose.TextChanged += pic_num_choose_TextChanged;
            pic_num_choose.KeyDown += pic_num_choose_KeyDown;
            pic_change.Enabled = false;
            pic_change.Location = new Point(150, 108);
            pic_change.Text = "显示";
            pic_change.Click += pic_change_Click;
            groupBox13.Dock = DockStyle.Fill;
            groupBox13.Text = "图片列表";
            groupBox13.Controls.AddRange(new Control[] { listView1, pic_addlist, pic_list_delate, pic_list_clean, pic_list_up, pic_list_down, pic_list_send, label33 });
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            listView1.Location = new Point(10, 20);
            listView1.Size = new Size(360, 200);
            listView1.View = View.Details;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            columnHeader1.Text = "编号";
            columnHeader1.Width = 50;
            columnHeader2.Text = "路径";
            columnHeader2.Width = 300;
            pic_addlist.Location = new Point(10, 228);
            pic_addlist.Text = "添加";
            pic_addlist.Click += pic_addlist_Click;
            pic_list_delate.Location = new Point(90, 228);
            pic_list_delate.Text = "删除";
            pic_list_delate.Click += pic_list_delate_Click;
            pic_list_clean.Location = new Point(170, 228);
            pic_list_clean.Text = "清空";
            pic_list_clean.Click += pic_list_clean_Click;
            pic_list_up.Location = new Point(10, 256);
            pic_list_up.Text = "上移";
            pic_list_up.Click += pic_list_up_Click;
            pic_list_down.Location = new Point(90, 256);
            pic_list_down.Text = "下移";
            pic_list_down.Click += pic_list_down_Click;
            pic_list_send.Enabled = false;
            pic_list_send.Location = new Point(170, 256);
            pic_list_send.Text = "列表发送";
            pic_list_send.Click += pic_list_send_Click;
            label33.AutoSize = true;
            label33.Location = new Point(10, 290);
            label33.Text = "列表中的图片依次发送并保存到其编号";
            //
            // tabPage_parameter: 背光、触摸校准、间距和光标
            //
            tabPage_parameter.Text = "参数设置";
            tabPage_parameter.Controls.AddRange(new Control[] { groupBox7, groupBox9, groupBox10, groupBox11, label5 });
            groupBox7.Location = new Point(10, 10);
            groupBox7.Size = new Size(200, 60);
            groupBox7.Text = "背光";
            groupBox7.Controls.Add(backlight_on);
            groupBox7.Controls.Add(backlight_off);
            backlight_on.Checked = true;
            backlight_on.Location = new Point(10, 24);
            backlight_on.Size = new Size(60, 24);
            backlight_on.Text = "开";
            backlight_on.CheckedChanged += backlight_on_CheckedChanged;
            backlight_off.Location = new Point(80, 24);
            backlight_off.Size = new Size(60, 24);
            backlight_off.Text = "关";
            backlight_off.Click += backlight_off_Click;
            groupBox9.Location = new Point(220, 10);
            groupBox9.Size = new Size(200, 60);
            groupBox9.Text = "触摸屏";
            groupBox9.Controls.Add(btn_adjust);
            btn_adjust.Location = new Point(10, 22);
            btn_adjust.Size = new Size(100, 23);
            btn_adjust.Text = "触摸校准";
            btn_adjust.Click += btn_adjust_Click;
            groupBox10.Location = new Point(10, 80);
            groupBox10.Size = new Size(200, 120);
            groupBox10.Text = "间距";
            groupBox10.Controls.AddRange(new Control[] { label26, distance_x, label27, distance_y, distance_setup });
            label26.AutoSize = true;
            label26.Location = new Point(10, 24);
            label26.Text = "列间距";
            distance_x.Location = new Point(70, 20);
            distance_x.Size = new Size(60, 20);
            distance_x.Text = "0";
            distance_x.TextChanged += distance_x_TextChanged;
            label27.AutoSize = true;
            label27.Location = new Point(10, 54);
            label27.Text = "行间距";
            distance_y.Location = new Point(70, 50);
            distance_y.Size = new Size(60, 20);
            distance_y.Text = "0";
            distance_y.TextChanged += distance_y_TextChanged;
            distance_setup.Location = new Point(10, 82);
            distance_setup.Text = "设定";
            distance_setup.Click += distance_setup_Click;
            groupBox11.Location = new Point(220, 80);
            groupBox11.Size = new Size(300, 150);
            groupBox11.Text = "光标";
            groupBox11.Controls.AddRange(new Control[] { cursor_on, cursor_off, label28, cursor_x, label29, cursor_y, label30, cursor_width, label31, cursor_height, cursor_setup, label32 });
            cursor_on.Checked = true;
            cursor_on.Location = new Point(10, 20);
            cursor_on.Size = new Size(60, 24);
            cursor_on.Text = "显示";
            cursor_off.Location = new Point(80, 20);
            cursor_off.Size = new Size(60, 24);
            cursor_off.Text = "隐藏";
            label28.AutoSize = true;
            label28.Location = new Point(10, 54);
            label28.Text = "X";
            cursor_x.Location = new Point(40, 50);
            cursor_x.Size = new Size(60, 20);
            cursor_x.Text = "0";
            cursor_x.TextChanged += cursor_x_TextChanged;
            label29.AutoSize = true;
            label29.Location = new Point(120, 54);
            label29.Text = "Y";
            cursor_y.Location = new Point(150, 50);
            cursor_y.Size = new Size(60, 20);
            cursor_y.Text = "0";
            cursor_y.TextChanged += cursor_y_TextChanged;
            label30.AutoSize = true;
            label30.Location = new Point(10, 84);
            label30.Text = "宽";
            cursor_width.Location = new Point(40, 80);
            cursor_width.Size = new Size(60, 20);
            cursor_width.Text = "16";
            cursor_width.TextChanged += cursor_width_TextChanged;
            label31.AutoSize = true;
            label31.Location = new Point(120, 84);
            label31.Text = "高";
            cursor_height.Location = new Point(150, 80);
            cursor_height.Size = new Size(60, 20);
            cursor_height.Text = "16";
            cursor_height.TextChanged += cursor_height_TextChanged;
            cursor_setup.Location = new Point(10, 112);
            cursor_setup.Text = "设定";
            cursor_setup.Click += cursor_setup_Click;
            label32.AutoSize = true;
            label32.Location = new Point(100, 116);
            label32.Text = "宽、高为1~31";
            label5.AutoSize = true;
            label5.Location = new Point(10, 210);
            label5.Text = "间距为0~127";
            //
            // tabPage_pingyin: 拼音输入键盘
            //
            tabPage_pingyin.Text = "拼音输入";
            tabPage_pingyin.Controls.AddRange(new Control[] { keyboard_q, keyboard_w, keyboard_e, keyboard_r, keyboard_t, keyboard_y, keyboard_u, keyboard_i, keyboard_o, keyboard_p, keyboard_a, keyboard_s, keyboard_d, keyboard_f, keyboard_g, keyboard_h, keyboard_j, keyboard_k, keyboard_l, keyboard_z, keyboard_x, keyboard_c, keyboard_v, keyboard_b, keyboard_n, keyboard_m, keyboard_back, keyboard_enter, label34, pinyin_send, rtb_pn_in, pinyin_clean });
            keyboard_q.Location = new Point(10, 10);
            keyboard_q.Size = new Size(32, 28);
            keyboard_q.Text = "Q";
            keyboard_q.Click += keyboard_q_Click;
            keyboard_w.Location = new Point(46, 10);
            keyboard_w.Size = new Size(32, 28);
            keyboard_w.Text = "W";
            keyboard_w.Click += keyboard_w_Click;
            keyboard_e.Location = new Point(82, 10);
            keyboard_e.Size = new Size(32, 28);
            keyboard_e.Text = "E";
            keyboard_e.Click += keyboard_e_Click;
            keyboard_r.Location = new Point(118, 10);
            keyboard_r.Size = new Size(32, 28);
            keyboard_r.Text = "R";
            keyboard_r.Click += keyboard_r_Click;
            keyboard_t.Location = new Point(154, 10);
            keyboard_t.Size = new Size(32, 28);
            keyboard_t.Text = "T";
            keyboard_t.Click += keyboard_t_Click;
            keyboard_y.Location = new Point(190, 10);
            keyboard_y.Size = new Size(32, 28);
            keyboard_y.Text = "Y";
            keyboard_y.Click += keyboard_y_Click;
            keyboard_u.Location = new Point(226, 10);
            keyboard_u.Size = new Size(32, 28);
            keyboard_u.Text = "U";
            keyboard_u.Click += keyboard_u_Click;
            keyboard_i.Location = new Point(262, 10);
            keyboard_i.Size = new Size(32, 28);
            keyboard_i.Text = "I";
            keyboard_i.Click += keyboard_i_Click;
            keyboard_o.Location = new Point(298, 10);
            keyboard_o.Size = new Size(32, 28);
            keyboard_o.Text = "O";
            keyboard_o.Click += keyboard_o_Click;
            keyboard_p.Location = new Point(334, 10);
            keyboard_p.Size = new Size(32, 28);
            keyboard_p.Text = "P";
            keyboard_p.Click += keyboard_p_Click;
            keyboard_a.Location = new Point(28, 44);
            keyboard_a.Size = new Size(32, 28);
            keyboard_a.Text = "A";
            keyboard_a.Click += keyboard_a_Click;
            keyboard_s.Location = new Point(64, 44);
            keyboard_s.Size = new Size(32, 28);
            keyboard_s.Text = "S";
            keyboard_s.Click += keyboard_s_Click;
            keyboard_d.Location = new Point(100, 44);
            keyboard_d.Size = new Size(32, 28);
            keyboard_d.Text = "D";
            keyboard_d.Click += keyboard_d_Click;
            keyboard_f.Location = new Point(136, 44);
            keyboard_f.Size = new Size(32, 28);
            keyboard_f.Text = "F";
            keyboard_f.Click += keyboard_f_Click;
            keyboard_g.Location = new Point(172, 44);
            keyboard_g.Size = new Size(32, 28);
            keyboard_g.Text = "G";
            keyboard_g.Click += keyboard_g_Click;
            keyboard_h.Location = new Point(208, 44);
            keyboard_h.Size = new Size(32, 28);
            keyboard_h.Text = "H";
            keyboard_h.Click += keyboard_h_Click;
            keyboard_j.Location = new Point(244, 44);
            keyboard_j.Size = new Size(32, 28);
            keyboard_j.Text = "J";
            keyboard_j.Click += keyboard_j_Click;
            keyboard_k.Location = new Point(280, 44);
            keyboard_k.Size = new Size(32, 28);
            keyboard_k.Text = "K";
            keyboard_k.Click += keyboard_k_Click;
            keyboard_l.Location = new Point(316, 44);
            keyboard_l.Size = new Size(32, 28);
            keyboard_l.Text = "L";
            keyboard_l.Click += keyboard_l_Click;
            keyboard_z.Location = new Point(46, 78);
            keyboard_z.Size = new Size(32, 28);
            keyboard_z.Text = "Z";
            keyboard_z.Click += keyboard_z_Click;
            keyboard_x.Location = new Point(82, 78);
            keyboard_x.Size = new Size(32, 28);
            keyboard_x.Text = "X";
            keyboard_x.Click += keyboard_x_Click;
            keyboard_c.Location = new Point(118, 78);
            keyboard_c.Size = new Size(32, 28);
            keyboard_c.Text = "C";
            keyboard_c.Click += keyboard_c_Click;
            keyboard_v.Location = new Point(154, 78);
            keyboard_v.Size = new Size(32, 28);
            keyboard_v.Text = "V";
            keyboard_v.Click += keyboard_v_Click;
            keyboard_b.Location = new Point(190, 78);
            keyboard_b.Size = new Size(32, 28);
            keyboard_b.Text = "B";
            keyboard_b.Click += keyboard_b_Click;
            keyboard_n.Location = new Point(226, 78);
            keyboard_n.Size = new Size(32, 28);
            keyboard_n.Text = "N";
            keyboard_n.Click += keyboard_n_Click;
            keyboard_m.Location = new Point(262, 78);
            keyboard_m.Size = new Size(32, 28);
            keyboard_m.Text = "M";
            keyboard_m.Click += keyboard_m_Click;
            keyboard_back.Location = new Point(300, 78);
            keyboard_back.Size = new Size(60, 28);
            keyboard_back.Text = "退格";
            keyboard_back.Click += keyboard_back_Click;
            keyboard_enter.Location = new Point(364, 78);
            keyboard_enter.Size = new Size(60, 28);
            keyboard_enter.Text = "输入";
            keyboard_enter.Click += keyboard_enter_Click;
            label34.AutoSize = true;
            label34.Location = new Point(440, 16);
            label34.Text = "拼音";
            pinyin_send.BorderStyle = BorderStyle.Fixed3D;
            pinyin_send.Location = new Point(480, 12);
            pinyin_send.Size = new Size(100, 23);
            rtb_pn_in.Location = new Point(10, 115);
            rtb_pn_in.Size = new Size(570, 190);
            pinyin_clean.Location = new Point(590, 115);
            pinyin_clean.Text = "清除";
            pinyin_clean.Click += pinyin_clean_Click;
            //
            // tabPage_textlibrary: 字库下载
            //
            tabPage_textlibrary.Text = "字库下载";
            tabPage_textlibrary.Controls.Add(groupBox14);
            groupBox14.Dock = DockStyle.Fill;
            groupBox14.Text = "字库";
            groupBox14.Controls.AddRange(new Control[] { label35, textlibary_path, textlibary_choose, label36, numericUpDown1, textlibary_big, textlibary_little, textlibary_send, textlibary_addlist, listView2, textlibary_multisend, textlibary_note });
            label35.AutoSize = true;
            label35.Location = new Point(10, 24);
            label35.Text = "字库文件";
            textlibary_path.Location = new Point(80, 20);
            textlibary_path.Size = new Size(330, 20);
            textlibary_choose.Location = new Point(420, 18);
            textlibary_choose.Text = "浏览";
            textlibary_choose.Click += textlibary_choose_Click;
            label36.AutoSize = true;
            label36.Location = new Point(10, 54);
            label36.Text = "字库编号";
            numericUpDown1.Location = new Point(80, 50);
            numericUpDown1.Maximum = 255;
            numericUpDown1.Size = new Size(60, 20);
            textlibary_big.Checked = true;
            textlibary_big.Location = new Point(150, 50);
            textlibary_big.Size = new Size(80, 24);
            textlibary_big.Text = "大字库";
            textlibary_little.Location = new Point(230, 50);
            textlibary_little.Size = new Size(80, 24);
            textlibary_little.Text = "小字库";
            textlibary_send.Location = new Point(320, 50);
            textlibary_send.Text = "下载";
            textlibary_send.Click += textlibary_send_Click;
            textlibary_addlist.Location = new Point(400, 50);
            textlibary_addlist.Size = new Size(95, 23);
            textlibary_addlist.Text = "添加到列表";
            textlibary_addlist.Click += textlibary_addlist_Click;
            listView2.Columns.AddRange(new ColumnHeader[] { columnHeader3, columnHeader4 });
            listView2.Location = new Point(10, 85);
            listView2.Size = new Size(485, 160);
            listView2.View = View.Details;
            columnHeader3.Text = "编号";
            columnHeader3.Width = 50;
            columnHeader4.Text = "路径";
            columnHeader4.Width = 420;
            textlibary_multisend.Location = new Point(505, 85);
            textlibary_multisend.Size = new Size(95, 23);
            textlibary_multisend.Text = "列表下载";
            textlibary_multisend.Click += textlibary_multisend_Click;
            textlibary_note.Location = new Point(10, 255);
            textlibary_note.Size = new Size(600, 40);
            //
            // open_pic
            //
            open_pic.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.gif;*.png|所有文件|*.*";
            //
            // frmMain
            //
            ClientSize = new Size(1100, 700);
            Controls.Add(split_main);
            Controls.Add(status_main);
            Text = "TalneRio";
        }

        #endregion
    }
}
