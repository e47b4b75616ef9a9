// Stand-in for the hidden string table that the shipped build reads its strings from by number.
// It decodes nothing: each string is the number itself, as text.
public sealed class ResourceText
{
    public static string ia(int id)
    {
        return id.ToString();
    }
}
