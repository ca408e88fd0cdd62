// Stand-in for the prime31 Etcetera plugin's EtceteraAndroid (native alerts on Android). Nothing
// is shown: the alert is kept in EtceteraManager.alerts and the host answers one of its buttons.
public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		EtceteraManager.show(title, message, positiveButton, negativeButton);
	}
}
