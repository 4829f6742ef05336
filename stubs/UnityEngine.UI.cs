// Stand-in for Unity's UI package (part of the engine, not rebuilt): the members the scripts use.
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;

		public bool IsInteractable()
		{
			return interactable;
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
