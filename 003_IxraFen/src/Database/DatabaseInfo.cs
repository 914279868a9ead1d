/*
 * Plain settings read by DBController.Init; Type must match a DatabaseType name exactly.
 */
namespace IxraFen.Database
{
    public class DatabaseInfo
    {
        public string Type = "";
        public string Server = "";
        public string Database = "";
        public string User = "";
        public string Password = "";
        public DatabaseInfo()
        {

        }
    }
}
