/// <summary>
/// The digital controls' lever: a stick that only moves one way.
/// </summary>
public class Lever : Joystick
{
}
