// Stand-in for the local-notification plugin: no device schedules anything; registering writes the
// reminder that would be scheduled.
using System;

public class NotificationManager
{
    /// <summary>In seconds.</summary>
    public const int INTERVAL_EVERY_DAY = 24 * 60 * 60;

    public class NotificationTime
    {
        public readonly DateTime time;

        public NotificationTime(DateTime time)
        {
            this.time = time;
        }
    }

    static NotificationManager instance;
    string caption = string.Empty;

    public static NotificationManager Instance()
    {
        return instance ?? (instance = new NotificationManager());
    }

    public void SetCaptian(string caption)
    {
        this.caption = caption;
    }

    public void RegisterNotification(NotificationTime time, int interval, int id, bool sound, string message)
    {
        Console.WriteLine("Notification " + id + " every " + interval + " s from " + time.time.ToString("HH:mm")
            + (sound ? " with sound: " : ": ") + caption + " - " + message);
    }
}
