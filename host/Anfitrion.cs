// El anfitrión: hace la parte de Unity sobre el motor sustituto. Arma las escenas, empieza en el menú
// y juega los comandos del jugador, uno por línea, con un cuadro después de cada uno.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Anfitrion
{
    /// <summary>
    /// Main wires printing to the console, builds the menu, then runs one command per input line.
    /// Motor.terminado is checked before each read, so once a command ends the game no further line
    /// is consumed, and the loop also stops when input runs out.
    /// </summary>
    public static void Main()
    {
        Motor.AlImprimir = Console.WriteLine;
        Iniciar();
        string linea;
        while (!Motor.terminado && (linea = Console.ReadLine()) != null) Ejecutar(linea);
    }

    /// <summary>
    /// Order matters here: the engine is reset first, then the scene builders are registered by
    /// name, and only then can the menu be loaded by that name.
    /// </summary>
    public static void Iniciar()
    {
        Motor.Reiniciar();
        Escenas.Registrar();
        Motor.CargarEscena("EscenaMenu");
    }

    public static void Ejecutar(string linea)
    {
        linea = linea.Trim();
        // Blank lines and lines starting with '#' are skipped entirely and do not advance a frame.
        if (linea.Length == 0 || linea.StartsWith("#")) return;
        // Runs of spaces collapse, so "tecla   w" gives ["tecla", "w"]. partes[0] always exists
        // because the trimmed line is not empty.
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // Comando returns true when it rejected the command, and that rejection skips the
            // frame. An exception instead falls to the catch, and the frame still runs.
            if (Comando(partes[0], partes.Skip(1).ToArray())) return;
        }
        catch (Exception e)
        {
            // When the exception wraps another one, the inner message is printed because it names
            // the real cause.
            Motor.Imprimir("excepción: " + (e.InnerException ?? e).Message);
        }
        // Exactly one frame runs after each accepted command, or after one that threw, unless the
        // game has ended.
        if (!Motor.terminado) Motor.Cuadro();
    }

    // Devuelve verdadero si el comando no se pudo dar
    private static bool Comando(string comando, string[] args)
    {
        // "tecla" needs exactly one argument. Any other count falls through to "comando
        // desconocido", because "tecla" is not in conObjeto.
        if (comando == "tecla" && args.Length == 1) { Motor.PresionarTecla(args[0]); return false; }
        // The number is parsed with the invariant culture, so "0.5" works under any locale. Text
        // that is not a number also ends in "comando desconocido".
        if (comando == "esperar" && args.Length == 1 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
        {
            Motor.Esperar(segundos);
            return false;
        }
        // Every remaining command names an object as its first argument, and that object is looked
        // up before the switch.
        string[] conObjeto = { "clic", "mirar", "ir", "escribir", "elegir", "mensaje", "activar", "ver" };
        if (!conObjeto.Contains(comando) || args.Length == 0) return Decir("comando desconocido: " + comando);
        GameObject go = Motor.Buscar(args[0]);
        if (go == null) return Decir("no hay ningún objeto " + args[0]);
        switch (comando)
        {
            case "clic":
                // A click is refused if the object is inactive in the hierarchy or if any Graphic
                // on it is disabled or not a raycast target. Otherwise each IPointerDownHandler
                // gets one event. If there are none, nothing happens but a frame still runs.
                if (!go.activeInHierarchy || go.GetComponents<Graphic>().Any(g => !g.enabled || !g.raycastTarget)) return Decir(go.name + " no se puede tocar");
                foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                break;
            case "mirar":
                if (!Object.FindObjectOfType<FP_CameraLook>().Mirar(go.transform.position)) return Decir("la vista no se puede mover");
                break;
            case "ir":
                Transform jugador = Object.FindObjectOfType<FP_Controller>().transform;
                Vector3 desde = go.transform.position, hacia = jugador.position - desde;
                hacia.y = 0;
                // The player is placed one unit from the target, horizontally, on the side the
                // player already stands. For example, with the target at (0,1,0) and the player at
                // (3,1,4), hacia is (3,0,4), normalized to (0.6,0,0.8), which gives the
                // destination (0.6,1,0.8). Within 0.01 of the target, forward is used instead.
                Vector3 destino = desde + (hacia.magnitude < 0.01f ? Vector3.forward : hacia.normalized);
                destino.y = jugador.position.y;
                if (!jugador.GetComponent<FP_Controller>().Mover(destino)) return Decir("el jugador no se puede mover");
                break;
            case "escribir":
                InputField campo = go.GetComponent<InputField>();
                if (campo == null) return Decir(go.name + " no es un campo de texto");
                // The remaining words are joined with single spaces. onEndEdit is then raised as
                // if the user had finished typing.
                campo.text = string.Join(" ", args.Skip(1));
                campo.onEndEdit.Invoke(campo.text);
                break;
            case "elegir":
                if (args.Length < 2 || !int.TryParse(args[1], out int n)) return Decir("falta el número");
                if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown lista) lista.value = n;
                else if (go.GetComponent<Toggle>() is Toggle check)
                {
                    if (!check.interactable) return Decir(go.name + " está bloqueado");
                    // A toggle is switched on only for 1; any other number switches it off. A
                    // dropdown takes n as its index directly.
                    check.isOn = n == 1;
                }
                else return Decir(go.name + " no tiene opciones");
                break;
            case "mensaje":
                if (args.Length < 2) return Decir("falta el método");
                // The third word becomes a bool if it reads true or false, and a float otherwise.
                // Other text makes float.Parse throw, which Ejecutar reports. With no third word
                // the value is null.
                object valor = args.Length < 3 ? null : bool.TryParse(args[2], out bool b) ? b : float.Parse(args[2], CultureInfo.InvariantCulture);
                // SetActive needs a true/false third word, since casting null to bool throws.
                if (args[1] == "SetActive") go.SetActive((bool)valor);
                else if (Motor.EnviarMensaje(go, args[1], valor) == 0) return Decir(go.name + " no recibe " + args[1]);
                break;
            case "activar":
                go.SetActive(true);
                break;
            case "ver":
                Ver(go);
                break;
        }
        return false;
    }

    /// <summary>
    /// Decir prints the text and returns true, so a caller can reject a command in one statement.
    /// </summary>
    private static bool Decir(string linea)
    {
        Motor.Imprimir(linea);
        return true;
    }

    // Si está activo, su posición y los campos y propiedades públicos de tipo simple de cada componente
    private static void Ver(GameObject go)
    {
        Motor.Imprimir(go.name + ": activo=" + go.activeInHierarchy + " posición=" + go.transform.position);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Members kept are public instance fields, plus readable non-indexed properties,
            // declared on a Component subclass; this leaves out inherited Object and Component
            // members. enabled is added back, and isActiveAndEnabled is dropped.
            var miembros = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => (m is FieldInfo || m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0)
                    && (m.DeclaringType.IsSubclassOf(typeof(Component)) && m.DeclaringType != typeof(Component) || m.Name == "enabled"))
                .Where(m => m.Name != "isActiveAndEnabled");
            string texto = "";
            foreach (MemberInfo m in miembros)
            {
                Type tipo = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
                // Only primitives, enums, strings, Color and Unity object references are printed;
                // every other type is skipped.
                if (!(tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(Color) || typeof(Object).IsAssignableFrom(tipo))) continue;
                object v = m is FieldInfo fi ? fi.GetValue(c) : ((PropertyInfo)m).GetValue(c);
                // A Unity reference prints as its GameObject's name for components, or as its own
                // name otherwise. Unity's bool conversion turns a destroyed or missing object into
                // "null".
                if (v is Object o) v = o ? (o is Component oc ? oc.gameObject.name : o.name) : "null";
                // Floats keep up to three decimals in invariant form: 0.75f prints "0.75", and
                // 1.23456f prints "1.235".
                texto += " " + m.Name + "=" + (v is float r ? r.ToString("0.###", CultureInfo.InvariantCulture) : v ?? "null");
            }
            Motor.Imprimir("  " + c.GetType().Name + ":" + texto);
        }
    }
}
