using System;
using System.Diagnostics;
using System.IO;
using IxraFen.Database;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace rental.Tests
{
    /// <summary>
    /// Makes a fresh database file from memdbfee.sql (copied beside the test assembly) for each
    /// test, and opens a DBController on it the way Common.InitConnection does for the local
    /// VistaDB file (Common.GetDatabaseInfo without an INI "db" key).
    /// </summary>
    internal static class TestDb
    {
        private static int _Count = 0;

        public static String Folder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(TestDb).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// Creates a new database file with sqlite3 from memdbfee.sql and returns its path.
        /// </summary>
        public static String Create()
        {
            String _Dir = Path.Combine(Folder, "testdb");
            if (_Count == 0 && Directory.Exists(_Dir))
                Directory.Delete(_Dir, true);
            Directory.CreateDirectory(_Dir);
            String _File = Path.Combine(_Dir, String.Format("memdbfee_{0}_{1}.vdb3", Process.GetCurrentProcess().Id, ++_Count));

            String _Script = Path.Combine(Folder, "memdbfee.sql");
            ProcessStartInfo _Info = new ProcessStartInfo("sqlite3", String.Format("-bail \"{0}\" \".read '{1}'\"", _File, _Script));
            _Info.UseShellExecute = false;
            _Info.RedirectStandardError = true;
            using (Process _Process = Process.Start(_Info))
            {
                String _Error = _Process.StandardError.ReadToEnd();
                _Process.WaitForExit();
                if (_Process.ExitCode != 0)
                    throw new InvalidOperationException("sqlite3 failed: " + _Error);
            }
            return _File;
        }

        /// <summary>
        /// A DBController on a fresh database file, probed open as InitConnection does.
        /// </summary>
        public static DBController Open()
        {
            IxraFen.Main.Update("CORE-LICENSE-KEY");

            DatabaseInfo _Info = new DatabaseInfo();
            _Info.Type = DatabaseType.VistaDB.ToString();
            _Info.Server = Create();
            _Info.Database = "memdb_feemembership";
            _Info.User = "";
            _Info.Password = "";

            DBController _Controller = new DBController();
            _Controller.Init(_Info);
            using (_Controller.Open())
            {
            }
            return _Controller;
        }
    }
}
