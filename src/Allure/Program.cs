using System;

namespace Allure
{
    public static class Program
    {
        static void Main()
        {
            using (var game = new Game1())
            {
                // A machine with no pad can stand one in, driven from the numeric keypad.
                if (Environment.GetEnvironmentVariable("ALLURE_VIRTUAL_PAD") == "1")
                    Stubs.VirtualGamePad.Attach(game);
                game.Run();
            }
        }
    }
}
