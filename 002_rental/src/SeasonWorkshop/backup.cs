using System;
using System.IO;
using System.Linq;
using IxraFen.Database;

namespace SeasonWorkshop
{
    /// <summary>
    /// Database backups into the "backup" folder beside the executable. A file database is
    /// copied; MS SQL writes its own backup through DBController.BackupDatabase. File names start
    /// with the date and time (yyyyMMdd_HHmmss), so name order is age order.
    /// </summary>
    public static class backup
    {
        /// <summary>
        /// How many backups RemoveBackup keeps.
        /// </summary>
        public const int KeepCount = 7;

        /// <summary>
        /// Runs before the main menu: backs up at most once a day (setting "backup_date"). The
        /// date is saved only after a successful backup, and nothing here may stop the start.
        /// </summary>
        public static void Backup()
        {
            try
            {
                string _Today = rental.Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd");
                if (String.Compare(_Today, rental.Common.GetSetting("backup_date", ""), true) > 0 && BackupDirect())
                {
                    rental.Common.SetSetting("backup_date", _Today);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Backs up now; true on success.
        /// </summary>
        public static bool BackupDirect()
        {
            try
            {
                DatabaseInfo _Info = rental.Common.GetDatabaseInfo();
                string _Folder = rental.Common.GetAppPath("backup");
                Directory.CreateDirectory(_Folder);
                string _Stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");

                if (_Info.Type == DatabaseType.MSSql.ToString())
                {
                    return rental.Common.DBController.BackupDatabase(_Info.Database, Path.Combine(_Folder, _Stamp + "_" + _Info.Database + ".bak"));
                }

                File.Copy(_Info.Server, Path.Combine(_Folder, _Stamp + "_" + Path.GetFileName(_Info.Server)), true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes all but the newest KeepCount backups.
        /// </summary>
        public static void RemoveBackup()
        {
            string _Folder = rental.Common.GetAppPath("backup");
            if (!Directory.Exists(_Folder)) return;

            foreach (string _File in Directory.GetFiles(_Folder).OrderByDescending(_Name => Path.GetFileName(_Name), StringComparer.Ordinal).Skip(KeepCount))
            {
                try
                {
                    File.Delete(_File);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
