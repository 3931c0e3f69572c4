// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events), which can't be had here: only the
// members the scripts call.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Selectable : Component
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            UnityAction listeners;

            public void AddListener(UnityAction call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field here; Unity's Slider.value clamps to its min and max and raises
        /// onValueChanged.
        /// </summary>
        public float value;
    }
}
