using UnityEngine;

/// <summary>
/// Shows the end-of-level dialogs that TimeController asks for.
/// </summary>
public class GameDialogs : MonoBehaviour 
{
	public GameObject dia_success;
	public GameObject dia_timesUp;

	public void Dia_Success()
	{
		dia_success.SetActive(true);
	}

	public void Dia_TimesUp()
	{
		dia_timesUp.SetActive(true);
	}
}
