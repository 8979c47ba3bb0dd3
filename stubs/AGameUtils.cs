// Stand-in for the feedback-mail plugin: starts a feedback mail by opening a mailto: link.
using UnityEngine;

public static class AGameUtils
{
	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:?subject=Feedback");
	}
}
