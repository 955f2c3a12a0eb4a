// Sustituto de la física de Unity (UnityEngine): colisionadores como cajas escaladas por el transform,
// cuerpos con velocidad y gravedad, disparadores, choques, rayos y capas por nombre.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 Centro => Vector3.zero;
        internal virtual Vector3 Tamano => Vector3.one;

        // Caja alineada a los ejes del mundo que envuelve a la caja girada
        internal (Vector3 min, Vector3 max) Caja()
        {
            // Unity tests the oriented box itself, but here a rotated collider answers rays and
            // overlaps with its larger enclosing axis-aligned box.
            Vector3 c = transform.TransformPoint(Centro);
            Vector3 t = Vector3.Scale(Tamano, transform.lossyScale) * 0.5f;
            Quaternion q = transform.rotation;
            Vector3 ex = q * new Vector3(t.x, 0, 0), ey = q * new Vector3(0, t.y, 0), ez = q * new Vector3(0, 0, t.z);
            Vector3 e = new Vector3(Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x), Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y), Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
            return (c - e, c + e);
        }
        internal bool Participa => enabled && !destruido && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Centro => center;
        internal override Vector3 Tamano => size;
    }

    // La malla es un cubo unitario de relleno
    public class MeshCollider : Collider { }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Centro => center;
        /// <summary>
        /// A capsule is treated as a box here, so its corners count as hits that Unity's rounded
        /// capsule would miss.
        /// </summary>
        internal override Vector3 Tamano => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 linearVelocity;
        /// <summary>
        /// Paso stores angularVelocity but never applies it, so bodies never turn, unlike in Unity.
        /// </summary>
        public Vector3 angularVelocity;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class LayerMask
    {
        private static readonly List<string> capas = new List<string> { "Default" };
        /// <summary>
        /// An unknown name is added as a new layer and gets its index, where Unity returns -1.
        /// </summary>
        public static int NameToLayer(string nombre)
        {
            if (!capas.Contains(nombre)) capas.Add(nombre);
            return capas.IndexOf(nombre);
        }
        public static int GetMask(params string[] nombres) => nombres.Aggregate(0, (m, n) => m | (1 << NameToLayer(n)));
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origen, Vector3 direccion, float distancia = Mathf.Infinity, int capas = -1) =>
            Raycast(origen, direccion, out _, distancia, capas);

        /// <summary>
        /// The default mask of -1 covers every layer, while Unity's default skips the Ignore
        /// Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit hit, float distancia = Mathf.Infinity, int capas = -1)
        {
            hit = default;
            Vector3 d = direccion.normalized;
            float mejor = distancia;
            foreach (Collider c in Fisica.Colisionadores())
            {
                if ((capas & (1 << c.gameObject.layer)) == 0) continue;
                float t = Fisica.Entrada(c.Caja(), origen, d);
                if (t >= 0 && t <= mejor)
                {
                    mejor = t;
                    hit = new RaycastHit { collider = c, distance = t, point = origen + d * t };
                }
            }
            return hit.collider != null;
        }

        public static bool Linecast(Vector3 desde, Vector3 hasta, int capas = -1) =>
            Raycast(desde, hasta - desde, (hasta - desde).magnitude, capas);
    }

    internal static class Fisica
    {
        private static HashSet<(Collider, Collider)> disparos = new HashSet<(Collider, Collider)>();
        private static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

        internal static void Reiniciar() { disparos.Clear(); contactos.Clear(); }

        internal static List<Collider> Colisionadores()
        {
            List<Collider> lista = new List<Collider>();
            foreach (GameObject go in Motor.objetos)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.componentes) if (c is Collider col && col.enabled) lista.Add(col);
            }
            return lista;
        }

        // Distancia a la que el rayo entra en la caja; -1 si no la toca o si nace dentro de ella
        internal static float Entrada((Vector3 min, Vector3 max) caja, Vector3 o, Vector3 d)
        {
            float entra = float.NegativeInfinity, sale = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, mn = { caja.min.x, caja.min.y, caja.min.z }, mx = { caja.max.x, caja.max.y, caja.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-8f)
                {
                    if (oo[i] < mn[i] || oo[i] > mx[i]) return -1;
                    continue;
                }
                float t1 = (mn[i] - oo[i]) / dd[i], t2 = (mx[i] - oo[i]) / dd[i];
                entra = Math.Max(entra, Math.Min(t1, t2));
                sale = Math.Min(sale, Math.Max(t1, t2));
            }
            return entra <= sale && entra >= 0 ? entra : -1;
        }

        internal static bool Solapan((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        internal static void Paso()
        {
            List<Collider> todos = Colisionadores();
            HashSet<(Collider, Collider)> nuevosContactos = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody rb in Motor.objetos.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Rigidbody>()).ToList())
            {
                // Only OnCollisionEnter is sent for solid contacts here, whereas Unity also sends
                // OnCollisionStay and OnCollisionExit.
                if (rb.isKinematic || rb.destruido) continue;
                if (rb.useGravity) rb.linearVelocity += Physics.gravity * Motor.DURACION_CUADRO;
                Mover(rb, todos, nuevosContactos);
            }
            foreach (var (a, b) in nuevosContactos.Where(p => !contactos.Contains(p)).ToList())
            {
                Motor.EnviarMensaje(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                Motor.EnviarMensaje(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
            }
            contactos = nuevosContactos;

            HashSet<(Collider, Collider)> actuales = new HashSet<(Collider, Collider)>();
            var cajas = todos.Select(c => c.Caja()).ToArray();
            for (int i = 0; i < todos.Count; i++)
            {
                if (!todos[i].isTrigger) continue;
                for (int j = 0; j < todos.Count; j++)
                {
                    Collider a = todos[i], b = todos[j];
                    if (i == j || (b.isTrigger && j < i) || !Solapan(cajas[i], cajas[j])) continue;
                    Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rbb = b.GetComponentInParent<Rigidbody>();
                    if ((ra != null || rbb != null) && !ReferenceEquals(ra, rbb)) actuales.Add((a, b));
                }
            }
            foreach (var par in actuales) Avisar(par, disparos.Contains(par) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var par in disparos.Where(p => !actuales.Contains(p) && p.Item1.Participa && p.Item2.Participa).ToList()) Avisar(par, "OnTriggerExit");
            disparos = actuales;
        }

        private static void Avisar((Collider a, Collider b) par, string mensaje)
        {
            if (!par.a.Participa || !par.b.Participa) return;
            Motor.EnviarMensaje(par.a.gameObject, mensaje, par.b);
            if (par.a.Participa && par.b.Participa) Motor.EnviarMensaje(par.b.gameObject, mensaje, par.a);
        }

        // Avanza en pasos cortos; al tocar un colisionador sólido el cuerpo se detiene donde lo tocó
        private static void Mover(Rigidbody rb, List<Collider> todos, HashSet<(Collider, Collider)> nuevosContactos)
        {
            Collider[] propios = rb.GetComponents<Collider>().Where(c => c.enabled && !c.isTrigger).ToArray();
            Vector3 desplazamiento = rb.linearVelocity * Motor.DURACION_CUADRO;
            Transform t = rb.transform;
            if (propios.Length == 0) { t.position += desplazamiento; return; }
            // Los sólidos no se mueven mientras este cuerpo avanza: sus cajas se calculan una vez
            var solidos = todos.Where(c => !c.isTrigger && !propios.Contains(c) && !c.transform.IsChildOf(t)).ToDictionary(c => c, c => c.Caja());
            Func<Collider, bool> toca = s => propios.Any(p => Solapan(p.Caja(), solidos[s]));
            var yaDentro = solidos.Keys.Where(toca).ToList();
            int pasos = Math.Max(1, (int)Math.Ceiling(desplazamiento.magnitude / 0.05f));
            for (int i = 0; i < pasos; i++)
            {
                Vector3 antes = t.position;
                t.position = antes + desplazamiento / pasos;
                var tocados = solidos.Keys.Where(s => !yaDentro.Contains(s) && toca(s)).ToList();
                if (tocados.Count == 0) continue;
                // A touch puts the body back one step and zeroes all its velocity, so it neither
                // slides nor bounces as it would in Unity.
                t.position = antes;
                rb.linearVelocity = Vector3.zero;
                foreach (Collider s in tocados) nuevosContactos.Add((propios[0], s));
                return;
            }
        }
    }
}
