/*
 * Checks that TrimSpace maps null to empty and trims spaces and tabs, and that ReplaceUnsafeChars
 * escapes an ampersand only once.
 */
using DarkTonic.MasterAudio;
using Xunit;

public class UtilStringsTests
{
    [Fact]
    public void TrimsAndEscapesEachCharacterOnce()
    {
        Assert.Equal(string.Empty, UtilStrings.TrimSpace(null));
        Assert.Equal("a b", UtilStrings.TrimSpace("  a b \t"));
        Assert.Equal("&amp;&apos;&quot;x", UtilStrings.ReplaceUnsafeChars("&'\"x"));
    }
}
