// Stand-in for the iPhone's native pop-up: prints the title and message instead of showing them.
public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message)
    {
        System.Console.WriteLine("[" + title + "] " + message);
    }
}
