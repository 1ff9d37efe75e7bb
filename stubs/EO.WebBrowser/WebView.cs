// Stand-in for the EO.WebBrowser browser control, which no package registry here serves: only the
// members that the other version's main window (Main, TaobaoCharge, DevTools in Product) uses.
// It renders no page, runs no script and raises none of its events; Runtime.AddLicense accepts no
// key, so the control is never licensed.
using System;
using System.Collections.Generic;

namespace EO.WebBrowser
{
    public static class Runtime
    {
        public static void AddLicense(string key)
        {
        }
    }

    public class WebView
    {
        public string Url { get; set; }

        public event JSExtInvokeHandler JSExtInvoke;
        public event BeforeContextMenuHandler BeforeContextMenu;
        public event DownloadEventHandler DownloadCompleted;
        public event JSDialogEventHandler JSDialog;
        public event CertificateErrorHandler CertificateError;
        public event LoadCompletedEventHandler LoadCompleted;
        public event WndMsgEventHandler KeyUp;

        public object EvalScript(string script)
        {
            // EvalScript always returns null in this stub, whereas EO.WebBrowser returns the value
            // the script evaluates to.
            return null;
        }

        public void ShowDevTools(IntPtr containerWindow)
        {
        }
    }

    public delegate void JSExtInvokeHandler(object sender, JSExtInvokeArgs e);
    public delegate void BeforeContextMenuHandler(object sender, BeforeContextMenuEventArgs e);
    public delegate void DownloadEventHandler(object sender, DownloadEventArgs e);
    public delegate void JSDialogEventHandler(object sender, JSDialogEventArgs e);
    public delegate void CertificateErrorHandler(object sender, CertificateErrorEventArgs e);
    public delegate void LoadCompletedEventHandler(object sender, LoadCompletedEventArgs e);
    public delegate void WndMsgEventHandler(object sender, WndMsgEventArgs e);

    public class JSExtInvokeArgs : EventArgs
    {
        public string FunctionName { get; set; }
        public object Arguments { get; set; }
        public object ReturnValue { get; set; }
    }

    public class MenuItem
    {
        public MenuItem(string text, int commandId)
        {
        }
    }

    public class Menu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }

    public class BeforeContextMenuEventArgs : EventArgs
    {
        public Menu Menu { get; } = new Menu();
    }

    public class NewWindowEventArgs : EventArgs
    {
        public string TargetUrl { get; set; }
        public bool Accepted { get; set; }
    }

    public class DownloadEventArgs : EventArgs
    {
    }

    public class LoadCompletedEventArgs : EventArgs
    {
        public string Url { get; set; }
    }

    public class WndMsgEventArgs : EventArgs
    {
    }

    public enum JSDialogType
    {
        Alert,
        Confirm
    }

    public class JSDialogEventArgs : EventArgs
    {
        public JSDialogType DialogType { get; set; }
        public string MessageText { get; set; }

        public void OK()
        {
        }

        public void Cancel()
        {
        }
    }

    public class CertificateErrorEventArgs : EventArgs
    {
        public void Cancel()
        {
        }
    }
}

namespace EO.WebBrowser.WinForm
{
    public class WebControl : System.Windows.Forms.Control
    {
        public WebView WebView { get; set; }
    }
}
