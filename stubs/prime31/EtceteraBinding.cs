// Stand-in for the prime31 Etcetera plugin's EtceteraBinding (native alerts on iOS). Nothing is
// shown: the alert is kept in EtceteraManager.alerts and the host answers one of its buttons.
public static class EtceteraBinding
{
	public static void showAlertWithTitleMessageAndButton(string title, string message, string buttonTitle)
	{
		EtceteraManager.show(title, message, buttonTitle);
	}
}
