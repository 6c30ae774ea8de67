/// <summary>
/// The level chosen on the level preview, kept for the screens that follow it.
/// </summary>
public static class TmpData
{
    public static int _iLevelId;
    public static string _sLevelPath;
}
