using UnityEngine;

/// <summary>
/// Shows the newest notification, "type: item", for notificationTime seconds.
/// </summary>
public class guiController : MonoBehaviour {

	public float notificationTime = 3f;
	string notification;
	float notificationLeft;

	public void getNotification(string type, string item){
		notification = type + ": " + item;
		notificationLeft = notificationTime;
	}

	void Update () {
		notificationLeft -= Time.deltaTime;
	}

	void OnGUI () {
		if (notificationLeft > 0){
			GUI.Label(new Rect(10, 10, 300, 30), notification);
		}
	}
}
