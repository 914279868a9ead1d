namespace SeasonWorkshopDrawing
{
    /// <summary>
    /// Registers the key the program passes for the drawing component. No rule for the key is
    /// known, so it is only kept; nothing in the canvas depends on it.
    /// </summary>
    public static class Main
    {
        public static string Key = "";

        public static void Update(string pKey)
        {
            Key = pKey ?? "";
        }
    }
}
