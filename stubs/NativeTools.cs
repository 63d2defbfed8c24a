// Plain stand-in for the native device plug-in: the Android toast is printed on one line.
using System;

public class NativeTools
{
    public static void doToast(string text) => Console.WriteLine("Android toast: " + text);
}
