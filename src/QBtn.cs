using UnityEngine;

/// <summary>
/// Button script: a click plays the click sound and hands the button's name to its panel under
/// msgName.
/// </summary>
public class QBtn : MonoBehaviour
{
	public string msgName;

	void OnClick()
	{
		Messenger.Broadcast("buttonClick");
		Messenger<string>.Broadcast(msgName, gameObject.name);
	}
}
