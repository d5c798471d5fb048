/// <summary>
/// The same on an event panel, where baseGuizi steps sit one level deeper.
/// </summary>
public class Event_guiziContl : guiziContl
{
}
