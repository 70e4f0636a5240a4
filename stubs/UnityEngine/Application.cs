// Stand-in for Unity's Application and Debug: quitting ends the player's run; a log line is printed.
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
