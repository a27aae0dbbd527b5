// Stand-in for UnityEngine.UI (uGUI) and UnityEngine.Events: widgets keep and report their values; events call their listeners.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    /// <summary>
    /// Unlike Unity's UnityEvent&lt;T0&gt;, this stub has no AddListener, so nothing can subscribe
    /// and Invoke calls no listeners.
    /// </summary>
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : UIBehaviour { }


    public class Slider : Selectable
    {
        float current;
        /// <summary>
        /// Setting minValue or maxValue here leaves the current value as it is, whereas uGUI clamps
        /// it to the new range at once.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        /// Clamped to [minValue, maxValue]; a change tells the listeners.
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        bool on;
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        int current;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        /// Clamped to the options there are, as uGUI does.
        public int value
        {
            get => current;
            set
            {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
        public void AddOptions(List<OptionData> list) => options.AddRange(list);
        public void AddOptions(List<string> list) { foreach (var s in list) options.Add(new OptionData(s)); }
    }

}

namespace UnityEngine.AI
{
    /// Keeps its destination and speed; nothing walks the path.
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
    }
}
