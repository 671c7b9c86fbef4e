using UnityEngine;

/// <summary>
/// On the GameLogic object: the intocave and outside zones switch the scenery between the cave and
/// the outside.
/// </summary>
public class alpha_controller : MonoBehaviour {

	public GameObject CaveScenery;
	public GameObject OutsideScenery;

	/// <summary>
	/// "intocave" shows the cave and hides the outside; "outside" does the reverse.
	/// </summary>
	public void SwitchScene(string SceneName)
	{
		CaveScenery.SetActive(SceneName == "intocave");
		OutsideScenery.SetActive(SceneName == "outside");
	}
}
