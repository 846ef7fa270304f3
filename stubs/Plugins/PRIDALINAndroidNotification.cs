// Stand-in for PRIDALIN's device notification plugin (PRIDALINAndroidNotification).
// It prints the notification instead of scheduling it on a device.
using UnityEngine;

public class PRIDALINAndroidNotification : PRIDALIN.PRIDALINSingleton<PRIDALINAndroidNotification> {
	public void ScheduleLocalNotification(string title, string message)
	{
		Debug.Log("Notification: " + title + " - " + message);
	}
}
