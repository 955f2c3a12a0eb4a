// Sustituto del motor Unity: el bucle de cuadros (Awake, OnEnable, Start, Update, LateUpdate, rutinas,
// Invoke), la carga de escenas y la salida en texto que reemplaza a la pantalla y los parlantes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public const float DURACION_CUADRO = 1f / 60f;
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Coroutine> rutinas = new List<Coroutine>();
        private static readonly List<(float tiempo, Action accion)> programados = new List<(float, Action)>();
        private static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), (MethodInfo metodo, Type parametro)> metodos = new Dictionary<(Type, string), (MethodInfo, Type)>();
        private static readonly HashSet<string> teclas = new HashSet<string>();
        internal static bool construyendo;
        private static string escenaPendiente;

        // Cada línea que el juego muestra u oye; AlImprimir la lleva además a la consola del anfitrión
        public static readonly List<string> lineas = new List<string>();
        public static Action<string> AlImprimir;
        public static bool terminado;

        public static void Imprimir(string linea)
        {
            lineas.Add(linea);
            AlImprimir?.Invoke(linea);
        }

        // El primer objeto vivo con ese nombre, activo o no
        public static GameObject Buscar(string nombre) => objetos.FirstOrDefault(go => go.name == nombre);

        public static void RegistrarEscena(string nombre, Action construir) => escenas[nombre] = construir;

        // Deja el mundo estático como al arrancar
        public static void Reiniciar()
        {
            foreach (GameObject go in objetos.ToArray()) Destruir(go);
            objetos.Clear(); rutinas.Clear(); programados.Clear(); escenas.Clear(); teclas.Clear(); lineas.Clear();
            Fisica.Reiniciar();
            Time.time = 0; Time.frameCount = 0;
            escenaPendiente = null; terminado = false; construyendo = false;
            QualitySettings.nivel = 0;
        }

        public static void CargarEscena(string nombre)
        {
            foreach (GameObject go in objetos.ToArray()) if (go.transform.parent == null && !go.persistente) Destruir(go);
            Imprimir("escena: " + nombre);
            construyendo = true;
            int desde = objetos.Count;
            try { escenas[nombre](); }
            finally { construyendo = false; }
            foreach (GameObject go in objetos.Skip(desde).ToArray()) if (go.activeInHierarchy) Despertar(go, false);
        }
        internal static void PedirEscena(string nombre) => escenaPendiente = nombre;

        public static void PresionarTecla(string tecla) => teclas.Add(tecla);
        internal static bool TeclaPresionada(string tecla) => teclas.Contains(tecla);

        // Un cuadro fijo de 1/60 s
        public static void Cuadro()
        {
            Time.frameCount++;
            Time.time += DURACION_CUADRO;
            foreach (MonoBehaviour mb in Activos())
            {
                if (mb.iniciado || !mb.despierto) continue;
                mb.iniciado = true;
                Llamar(mb, "Start");
            }
            // The physics step and the WaitForFixedUpdate resumptions run exactly once per frame,
            // and the frame is always 1/60 s, whereas Unity runs its fixed step on its own
            // timestep, zero or more times per frame.
            Fisica.Paso();
            Reanudar(r => r.rutina.Current is WaitForFixedUpdate);
            foreach (MonoBehaviour mb in Activos()) if (mb.iniciado && !mb.destruido) Llamar(mb, "Update");
            foreach (var p in programados.Where(p => p.tiempo <= Time.time + 0.0001f).ToList())
            {
                programados.Remove(p);
                p.accion();
            }
            Reanudar(Lista);
            foreach (MonoBehaviour mb in Activos()) if (mb.iniciado && !mb.destruido) Llamar(mb, "LateUpdate");
            Reanudar(r => r.rutina.Current is WaitForEndOfFrame);
            teclas.Clear();
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                escenaPendiente = null;
                CargarEscena(nombre);
            }
        }

        public static void Esperar(float segundos)
        {
            for (int i = 0; i < Mathf.RoundToInt(segundos / DURACION_CUADRO) && !terminado; i++) Cuadro();
        }

        private static List<MonoBehaviour> Activos()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject go in objetos.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.componentes) if (c is MonoBehaviour mb && mb.enabled) lista.Add(mb);
            }
            return lista;
        }

        internal static void Despertar(GameObject go, bool conHijos)
        {
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destruido || !go.activeInHierarchy) continue;
                if (!mb.despierto) { mb.despierto = true; Llamar(mb, "Awake"); }
                if (mb.enabled && !mb.encendido && !mb.destruido && go.activeInHierarchy) Encender(mb, true);
            }
            foreach (AudioSource fuente in go.GetComponents<AudioSource>()) if (go.activeInHierarchy) fuente.Despertar();
            if (conHijos) foreach (Transform hijo in go.transform.hijos.ToArray()) if (hijo.gameObject.activeSelf) Despertar(hijo.gameObject, true);
        }

        internal static void Apagar(GameObject go)
        {
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.encendido) Encender(mb, false);
                mb.StopAllCoroutines();
            }
            foreach (Transform hijo in go.transform.hijos.ToArray()) if (hijo.gameObject.activeSelf) Apagar(hijo.gameObject);
        }

        internal static void Encender(MonoBehaviour mb, bool valor)
        {
            if (mb.encendido == valor) return;
            mb.encendido = valor;
            Llamar(mb, valor ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Takes effect at once and sends neither OnDisable nor OnDestroy to the scripts, whereas
        /// Unity waits until the end of the frame to destroy the object and sends both messages.
        /// </summary>
        internal static void Destruir(GameObject go)
        {
            if (go.destruido) return;
            foreach (Transform hijo in go.transform.hijos.ToArray()) Destruir(hijo.gameObject);
            go.destruido = true;
            foreach (Component c in go.componentes)
            {
                c.destruido = true;
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            objetos.Remove(go);
        }

        // Los métodos de mensaje se buscan por nombre y con cualquier acceso, primero en la clase más derivada
        private static (MethodInfo metodo, Type parametro) Buscar(Type tipo, string nombre)
        {
            if (metodos.TryGetValue((tipo, nombre), out var encontrado)) return encontrado;
            MethodInfo m = null;
            for (Type t = tipo; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length <= 1);
            return metodos[(tipo, nombre)] = (m, m?.GetParameters().FirstOrDefault()?.ParameterType);
        }

        internal static bool Llamar(MonoBehaviour mb, string nombre, object valor = null)
        {
            var (m, parametro) = Buscar(mb.GetType(), nombre);
            if (m == null) return false;
            try
            {
                object resultado = m.Invoke(mb, parametro == null ? null : new[] { Convertir(valor, parametro) });
                if (resultado is IEnumerator rutina && nombre == "Start") mb.StartCoroutine(rutina);
            }
            catch (TargetInvocationException e)
            {
                Imprimir("excepción: " + e.InnerException.GetType().Name + " en " + mb.GetType().Name + "." + nombre + ": " + e.InnerException.Message);
            }
            return true;
        }

        private static object Convertir(object valor, Type tipo) =>
            valor == null || tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo, System.Globalization.CultureInfo.InvariantCulture);

        // SendMessage: devuelve cuántos componentes lo recibieron
        public static int EnviarMensaje(GameObject go, string metodo, object valor = null)
        {
            int recibidos = 0;
            foreach (MonoBehaviour mb in go.componentes.OfType<MonoBehaviour>().ToArray()) if (Llamar(mb, metodo, valor)) recibidos++;
            return recibidos;
        }

        internal static void Programar(float tiempo, Action accion) => programados.Add((tiempo, accion));

        internal static Coroutine IniciarRutina(MonoBehaviour duenio, IEnumerator rutina)
        {
            Coroutine c = new Coroutine { duenio = duenio, rutina = rutina };
            rutinas.Add(c);
            Avanzar(c);
            return c;
        }

        private static void Avanzar(Coroutine c)
        {
            try
            {
                if (!c.rutina.MoveNext()) { c.terminada = true; return; }
            }
            catch (Exception e)
            {
                c.terminada = true;
                Imprimir("excepción: " + e.GetType().Name + " en " + c.duenio.GetType().Name + ": " + e.Message);
                return;
            }
            c.cuadro = Time.frameCount;
            if (c.rutina.Current is WaitForSeconds w) c.hasta = Time.time + w.segundos;
        }

        private static bool Lista(Coroutine r)
        {
            object actual = r.rutina.Current;
            if (actual is WaitForFixedUpdate || actual is WaitForEndOfFrame) return false;
            if (actual is WaitForSeconds) return r.hasta <= Time.time + 0.0001f;
            if (actual is Coroutine otra) return otra.terminada;
            return r.cuadro < Time.frameCount;
        }

        private static void Reanudar(Func<Coroutine, bool> lista)
        {
            foreach (Coroutine r in rutinas.ToArray())
            {
                if (!r.terminada && !r.duenio.destruido && lista(r)) Avanzar(r);
                if (r.terminada || r.duenio.destruido) rutinas.Remove(r);
            }
        }
    }
}
