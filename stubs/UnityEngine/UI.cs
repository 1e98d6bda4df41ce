// A stand-in for the Unity engine: the UI components the scripts use.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool IsActive() { return isActiveAndEnabled; }
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        string value = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>Setting a different text fires onValueChanged with it.</summary>
        public string text
        {
            get { return value; }
            set
            {
                string newValue = value ?? "";
                if (newValue == this.value) return;
                this.value = newValue;
                onValueChanged.Invoke(newValue);
            }
        }
    }
}
