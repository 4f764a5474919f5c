// 替身：代替 Unity 的 UI 套件（UnityEngine.UI、UnityEngine.Events、UnityEngine.EventSystems），只有遊戲用到的成員。
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public float fillAmount = 1f;
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    /// <summary>
    /// Dragging does nothing here, and content moves only when code sets its position. Unity's
    /// ScrollRect moves content in response to drag events.
    /// </summary>
    public class ScrollRect : Behaviour {
        public RectTransform content;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData { }

    public interface IBeginDragHandler {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler {
        void OnEndDrag(PointerEventData eventData);
    }
}
