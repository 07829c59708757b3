// Stand-in for the LocalNotification plug-in (Android local notifications), not the vendor's code: it records what is sent.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode { Inexact }

    public record Notification(int id, long delay, long timeout, string title, string message, bool repeating);

    public static List<Notification> Sent = new List<Notification>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        // Only records the call, where the plug-in schedules an Android notification; colour,
        // sound, vibration, lights and icon are dropped.
        Sent.Add(new Notification(id, delay, 0, title, message, false));
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Sent.Add(new Notification(id, delay, timeout, title, message, true));
    }
}
