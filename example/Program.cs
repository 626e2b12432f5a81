using System;
using System.IO;
using LinkToMyAgent.Classes;
using SystemShared;

namespace Example
{
    /// <summary>
    /// Does the host system's part: signs a user in, reads a message file and hands it to the
    /// module, with the selected customer's uid when one is given.
    /// Usage: Example.exe MESSAGE_FILE [CUSTOMER_UID]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Example.exe MESSAGE_FILE [CUSTOMER_UID]");
                return 2;
            }

            SystemGlobals.User = new User
            {
                UID = new Guid("5a1e0000-0000-4000-8000-000000000001"),
                DefaultAgencyUID = new Guid("5a1e0000-0000-4000-8000-000000000002"),
                DefaultCSRUID = new Guid("5a1e0000-0000-4000-8000-000000000003"),
                DefaultProducerUID = new Guid("5a1e0000-0000-4000-8000-000000000004")
            };

            var text = File.ReadAllText(args[0]);
            var uid = args.Length > 1 ? new Guid(args[1]) : Guid.Empty;
            var done = new Logic().LinkToMyAgentEntryPoint(text, uid);
            Console.WriteLine(done ? "Imported." : "Not imported.");
            return done ? 0 : 1;
        }
    }
}
