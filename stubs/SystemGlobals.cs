// Stand-in for the host system's SystemShared assembly: the signed-in user, which the host sets
// at sign-in. It signs nobody in itself.
using System;

namespace SystemShared
{
    public static class SystemGlobals
    {
        public static User User { get; set; }
    }

    public class User
    {
        public Guid UID { get; set; }
        public Guid? DefaultAgencyUID { get; set; }
        public Guid? DefaultCSRUID { get; set; }
        public Guid? DefaultProducerUID { get; set; }
    }
}
