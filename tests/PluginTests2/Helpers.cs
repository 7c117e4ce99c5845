using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PluginTests2
{
    /// <summary>Serves tips pages on 127.0.0.1 from a path-to-text map and counts the requests.</summary>
    sealed class TipsServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public int Requests;
        public readonly string Url;

        public TipsServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                Interlocked.Increment(ref Requests);
                string page;
                ctx.Response.StatusCode = Pages.TryGetValue(ctx.Request.Url.AbsolutePath.TrimStart('/'), out page) ? 200 : 404;
                byte[] body = Encoding.UTF8.GetBytes(page ?? "not found");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>
    /// Drives a plug-in's modal dialog from a timer on the calling thread: once the form shows, it
    /// hands it to <paramref name="drive"/>, which sets its controls and presses a button.
    /// </summary>
    static class DialogDriver
    {
        public static string Run(Func<string> config, Action<Form> drive)
        {
            Form seen = null;
            Exception failed = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (form == null) return;
                    timer.Stop();
                    seen = form;
                    // A failure closes the dialog rather than leaving the test waiting on it.
                    try { drive(form); }
                    catch (Exception ex) { failed = ex; form.Close(); }
                };
                timer.Start();
                string result = config();
                if (failed != null) throw failed;
                Assert.NotNull(seen);
                return result;
            }
        }

        public static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static void Press(Form form, string button) => ((Button)All(form).Single(c => c.Name == button)).PerformClick();

        /// <summary>
        /// Changes every field control: numbers become 2.50, other text gets "x" appended, then ticks
        /// flip (what was typed must stay), spinners and lists move on one, list boxes tick every
        /// item. Then presses Save.
        /// </summary>
        public static void ChangeAllAndSave(Form form)
        {
            var controls = All(form).ToList();
            foreach (var txt in controls.OfType<TextBox>().Where(t => !t.ReadOnly && !(t.Parent is UpDownBase)))
                txt.Text = double.TryParse(txt.Text, out _) ? "2.50" : txt.Text + "x";
            foreach (var chk in controls.OfType<CheckBox>()) chk.Checked = !chk.Checked;
            foreach (var rb in controls.OfType<RadioButton>().Where(r => !r.Checked).Take(1)) rb.Checked = true;
            foreach (var spin in controls.OfType<NumericUpDown>()) spin.Value = Math.Min(spin.Maximum, spin.Value + 1);
            foreach (var cb in controls.OfType<ComboBox>()) cb.SelectedIndex = (cb.SelectedIndex + 1) % cb.Items.Count;
            foreach (var clb in controls.OfType<CheckedListBox>())
                for (int i = 0; i < clb.Items.Count; i++) clb.SetItemChecked(i, true);
            Press(form, "btnSave");
        }
    }
}
