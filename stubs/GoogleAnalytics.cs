// Plain stand-in for the Google Analytics plug-in: nothing is sent; each event is printed on one line.
using System;

public class GoogleAnalytics
{
    public static void recordEvent(string name) => Console.WriteLine("Analytics: " + name);
}
