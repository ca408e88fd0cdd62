// Stand-in for the prime31 Etcetera plugin's manager: the event that brings an alert's answer
// back to the game. Alerts from EtceteraBinding and EtceteraAndroid are kept here; the host
// answers one with answer(buttonText), which raises alertButtonClickedEvent with that button's text.
using System;
using System.Collections.Generic;

public static class EtceteraManager
{
	public class Alert
	{
		public string title;
		public string message;
		public string[] buttons;
		// The button the host answered, null while unanswered.
		public string answer;
	}

	public static event Action<string> alertButtonClickedEvent;

	// Host's handle: every alert shown, in order.
	public static List<Alert> alerts = new List<Alert>();

	internal static void show(string title, string message, params string[] buttons)
	{
		alerts.Add(new Alert { title = title, message = message, buttons = buttons });
	}

	// Host's handle: the latest unanswered alert with that button is answered with it.
	public static void answer(string buttonText)
	{
		for (int i = alerts.Count - 1; i >= 0; i--)
		{
			Alert a = alerts[i];
			if (a.answer == null && Array.IndexOf(a.buttons, buttonText) >= 0)
			{
				a.answer = buttonText;
				if (alertButtonClickedEvent != null) alertButtonClickedEvent(buttonText);
				return;
			}
		}
		throw new InvalidOperationException("No alert waits with the button " + buttonText);
	}
}
