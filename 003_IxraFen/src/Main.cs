using System;

namespace IxraFen
{
    /// <summary>
    /// Registers the key the program passes for the library's own components; the database layer
    /// starts only once a key has been registered.
    /// </summary>
    public static class Main
    {
        private static String _Key = null;

        public static bool IsReady
        {
            get { return _Key != null; }
        }

        public static void Update(String pKey)
        {
            _Key = pKey ?? "";
        }
    }
}
