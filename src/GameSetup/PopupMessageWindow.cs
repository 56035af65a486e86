namespace GameSetup
{
    /// <summary>
    /// A message for the player; nothing shows it.
    /// </summary>
    public class PopupMessageWindow
    {
        public PopupMessageWindow(string message)
        { }
    }
}
