using UnityEngine;

/// <summary>
/// The main menu's Feedback and More buttons. Both addresses are placeholders: set them to the
/// publisher's before a release.
/// </summary>
public class AGameUtils {

	public static string feedbackAddress = "feedback@example.com";
	public static string moreAppsUrl = "market://search?q=pub:example";

	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:" + feedbackAddress + "?subject=Feedback");
	}

	public static void moreAppsLink()
	{
		Application.OpenURL(moreAppsUrl);
	}
}
