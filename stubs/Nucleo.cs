// Sustituto del motor Unity (UnityEngine): objetos, componentes, jerarquía y el ciclo de mensajes.
// Unity no puede correr aquí; esto hace su parte de forma sencilla para que los scripts de src/ funcionen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string texto) { } }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minimo, int maximo) { } }

    public class Object
    {
        public string name;
        internal bool destruido;
        private int id;

        // Cada ejecución numera desde otro punto, así un número guardado no vale en la siguiente
        private static int ultimoId = new System.Random().Next(1, 1 << 30);
        private static readonly Dictionary<int, WeakReference<Object>> porId = new Dictionary<int, WeakReference<Object>>();
        public int GetInstanceID()
        {
            if (id == 0) porId[id = ++ultimoId] = new WeakReference<Object>(this);
            return id;
        }
        internal static Object PorId(int id) => porId.TryGetValue(id, out var r) && r.TryGetTarget(out Object o) && o ? o : null;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destruido;
        public static bool operator ==(Object a, Object b)
        {
            bool vivoA = a, vivoB = b;
            return vivoA && vivoB ? ReferenceEquals(a, b) : vivoA == vivoB;
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object otro ? this == otro : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Any object, a component included, counts as destroyed and equal to null at once, and no
        /// OnDisable or OnDestroy is sent, whereas Unity waits until after the current Update loop
        /// and sends those messages.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) Motor.Destruir(go);
            else if (o is Component c) { c.destruido = true; c.gameObject.componentes.Remove(c); }
            else if (!ReferenceEquals(o, null)) o.destruido = true;
        }

        /// <summary>
        /// Given a child, this stub marks the child's whole root as persistent, whereas Unity only
        /// keeps root objects and warns when it is given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component c ? c.gameObject : o as GameObject;
            go.transform.root.gameObject.persistente = true;
        }

        public static T FindObjectOfType<T>() => FindFirstObjectByType<T>();
        public static T FindFirstObjectByType<T>()
        {
            foreach (GameObject go in Motor.objetos.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.componentes) if (c is T t) return t;
            }
            return default;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> componentes = new List<Component>();
        internal bool persistente;
        private bool activo = true;

        public GameObject(string nombre, params Type[] tipos)
        {
            name = nombre;
            transform = tipos.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            componentes.Add(transform);
            Motor.objetos.Add(this);
            foreach (Type t in tipos) if (t != typeof(RectTransform)) AddComponent(t);
        }
        public GameObject() : this("New Game Object") { }

        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public void SetActive(bool valor)
        {
            if (activo == valor) return;
            bool antes = activeInHierarchy;
            activo = valor;
            if (Motor.construyendo) return;
            if (!antes && activeInHierarchy) Motor.Despertar(this, true);
            else if (antes && !activeInHierarchy) Motor.Apagar(this);
        }

        /// <summary>
        /// Compares against any string, so an undefined tag just gives false here, whereas Unity
        /// reports an undefined tag as an error.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tipo)
        {
            Component c = (Component)Activator.CreateInstance(tipo);
            c.gameObject = this;
            componentes.Add(c);
            if (!Motor.construyendo && activeInHierarchy) Motor.Despertar(this, false);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in componentes) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform.hijos)
            {
                T t = hijo.gameObject.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string metodo, object valor = null) => Motor.EnviarMensaje(this, metodo, valor);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string metodo, object valor = null) => gameObject.SendMessage(metodo, valor);
    }

    public class Behaviour : Component
    {
        private bool habilitado = true;
        public bool enabled
        {
            get => habilitado;
            set
            {
                if (habilitado == value) return;
                habilitado = value;
                if (this is MonoBehaviour mb && mb.despierto && gameObject.activeInHierarchy) Motor.Encender(mb, value);
            }
        }
        public bool isActiveAndEnabled => habilitado && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado, encendido;

        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciarRutina(this, rutina);
        public void StopCoroutine(Coroutine rutina) { if (rutina != null) rutina.terminada = true; }
        public void StopAllCoroutines() { foreach (Coroutine r in Motor.rutinas) if (r.duenio == this) r.terminada = true; }
        public void Invoke(string metodo, float tiempo) => Motor.Programar(Time.time + tiempo, () => { if (this) Motor.Llamar(this, metodo); });
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour duenio;
        internal IEnumerator rutina;
        internal bool terminada;
        // Cuadro en que cedió y, si espera segundos, hasta cuándo
        internal int cuadro;
        internal float hasta;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        private Transform padre;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => padre;
            set
            {
                Vector3 pos = position, escala = lossyScale;
                Quaternion rot = rotation;
                padre?.hijos.Remove(this);
                padre = value;
                padre?.hijos.Add(this);
                position = pos;
                rotation = rot;
                Vector3 escalaPadre = padre == null ? Vector3.one : padre.lossyScale;
                localScale = new Vector3(escala.x / escalaPadre.x, escala.y / escalaPadre.y, escala.z / escalaPadre.z);
            }
        }
        public void SetParent(Transform nuevo) => parent = nuevo;
        public bool IsChildOf(Transform otro) => ReferenceEquals(this, otro) || (padre != null && padre.IsChildOf(otro));
        public Transform root => padre == null ? this : padre.root;
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.TransformPoint(localPosition);
            set => localPosition = padre == null ? value : padre.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }
        public Vector3 lossyScale => padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), escala = lossyScale;
            return new Vector3(local.x / escala.x, local.y / escala.y, local.z / escala.z);
        }
        public void LookAt(Transform objetivo) => LookAt(objetivo.position);
        public void LookAt(Vector3 punto) => rotation = Quaternion.LookRotation(punto - position);
    }

    public class RectTransform : Transform { }
}
