// Sustituto de la interfaz de Unity (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) y de
// TextMesh Pro (TMPro): solo el estado y los eventos que leen los scripts; nada se dibuja.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T valor);

    public class UnityEvent<T>
    {
        private readonly List<UnityAction<T>> oyentes = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> oyente) => oyentes.Add(oyente);
        public void Invoke(T valor) { foreach (UnityAction<T> o in oyentes.ToArray()) o(valor); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }

    public class Toggle : Behaviour
    {
        private bool encendido;
        public bool interactable = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn
        {
            get => encendido;
            set
            {
                if (encendido == value) return;
                encendido = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        private int valor;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public int value
        {
            get => valor;
            set
            {
                // There is no options list here, so any integer is kept, while TMP_Dropdown clamps
                // value to its option indexes.
                if (valor == value) return;
                valor = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
