using System;

namespace IxraFen.Security
{
    /// <summary>
    /// The logged-in user: ID is the [User] row id (-1 for a built-in user that is no row).
    /// </summary>
    public class User
    {
        public long ID = -1;
        public String Login = "";
        public String Name = "";
        public bool IsSystem = false;
    }
}
