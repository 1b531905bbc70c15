// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: the widgets keep their values; the host
// delivers pointer, drag and drop events.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}
	public class Text : Graphic {
		public string text = "";
	}
	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1f;
	}
	public class InputField : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	/// <summary>
	/// PointerEventData has no members here, unlike Unity's, which carries the pointer position,
	/// delta and button.
	/// </summary>
	public class PointerEventData { }
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
