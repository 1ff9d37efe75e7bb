using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Runs the program's window code as a user would see it: each message box it shows is read and
/// closed (under Mono's Windows Forms), and a run started in the background is waited for.
/// </summary>
public static class Ui
{
    public static List<string> Messages(Action action)
    {
        // The quits that MainWin's engine check posts (Application.Exit, ExitThread) would each end
        // the next message box at once.
        Application.DoEvents();
        Application.DoEvents();
        var texts = new List<string>();
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            action();
        }
        return texts;
    }

    public static void WaitUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(done());
    }
}
