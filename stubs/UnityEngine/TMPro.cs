// Stand-in for the Unity engine: the TextMesh Pro components (text, input field, dropdown).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        string value = "";
        public UnityEvent<string> onValueChanged { get; set; } = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit { get; set; } = new UnityEvent<string>();
        public UnityEvent<string> onSelect { get; set; } = new UnityEvent<string>();
        public UnityEvent<string> onDeselect { get; set; } = new UnityEvent<string>();

        /// <summary>Setting a different text raises onValueChanged with it.</summary>
        public string text
        {
            get => value;
            set
            {
                value ??= "";
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>True while it is the selected object.</summary>
        public bool isFocused => EventSystem.current.currentSelectedGameObject == gameObject;

        /// <summary>
        /// This stub selects the field at once, which raises onSelect through the EventSystem;
        /// Unity's TMP_InputField only flags activation here and carries it out in its next update.
        /// </summary>
        public void ActivateInputField() => EventSystem.current.SetSelectedGameObject(gameObject);

        internal override void OnSelected() => onSelect.Invoke(value);
        internal override void OnDeselected() => onDeselect.Invoke(value);
    }

    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text { get; set; }
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        int selected;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public UnityEvent<int> onValueChanged { get; set; } = new UnityEvent<int>();

        /// <summary>Setting a different value (clamped to the options) raises onValueChanged; no options, no change.</summary>
        public int value
        {
            get => selected;
            set
            {
                if (value == selected || options.Count == 0) return;
                selected = Math.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(selected);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
        }
    }
}
