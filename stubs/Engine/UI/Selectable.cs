// Stand-in for the engine's UI controls (Selectable, Button, Slider, InputField): state and events, no drawing.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
        public bool IsInteractable() => interactable;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float _value;

        /// <summary>Clamped to 0..1; a change invokes onValueChanged.</summary>
        public float value { get => _value; set => Set(value); }

        void Set(float v)
        {
            // The range is fixed here, whereas Unity's Slider clamps to its minValue..maxValue,
            // which only default to 0..1.
            v = Mathf.Clamp01(v);
            if (v == _value) return;
            _value = v;
            onValueChanged.Invoke(v);
        }
    }

    public class InputField : Selectable
    {
        string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
    }
}
