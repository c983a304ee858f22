public class StringCleanUtility
{
    public static string CleanString(string input)
    {
        // Null and empty input are returned unchanged.
        if (string.IsNullOrEmpty(input)) return input;
        
        // Trim surrounding whitespace and remove zero-width spaces
        return input.Replace("\u200B", "").Trim();
    }
}
