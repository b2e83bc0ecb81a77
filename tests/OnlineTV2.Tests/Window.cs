/*
 * Starts the database server process once per test process, then opens Form1 and waits for its
 * first background load. Every wait goes through Pump, which handles window messages on the
 * calling thread until a condition holds or 60 seconds pass. AwaitWorker and MessagesShownBy read
 * private members by name through reflection: Form1's backgroundWorker1 and the message box form's
 * msgbox_text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OnlineTV2.Tests
{
    // Opens Form1 as Main does, against the SQL Server stand-in, and drives it
    // by pumping its messages on the test's thread.
    static class Window
    {
        static Process server;

        public static Form1 Open()
        {
            StartServer();
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var form = new Form1();
            // If showing the form starts no background load, done never becomes true and Pump
            // throws TimeoutException after 60 seconds.
            AwaitWorker(form, form.Show);
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Looks only among the form's direct children: a control nested in a panel or an
            // unknown name gives null here, and a control of another type throws
            // InvalidCastException.
            return (T)form.Controls[name];
        }

        // Runs the action, then pumps until the background load it starts has completed.
        public static void AwaitWorker(Form1 form, Action action)
        {
            var worker = (BackgroundWorker)typeof(Form1).GetField("backgroundWorker1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            bool done = false;
            // Subscribed before the action runs so a quick completion is not missed; the handler
            // is never removed, so each call leaves one more on the worker.
            worker.RunWorkerCompleted += (s, e) => done = true;
            action();
            Pump(() => done);
        }

        // Runs the action and returns the texts of the message boxes it shows, closing each.
        public static string[] MessagesShownBy(Action action)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks on this thread, and a message box's modal loop keeps
            // handling messages, so the tick runs inside MessageBox.Show and can close the box; a
            // box shown after the action returns is not seen.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return texts.ToArray();
        }

        public static void Pump(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static void StartServer()
        {
            if (server != null)
                return;
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Five levels up from e.g. root/tests/OnlineTV2.Tests/bin/Debug/<framework> is root,
            // and output.Parent.Name, Debug here, picks the server's build of the same
            // configuration.
            string root = output.Parent.Parent.Parent.Parent.Parent.FullName;
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", output.Parent.Name, "net10.0", "SqlServer.dll");
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" \"{root}/src/schema.sql\" \"{root}/stubs/SqlServer/sample-data.sql\"") { UseShellExecute = false });
            EventHandler stop = (s, e) => { if (!server.HasExited) server.Kill(); };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            // Polls until the port accepts a connection; the server thread serving each probe ends
            // when the probe closes its socket.
            Pump(() =>
            {
                try { using (new TcpClient("127.0.0.1", 1433)) return true; }
                catch (SocketException) { return false; }
            });
        }
    }
}
