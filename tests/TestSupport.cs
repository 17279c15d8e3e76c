using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BriviLin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriviLin.Tests
{
    /// <summary>
    /// Starts stubs/server.py on a port of this machine; the program is pointed at it through
    /// IPAT_SERVICE_URL, set once before any request is made.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The port is chosen once per test run, and every StandIn started in the run listens on
        /// it.
        /// </summary>
        public static readonly int Port = FreePort();
        private readonly Process process;

        static StandIn()
        {
            Environment.SetEnvironmentVariable("IPAT_SERVICE_URL", "http://127.0.0.1:" + Port);
        }

        public StandIn()
        {
            // The script path is quoted so that a root folder containing spaces still works.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "server.py") + "\" --port " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the server writes its first line, so tests don't send requests before
            // then.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Waiting for exit lets the next test start a server on the same port.
            process.Kill();
            process.WaitForExit();
        }

        /// <summary>A subscriber as checkInputParameter fills it, for the stand-in's first account.</summary>
        public static SubscriberInformation Subscriber(string password = "1234")
        {
            SubscriberInformation subscriber = new SubscriberInformation();
            subscriber.inetId = "ABCD1234";
            subscriber.subscriberNumber = "12345678";
            subscriber.password = password;
            subscriber.pArsNumber = "5678";
            return subscriber;
        }

        /// <summary>The account's balance information (mzj) as the stand-in holds it now.</summary>
        public static string Balance()
        {
            using (WebClient client = new WebClient())
            {
                string page = client.UploadString("http://127.0.0.1:" + Port + "/index.cgi", "");
                // The marker is 14 characters long; skipping 15 also passes the character after
                // it, and the next six characters are taken as the uh token.
                string uh = page.Substring(page.IndexOf("NAME=uh VALUE=") + 15, 6);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // u joins the subscriber number, password and P-ARS number: 12345678 + 1234 +
                // 5678.
                string json = client.UploadString("http://127.0.0.1:" + Port + "/2017/pw_890_i.cgi", "reqid=1001&inetid=ABCD1234&uh=" + uh + "&u=1234567812345678");
                // An empty string comes back when mzj isn't found as 15 digits.
                return System.Text.RegularExpressions.Regex.Match(json, "\"mzj\": *\"([0-9]{15})\"").Groups[1].Value;
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the build output folder until one holds stubs/server.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and released at once for
            // the server to take.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Runs a bet job from a bet file in a folder of its own, which is also the working folder
    /// where the job writes its logs.
    /// </summary>
    public abstract class BetFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh folder.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "bet-" + Guid.NewGuid().ToString("N"));
        private readonly string startFolder = Directory.GetCurrentDirectory();

        protected BetFileTests()
        {
            Directory.CreateDirectory(folder);
            // The job writes its tohyo_log folder under the current folder, so the logs land here.
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            // The current folder is restored before the delete, so the process is no longer inside
            // the folder being removed.
            Directory.SetCurrentDirectory(startFolder);
            Directory.Delete(folder, true);
        }

        protected int Bet(Func<BetController, int> job, out List<string> seen, DialogResult answer, params string[] lines)
        {
            SubscriberInformation subscriber = StandIn.Subscriber();
            subscriber.betDataFilePath = Path.Combine(folder, "bet.txt");
            File.WriteAllLines(subscriber.betDataFilePath, lines);
            int result;
            seen = Screens.Answer(() => job(new BetController(subscriber)), out result, answer);
            return result;
        }

        protected string[] Log()
        {
            // The log is named by today's date and read as Shift_JIS.
            return File.ReadAllLines(Path.Combine(folder, "tohyo_log", "touhyo_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), Encoding.GetEncoding("SHIFT_JIS"));
        }
    }

    /// <summary>
    /// Answers the program's screens as a person would: a WinForms timer, ticking inside the
    /// screens' own message loops, notes what each new form shows and presses its button.
    /// </summary>
    public static class Screens
    {
        public static List<string> Answer(Func<int> job, out int result, DialogResult betCheckAnswer = DialogResult.OK)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // Because job() runs on this thread, ticks arrive only while a screen is showing;
            // between screens nothing is answered.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // A copy of OpenForms is looped over, because closing a form changes the
                    // collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Hidden forms are left for a later tick, and BettingScreen is never
                        // answered; answered makes each form count once even while it stays open.
                        if (!form.Visible || form is BettingScreen || !answered.Add(form))
                        {
                            continue;
                        }
                        seen.Add(form.GetType().Name + ": " + Describe(form));
                        // Setting DialogResult ends a modal ShowDialog; BetCheckScreen forms get
                        // the test's chosen answer, and all other forms get OK.
                        form.DialogResult = form.GetType().Name.StartsWith("BetCheckScreen") ? betCheckAnswer : DialogResult.OK;
                        // A modeless form isn't closed by setting DialogResult, so it is closed
                        // here.
                        if (!form.Modal)
                        {
                            form.Close();
                        }
                    }
                };
                timer.Start();
                result = job();
            }
            return seen;
        }

        // Every text the form shows: its caption, its controls' texts and, for a message box,
        // the message it draws.
        private static string Describe(Form form)
        {
            StringBuilder text = new StringBuilder(form.Text);
            // Controls are walked depth-first through a stack, so the order of texts is not the
            // on-screen order.
            Stack<Control> controls = new Stack<Control>(form.Controls.Cast<Control>());
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                text.Append(" | ").Append(control.Text);
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
            // Reflection reads the form's non-public instance string fields; a null field appends
            // nothing.
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)))
            {
                text.Append(" | ").Append(field.GetValue(form));
            }
            return text.ToString();
        }
    }
}
