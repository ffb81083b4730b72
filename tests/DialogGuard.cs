using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: ValteTra.Tests.DialogGuard]

namespace ValteTra.Tests
{
    /// <summary>
    /// A modal window that nobody answers would hang the run: one left open for 20 s is closed
    /// and fails the test that was running.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class DialogGuard : BeforeAfterTestAttribute
    {
        private static readonly ConcurrentQueue<string> Unanswered = new ConcurrentQueue<string>();

        static DialogGuard()
        {
            new Thread(Watch) { IsBackground = true, Name = "dialog guard" }.Start();
        }

        private static void Watch()
        {
            var since = new Dictionary<Form, DateTime>();
            while (true)
            {
                Thread.Sleep(1000);
                Form[] open;
                try
                {
                    open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
                }
                catch (Exception)
                {
                    continue; // the list changed while it was read
                }
                foreach (var gone in since.Keys.Except(open).ToList()) since.Remove(gone);
                foreach (var form in open)
                {
                    if (!since.ContainsKey(form)) since[form] = DateTime.UtcNow;
                    if (DateTime.UtcNow - since[form] < TimeSpan.FromSeconds(20)) continue;
                    since[form] = DateTime.UtcNow;
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                    Unanswered.Enqueue($"{form.GetType().Name} '{form.Text}' {text}");
                    form.BeginInvoke((Action)form.Close);
                }
            }
        }

        public override void Before(MethodInfo methodUnderTest)
        {
            while (Unanswered.TryDequeue(out _)) { }
        }

        public override void After(MethodInfo methodUnderTest)
        {
            if (!Unanswered.IsEmpty)
                throw new TimeoutException("Modal window left unanswered and closed: " + string.Join("; ", Unanswered));
        }
    }
}
