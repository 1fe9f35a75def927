// Plain stand-in for the Unity engine's UI, not Unity itself: only the members the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>The value is clamped to its range and rounded when whole, and each change is raised.</summary>
    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            private readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call) => listeners.Add(call);

            internal void Invoke(float value)
            {
                foreach (var listener in listeners.ToArray()) listener(value);
            }
        }

        private float _minValue, _maxValue = 1, _value;
        private bool _wholeNumbers;

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float minValue { get => _minValue; set { _minValue = value; Set(_value); } }
        public float maxValue { get => _maxValue; set { _maxValue = value; Set(_value); } }
        public bool wholeNumbers { get => _wholeNumbers; set { _wholeNumbers = value; Set(_value); } }
        public float value { get => _value; set => Set(value); }

        private void Set(float input)
        {
            var clamped = input < _minValue ? _minValue : input > _maxValue ? _maxValue : input;
            if (_wholeNumbers) clamped = MathF.Round(clamped);
            if (clamped == _value) return;
            _value = clamped;
            onValueChanged.Invoke(clamped);
        }
    }
}
