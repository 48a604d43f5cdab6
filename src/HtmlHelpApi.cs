/*
 * Builds a window description for the HTML Help viewer in hhctrl.ocx and opens a help topic in it.
 * ShowHelp resolves a base path from app settings or resources and asks CreateWindowInfo for a
 * window placed and sized by the result status. It registers that window type through
 * SetWindowType, then sends the assembled URL through ExecuteCommand. Both calls use the same
 * HtmlHelpW entry point, and the window type is registered before the topic command is sent.
 */
using System;
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Util;
using System.Windows.Forms;
using System.Configuration;
using System.Drawing;

class HtmlHelpApi
{
    /// <summary>
    /// This overload passes the window description by reference, so the native side reads the
    /// marshaled struct.
    /// </summary>
    [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
    protected static extern int HtmlHelp(int window, string file, uint command, ref WindowInfo data);

    /// <summary>
    /// This overload is for commands whose data argument is a plain number rather than a struct.
    /// </summary>
    [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
    protected static extern int HtmlHelp(int window, string file, uint command, uint data);

    internal static int ExecuteCommand(int window, string file)
    {
        // Sends command 0 with zero data through the numeric overload, so the file string carries
        // all of the request.
        return HtmlHelp(window, file, 0, 0);
    }

    public static int SetWindowType(int window, string file, ref WindowInfo info)
    {
        // Marshal.SizeOf gives the unmanaged size, so the callee receives the byte count of the
        // marshaled layout rather than the managed one.
        info.StructSize = Marshal.SizeOf(info);
        // False matches the struct's string fields, which are all marshaled as ANSI (LPStr) even
        // though the file argument goes out as Unicode.
        info.UnicodeStrings = false;
        return HtmlHelp(window, file, 4, ref info);
    }

    /// <summary>
    /// Field order is the native layout, so reordering, adding or removing fields changes what the
    /// callee reads.
    /// </summary>
    internal struct WindowInfo
    {
        public int StructSize;
        [MarshalAs(UnmanagedType.Bool)]
        public bool UnicodeStrings;
        [MarshalAs(UnmanagedType.LPStr)]
        public string TypeName;
        public uint ValidMembers;
        public uint WinProperties;
        [MarshalAs(UnmanagedType.LPStr)]
        public string Caption;
        public uint Styles;
        public uint ExStyles;
        public WindowBounds WindowRect;
        public int ShowState;
        public int HelpWindow;
        public int CallerWindow;
        public int NavigationWindow;
        public int ToolbarWindow;
        public int HtmlWindow;
        public int NavigationWidth;
        public int HtmlWidth;
        public WindowBounds HtmlRect;
        [MarshalAs(UnmanagedType.LPStr)]
        public string TocFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string IndexFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string DefaultFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string HomeFile;
        public uint NavProperties;
        [MarshalAs(UnmanagedType.Bool)]
        public bool NotExpanded;
        public int ToolbarFlags;
        public int NotifyFlags;
        public int ReservedL;
        public int ReservedM;
        [MarshalAs(UnmanagedType.LPStr)]
        public string DefaultFont;
        [MarshalAs(UnmanagedType.LPStr)]
        public string UrlFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string SearchFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string ExtraFile;
        public WindowBounds MinMaxBounds;
        public int MinWidth;
        public int MinHeight;
    }

    private static WindowInfo CreateWindowInfo(Control control, string typeName, ResultStatus status, string caption)
    {
        WindowInfo info;
        Form form = control.FindForm();
        System.Drawing.Point location;
        System.Drawing.Size size;
        // Pending and Timeout get a 450x400 window centred on the form, Success gets 300x300 under
        // the control, and every other status gets 600x500 centred. For an 800x600 form and
        // Timeout, the offset is ((800-450)/2, (600-400)/2) = (175, 100), which is then converted
        // to screen coordinates.
        switch (status)
        {
            case ResultStatus.Pending:
            case ResultStatus.Timeout:
                size = new System.Drawing.Size(450, 400);
                location = new System.Drawing.Point((form.Width - size.Width) / 2, (form.Height - size.Height) / 2);
                location = form.PointToScreen(location);
                break;
            case ResultStatus.Success:
                // Point (0, control.Height) is the control's bottom-left corner in its own
                // coordinates, so the window opens directly beneath it.
                location = new Point(0, control.Height);
                location = control.PointToScreen(location);
                size = new System.Drawing.Size(300, 300);
                break;
            default:
                size = new System.Drawing.Size(600, 500);
                location = new System.Drawing.Point((form.Width - size.Width) / 2, (form.Height - size.Height) / 2);
                location = form.PointToScreen(location);
                break;
        }

        info = new WindowInfo();
        info.TypeName = typeName;
        // A null or empty caption falls back to a resource string.
        if (!string.IsNullOrEmpty(caption))
            info.Caption = caption;
        else
            info.Caption = Module.a("Help.cs", 5);

        // Right and Bottom are the screen location plus the chosen size, so the whole rectangle is
        // in screen coordinates.
        info.WindowRect.Left = location.X;
        info.WindowRect.Right = info.WindowRect.Left + size.Width;
        info.WindowRect.Top = location.Y;
        info.WindowRect.Bottom = info.WindowRect.Top + size.Height;
        info.WinProperties = 288;

        // Unknown, Timeout and Cancelled get extra toolbar and navigation settings. NotExpanded is
        // true for Timeout and Cancelled but false for Unknown.
        if (status == ResultStatus.Unknown || status == ResultStatus.Timeout || status == ResultStatus.Cancelled)
        {
            info.ToolbarFlags = 1;
            info.NotExpanded = status != ResultStatus.Unknown;
            info.HtmlWidth = 100;
            info.NavProperties = 8228;
        }

        // The valid-members mask is the same for every status.
        info.ValidMembers = 274;
        return info;
    }

    /// <summary>
    /// WindowInfo embeds this Left, Top, Right, Bottom layout inline three times.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct WindowBounds
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public static void ShowHelp(Form form, Control control, string caption, string topic, ResultStatus status)
    {
        WindowInfo windowInfo = CreateWindowInfo(control, Module.a("a.cs", 15), status, caption);
        string helpPath = null;
        // The configured base path is used only when this setting exists and equals the expected
        // value. Otherwise, or if that second setting is missing, the path comes from resources.
        string setting = ConfigurationManager.AppSettings[Module.a("DefaultWindow.DontShowPageHelp", 15)];
        if (setting != null && setting.Equals(Module.a("1", 15)))
            helpPath = ConfigurationManager.AppSettings[Module.a("a.cs", 15)];

        if (helpPath == null)
            helpPath = ResourceHelper.GetString(Module.a("Help.cs", 15));

        // The URL joins the base path, fixed pieces and a resource string, with the topic appended
        // last.
        string url = helpPath + Module.a("DefaultHelpFile", 15) + ResourceHelper.GetString(Module.a("", 15)) + Module.a("DontShowPageHelp", 15) + topic;
        // Registers the window type with no owner window (0) before the topic is opened with the
        // same URL plus a suffix.
        int result = SetWindowType(0, url, ref windowInfo);
        result = ExecuteCommand(0, url + Module.a("", 15));
    }
}
