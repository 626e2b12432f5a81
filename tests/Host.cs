using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Proxies;
using SystemShared;

namespace LinkToMyAgent.Tests
{
    /// <summary>
    /// Plays the host's part for a test: a signed-in user with every default, and a store file of
    /// the test's own.
    /// </summary>
    public abstract class Host
    {
        protected static readonly Guid UserUID = Guid.NewGuid();
        protected static readonly Guid AgencyUID = Guid.NewGuid();
        protected static readonly Guid CSRUID = Guid.NewGuid();
        protected static readonly Guid ProducerUID = Guid.NewGuid();

        private string _storePath;

        [SetUp]
        public void SignInWithNewStore()
        {
            _storePath = Path.Combine(Path.GetTempPath(), "l2ma-test-" + Guid.NewGuid() + ".xml");
            Environment.SetEnvironmentVariable("L2MA_STORE", _storePath);
            SystemGlobals.User = new User { UID = UserUID, DefaultAgencyUID = AgencyUID, DefaultCSRUID = CSRUID, DefaultProducerUID = ProducerUID };
        }

        [TearDown]
        public void RemoveStore()
        {
            File.Delete(_storePath);
        }

        /// <summary>
        /// What the store file holds now.
        /// </summary>
        protected StoreRecords Stored()
        {
            return Store.Read();
        }

        /// <summary>
        /// The example's auto quote, copied beside the tests.
        /// </summary>
        protected static string AutoQuote()
        {
            return File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "auto-quote.txt"));
        }
    }

    /// <summary>
    /// Answers the windows that a job opens, as a person would, from a Windows Forms timer: clicks
    /// the named button of the module's dialog, or closes the dialog when no button is named, and
    /// closes every message box after noting its caption.
    /// </summary>
    public sealed class Person : IDisposable
    {
        private const string DialogTitle = "Link to my Agent Action Required";
        private readonly Timer _timer = new Timer { Interval = 200 };

        public List<string> MessageBoxCaptions { get; } = new List<string>();
        public int DialogsSeen { get; private set; }

        public Person(string button)
        {
            _timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (form.Text != DialogTitle)
                    {
                        MessageBoxCaptions.Add(form.Text);
                        form.Close();
                        continue;
                    }
                    DialogsSeen++;
                    var clicked = form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().FirstOrDefault(b => b.Text == button);
                    if (clicked != null)
                    {
                        clicked.PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
