namespace CopyPolice
{
    public static class Sett
    {
        /// <summary>
        /// The program's one current settings, made with the field defaults.
        /// </summary>
        public static settings getSettings = new settings();
    }
}
