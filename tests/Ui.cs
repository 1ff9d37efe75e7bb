using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Runs the program's window code as a user would see it, on one thread as in the program: each
/// message box it shows is read and closed (under Mono's Windows Forms), and a run started in the
/// background is waited for.
/// </summary>
public static class Ui
{
    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    static Ui()
    {
        var thread = new Thread(() =>
        {
            foreach (Action action in work.GetConsumingEnumerable())
            {
                action();
            }
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static T Run<T>(Func<T> function)
    {
        T result = default(T);
        ExceptionDispatchInfo error = null;
        using (var done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try
                {
                    result = function();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                done.Set();
            });
            done.Wait();
        }
        error?.Throw();
        return result;
    }

    public static List<string> Messages(Action action)
    {
        return Run(() =>
        {
            // MainWin's engine check posts quits (Application.Exit, ExitThread), each of which
            // would end the next message box at once: empty boxes take them first.
            for (int i = 0; i < 10 && Collect(() => MessageBox.Show("")).Count == 0; i++)
            {
            }
            return Collect(action);
        });
    }

    private static List<string> Collect(Action action)
    {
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
