/// <summary>
/// Menu is the zero value, so an unset Scene field reads as Menu.
/// </summary>
public enum Scene
{
    Menu,
    Main
}
