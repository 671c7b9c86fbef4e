using UnityEngine;

/// <summary>
/// On-screen joystick, found by GameLogic under the tag "joysticks". position is the stick's offset
/// from the centre of its touch zone.
/// </summary>
public class Joystick : MonoBehaviour {

	public Rect TouchZone;
	public Vector2 position;

	/// <summary>
	/// Takes the rect as the new touch zone and puts the stick back to the centre.
	/// </summary>
	public void ResetJoystick(Rect zone)
	{
		TouchZone = zone;
		position = Vector2.zero;
	}
}
