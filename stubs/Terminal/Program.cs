// Stand-in for the DMT display terminal at the other end of the serial cable. It cuts what it
// reads into frames at the trailer CC 33 C3 3C, writes a line per frame to standard output, and
// answers the frames that TalneRio reads back: the handshake, pinyin input and the font-library
// download. Everything else it only logs.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace Terminal
{
    class Program
    {
        static SerialPort port;
        static Encoding gb2312 = Encoding.GetEncoding("GB2312");

        //拼音候选字
        static Dictionary<string, string> pinyin = new Dictionary<string, string>
        {
            { "NI", "你尼泥拟逆" },
            { "HAO", "好号豪毫" },
            { "ZHONG", "中种重众钟" },
            { "WEN", "文问闻稳温" },
            { "ZI", "字子自紫资" },
        };

        static void Main(string[] args)
        {
            port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One);
            port.ReadTimeout = 1000;
            port.Open();
            List<byte> frame = new List<byte>();
            byte[] buf = new byte[4096];
            // While a font library is downloaded, library holds its number and every byte counts
            // as the file's, until a second passes with none.
            int library = -1;
            long received = 0;
            while (true)
            {
                int n;
                try
                {
                    n = port.Read(buf, 0, buf.Length);
                }
                catch (TimeoutException)
                {
                    if (library >= 0)
                    {
                        Console.WriteLine("font library " + library + ": " + received + " bytes");
                        answer("** font library " + library + ": " + received + " bytes\r\n");
                        library = -1;
                    }
                    continue;
                }
                for (int i = 0; i < n; i++)
                {
                    if (library >= 0)
                    {
                        received++;
                        continue;
                    }
                    frame.Add(buf[i]);
                    int c = frame.Count;
                    if (c < 4 || frame[c - 4] != 0xCC || frame[c - 3] != 0x33 || frame[c - 2] != 0xC3 || frame[c - 1] != 0x3C)
                    {
                        continue;
                    }
                    byte[] data = frame.ToArray();
                    frame.Clear();
                    log(data);
                    if (c == 6 && data[0] == 0xAA && data[1] == 0x00)
                    {
                        //握手
                        answer(frame_of(new byte[] { 0xAA, 0x00 }, Encoding.ASCII.GetBytes("TERMINAL STAND-IN")));
                    }
                    else if (c >= 7 && data[0] == 0xAA && data[1] == 0xB0 && data[2] == 0x01)
                    {
                        //拼音输入
                        string letters = Encoding.ASCII.GetString(data, 3, c - 7);
                        string found = pinyin.ContainsKey(letters) ? pinyin[letters] : "";
                        answer(frame_of(new byte[] { 0xAA, 0xB0, 0x01, (byte)found.Length }, gb2312.GetBytes(found)));
                    }
                    else if (c == 11 && data[0] == 0xAA && data[1] == 0xF2 && data[2] == 0xF2 && data[3] == 0xF2 && data[4] == 0x5A && data[5] == 0xA5)
                    {
                        //字库下载
                        library = data[6];
                        received = 0;
                        answer("Please send the file of font library " + library + "\r\n");
                    }
                }
            }
        }

        static byte[] frame_of(byte[] head, byte[] body)
        {
            byte[] data = new byte[head.Length + body.Length + 4];
            head.CopyTo(data, 0);
            body.CopyTo(data, head.Length);
            data[data.Length - 4] = 0xCC;
            data[data.Length - 3] = 0x33;
            data[data.Length - 2] = 0xC3;
            data[data.Length - 1] = 0x3C;
            return data;
        }

        static void answer(string text)
        {
            answer(Encoding.ASCII.GetBytes(text));
        }

        static void answer(byte[] data)
        {
            port.Write(data, 0, data.Length);
        }

        //帧记录：时间、长度、前32个字节
        static void log(byte[] data)
        {
            StringBuilder line = new StringBuilder(DateTime.Now.ToString("HH:mm:ss.fff") + " " + data.Length + " bytes: ");
            for (int i = 0; i < data.Length && i < 32; i++)
            {
                line.Append(data[i].ToString("X2") + " ");
            }
            if (data.Length > 32) line.Append("...");
            Console.WriteLine(line.ToString());
        }
    }
}
