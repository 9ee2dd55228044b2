/// <summary>
/// Open is the zero value, so an unset Scene field reads as Open.
/// </summary>
public enum Scene
{
    Open,
    Main
}
