using UnityEngine;

/// <summary>
/// On a trap zone: walking in sets the trap off. The trap object is tagged "trap", so bumping it
/// then costs life once (gatherer.OnControllerColliderHit).
/// </summary>
public class TrapActivator : MonoBehaviour {

	public GameObject Trap;

	public void EnableTrap()
	{
		Trap.SetActive(true);
	}
}
