// Stands in for UnityEngine.EventSystems: keeps which object has the keyboard focus.
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		GameObject selected_object;
		public void SetSelectedGameObject(GameObject selected) { selected_object = selected; }
	}
}
