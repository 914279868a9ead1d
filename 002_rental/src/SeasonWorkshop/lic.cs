using System;

namespace SeasonWorkshop
{
    /// <summary>
    /// The application licence. A copy may open the main menu when it is registered (serial
    /// checked by Program.IsPasswordOk) or while its 30-day trial has not expired; otherwise
    /// Program shows the registration form instead. No key is made or accepted here.
    /// </summary>
    public class lic : IDisposable
    {
        /// <summary>
        /// Program replaces this with a loaded licence after login. The default instance has an
        /// empty Company, so modes that never load one can still read it.
        /// </summary>
        public static lic Licence = new lic(false);

        /// <summary>
        /// The "company" setting, the name the serial was made for; empty when not set.
        /// </summary>
        public string Company = "";

        /// <summary>
        /// With pLoad the company name is read from the settings at once, which needs the
        /// database connection.
        /// </summary>
        public lic(bool pLoad)
        {
            if (pLoad) Company = rental.Common.GetSetting("company", "");
        }

        public bool CheckShowForm()
        {
            return rental.Common.IsRegistered || !rental.Program.IsDateExpired();
        }

        /// <summary>
        /// Holds nothing to free; Company stays readable afterwards.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
