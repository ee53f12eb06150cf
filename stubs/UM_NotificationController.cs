// Stand-in for the mobile local-notification service: scheduling prints the notification.
using System;
using UnityEngine;

public class UM_NotificationController : MonoBehaviour {
	public void ScheduleLocalNotification (string title, string message, int seconds) {
		Console.WriteLine ("[notification] in " + seconds + " s: " + title + " - " + message);
	}
}
