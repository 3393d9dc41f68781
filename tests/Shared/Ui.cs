using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CustomMessageBox;

namespace Brivitro.TestSupport
{
    /// <summary>
    /// Drives the programs' windows in tests: finds their controls by name, lets their messages run,
    /// and answers the modal message boxes they open.
    /// </summary>
    public static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Lets the window handle its pending messages (load, layout, paint).</summary>
        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action; every message box opened meanwhile is read and closed with the answer.
        /// Returns the texts of the message boxes, in order; look, when given, sees each box before it closes.
        /// </summary>
        public static List<string> AnswerMessages(Action action, DialogResult answer = DialogResult.OK, Action<CustomMessageBoxForm> look = null)
        {
            List<string> messages = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (CustomMessageBoxForm box in Application.OpenForms.OfType<CustomMessageBoxForm>().Where(f => f.Visible).ToList())
                    {
                        messages.Add(Find<Label>(box, "messageLabel").Text);
                        if (look != null)
                            look(box);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }
    }
}
