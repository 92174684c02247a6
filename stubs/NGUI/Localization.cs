// Stand-in for NGUI's Localization: only the chosen language's name is kept; no text tables here.
public static class Localization
{
    public static string language = "English";
}
