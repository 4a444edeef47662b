namespace DarkTonic.MasterAudio
{
    public static class UtilStrings
    {
        public static string TrimSpace(string untrimmed)
        {
            // Null or empty input returns an empty string, never null.
            if (string.IsNullOrEmpty(untrimmed))
            {
                return string.Empty;
            }
            return untrimmed.Trim();
        }

        public static string ReplaceUnsafeChars(string source)
        {
            // Ampersands go first, so the & inside &apos; and &quot; is not escaped a second time.
            source = source.Replace("&", "&amp;");
            source = source.Replace("'", "&apos;");
            source = source.Replace("\"", "&quot;");

            return source;
        }
    }
}
