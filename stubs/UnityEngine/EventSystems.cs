// Stands in for the Unity engine: the event system namespace that GameLogic imports; it uses no member.
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
