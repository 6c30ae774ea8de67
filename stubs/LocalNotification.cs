// Stand-in for the local notification plug-in, a device service not to be had here: nothing is
// scheduled on a device; each notification is logged and kept in Scheduled.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode { ExactAndAllowWhileIdle }

    public static readonly List<(int id, long delay, string title, string message)> Scheduled = new List<(int, long, string, string)>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        Scheduled.Add((id, delay, title, message));
        Debug.Log("Notification " + id + " in " + delay + " s: " + title + " - " + message);
    }
}
