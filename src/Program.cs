/*
 * Prints one label on a named printer through the native TSCLIB.dll, taking the printer name, the
 * font face and four text fields from the command line. Main opens the port, sets up the label,
 * clears the buffer and sets the direction. It then draws each field as rotated Unicode text,
 * prints the label and closes the port. The call order matters: the port must be open before any
 * drawing call, and printlabel comes before closeport.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TscPrinter
{
  /// <summary>
  /// Holds the native entry points and the single print routine that uses them.
  /// </summary>
  class Program
  {
    //導入函數位置
    [DllImport("TSCLIB.dll", EntryPoint = "about", CallingConvention = CallingConvention.Winapi)]
    public static extern int about();

    /// <summary>
    /// Each extern binds by EntryPoint with the Winapi convention, and string arguments are
    /// marshalled as ANSI by default. The integer return values are ignored by Main.
    /// </summary>
    [DllImport("TSCLIB.dll", EntryPoint = "openport", CallingConvention = CallingConvention.Winapi)]
    public static extern int openport(string printername);

    [DllImport("TSCLIB.dll", EntryPoint = "barcode", CallingConvention = CallingConvention.Winapi)]
    public static extern int barcode(string x, string y, string type, string height, string readable, string rotation, string narrow, string wide, string code);
   
    [DllImport("TSCLIB.dll", EntryPoint = "clearbuffer", CallingConvention = CallingConvention.Winapi)]
    public static extern int clearbuffer();

    [DllImport("TSCLIB.dll", EntryPoint = "closeport", CallingConvention = CallingConvention.Winapi)]
    public static extern int closeport();

    [DllImport("TSCLIB.dll", EntryPoint = "downloadpcx", CallingConvention = CallingConvention.Winapi)]
    public static extern int downloadpcx(string filename, string image_name);

    [DllImport("TSCLIB.dll", EntryPoint = "formfeed", CallingConvention = CallingConvention.Winapi)]
    public static extern int formfeed();

    [DllImport("TSCLIB.dll", EntryPoint = "nobackfeed", CallingConvention = CallingConvention.Winapi)]
    public static extern int nobackfeed();

    [DllImport("TSCLIB.dll", EntryPoint = "printerfont", CallingConvention = CallingConvention.Winapi)]
    public static extern int printerfont(string x, string y, string fonttype, string rotation, string xmul, string ymul, string text);

    [DllImport("TSCLIB.dll", EntryPoint = "printlabel", CallingConvention = CallingConvention.Winapi)]
    public static extern int printlabel(string set, string copy);

    [DllImport("TSCLIB.dll", EntryPoint = "sendcommand", CallingConvention = CallingConvention.Winapi)]
    public static extern int sendcommand(string printercommand);

    [DllImport("TSCLIB.dll", EntryPoint = "setup", CallingConvention = CallingConvention.Winapi)]
    public static extern int setup(string width, string height, string speed, string density, string sensor, string vertical, string offset);

    [DllImport("TSCLIB.dll", EntryPoint = "windowsfont", CallingConvention = CallingConvention.Winapi)]
    public static extern int windowsfont(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline, string szFaceName, string content);

    /// <summary>
    /// Takes the text as raw bytes instead of a string, so it bypasses ANSI marshalling and can
    /// carry characters outside the system code page.
    /// </summary>
    [DllImport("TSCLIB.dll", EntryPoint = "windowsfontUnicode", CallingConvention = CallingConvention.Winapi)]
    public static extern int windowsfontUnicode(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline, string szFaceName, byte[] content);

    static void Main(string[] args)
    {
      // Any exception, including missing arguments or a DLL that fails to load, is reduced to a
      // printed message.
      try{
        // Six positional arguments are required; with fewer, the indexing throws before the port
        // is opened.
        string printerName = args[0];
        string fontName = args[1];
        string brand = args[2];
        string model = args[3];
        string series = args[4];
        string prodNo = args[5];

        //使用方式
        openport(printerName);
        // By the setup signature, these values are width 83.5, height 79.88, speed 3, density 10,
        // sensor 0, vertical 3 and offset 0.
        setup("83.5", "79.88", "3", "10", "0", "3", "0");
        clearbuffer();
        // Sent as a raw printer command string rather than through a dedicated wrapper.
        sendcommand("DIRECTION 0,0");
        // Encoding.Unicode yields UTF-16 little-endian bytes, and each field is drawn at rotation
        // 180.
        windowsfontUnicode(555, 495, 120, 180, 0, 0, fontName, System.Text.Encoding.Unicode.GetBytes(brand));
        windowsfontUnicode(550, 345, 100, 180, 0, 0, fontName, System.Text.Encoding.Unicode.GetBytes(model));
        windowsfontUnicode(550, 220, 120, 180, 0, 0, fontName, System.Text.Encoding.Unicode.GetBytes(series));
        // Shares y = 220 with the series line but sits at x = 310, so both fields print on one
        // row.
        windowsfontUnicode(310, 220, 120, 180, 0, 0, fontName, System.Text.Encoding.Unicode.GetBytes(prodNo));

        // By the printlabel signature, this prints one set of one copy.
        printlabel("1", "1");
        closeport();
      }catch(Exception e){
        // Only the message is written, so no stack trace or failing step is reported.
        Console.WriteLine(e.Message);
      }
    }
  }
}
