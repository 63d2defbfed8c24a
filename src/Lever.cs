/// <summary>
/// The digital controls' lever, put back where it woke like any stick.
/// </summary>
public class Lever : Joystick
{
}
