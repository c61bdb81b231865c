// Stand-in for the Google Analytics plugin: nothing is sent; each hit is written to standard output.
using System;

public class GoogleAnalyticsV4
{
    static GoogleAnalyticsV4 instance;

    public static GoogleAnalyticsV4 getInstance()
    {
        return instance ?? (instance = new GoogleAnalyticsV4());
    }

    public void LogScreen(string title)
    {
        Console.WriteLine("Analytics: screen " + title);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("Analytics: event " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
    }
}
