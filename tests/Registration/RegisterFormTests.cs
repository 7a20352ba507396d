/*
 * Drives RegisterForm's activation: tests fill its text boxes, click Activate and gather the texts
 * of the message boxes that open, closing each from a timer so the click can return. They then
 * check the labels' colours and the registration flag. A last theory calls the non-public
 * ProcessResponse by reflection to check how each kind of key server reply is split.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ForexSpeedUp;
using ForexSpeedUp.Forms;
using ForexTesterSoftware.Lib.Forms;
using Tests.Program;
using Xunit;

namespace Tests.Registration
{
    /// <summary>
    /// The register form behind the licence stand-in, which refuses every key: what Activate
    /// shows, and how the form reads the key server's reply.
    /// </summary>
    [Collection("EngineConfig")]
    public class RegisterFormTests
    {
        /// <summary>
        /// Runs the action and closes each message box it opens, giving the texts they showed.
        /// </summary>
        private static List<string> ShownMessages(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                // A System.Windows.Forms.Timer ticks on this thread through its message loop, so
                // boxes are caught only while the action keeps pumping messages. Every 100 ms,
                // each open MagicMB has its label texts taken and is closed.
                timer.Tick += (sender, e) =>
                {
                    // ToList copies OpenForms first, since closing a box removes it from that
                    // collection during the loop.
                    foreach (MagicMB box in Application.OpenForms.OfType<MagicMB>().ToList())
                    {
                        // Labels are looked for inside each child control of the box, one level
                        // down, not among the box's own controls.
                        texts.AddRange(box.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Label>()).Select(label => label.Text));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            // The timer is disposed at the end of the using block, so no tick fires after the
            // texts are returned.
            return texts;
        }

        private static void Fill(RegisterForm form, string name, string email, string key)
        {
            ProgramStart.Find<TextBox>(form, "tbName").Text = name;
            ProgramStart.Find<TextBox>(form, "tbEmail").Text = email;
            ProgramStart.Find<TextBox>(form, "tbKey").Text = key;
        }

        [Fact]
        public void Activate_with_a_refused_key_and_no_key_server_warns_and_leaves_the_program_unregistered()
        {
            using (var form = new RegisterForm())
            {
                form.Show();
                Fill(form, "Jane Doe", "jane@example.com", "ABCD-1234");

                List<string> shown = ShownMessages(() => ProgramStart.Find<Button>(form, "btnActivate").PerformClick());

                Assert.StartsWith("Sorry, there was a problem with the activation process.", Assert.Single(shown));
                Assert.False(Global.Instance.Registered);
            }
        }

        [Fact]
        public void Activate_with_empty_fields_marks_them_red_and_asks_for_all()
        {
            using (var form = new RegisterForm())
            {
                form.Show();
                Fill(form, "Jane Doe", "", "");

                List<string> shown = ShownMessages(() => ProgramStart.Find<Button>(form, "btnActivate").PerformClick());

                Assert.Equal("All fields are required. Please fill all fields.", Assert.Single(shown));
                // Only the empty fields' labels turn red; the filled name keeps its black label.
                Assert.Equal(Color.Black, ProgramStart.Find<Label>(form, "llbName").ForeColor);
                Assert.Equal(Color.Red, ProgramStart.Find<Label>(form, "llbEmail").ForeColor);
                Assert.Equal(Color.Red, ProgramStart.Find<Label>(form, "lbKey").ForeColor);
            }
        }

        /// <summary>
        /// No reply means no connection and IsResponseOk false. ERR with a type and a message is
        /// still a good reply carrying both, while ERR with just a type is not ok and sets nothing.
        /// Any other text is taken as the key, with an empty message.
        /// </summary>
        [Theory]
        [InlineData(null, false, null, "Was not able to connect to key server", null)]
        [InlineData("ERR,KeyUsed,The key is used on another computer", true, "KeyUsed", "The key is used on another computer", null)]
        [InlineData("ERR,KeyUsed", false, null, null, null)]
        [InlineData("QWER-5678", true, null, "", "QWER-5678")]
        public void A_key_server_reply_is_a_key_or_an_error(string reply, bool ok, string errorType, string message, string key)
        {
            using (var form = new RegisterForm())
            {
                var response = (RegisterForm.KeyResponse)typeof(RegisterForm)
                    .GetMethod("ProcessResponse", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { reply });

                Assert.Equal(ok, response.IsResponseOk);
                Assert.Equal(errorType, response.ErrorType);
                Assert.Equal(message, response.Message);
                Assert.Equal(key, response.Key);
            }
        }
    }
}
