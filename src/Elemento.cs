using UnityEngine;

// Superclase de todo elemento con el que el jugador puede interactuar
public class Elemento : MonoBehaviour
{
    // Acciones posibles. El controlador indexa sus iconos con ellas, por eso SinAccion va al final
    public enum Accion { Agarrar, Romper, Cortar, SinAccion }

    // Acción que ofrece el elemento. Por defecto, agarrar
    public Accion accion;

    protected virtual void Awake() { }

    protected virtual void Start() { }

    // Asigna la acción que ofrece. El forzado se acepta pero no cambia nada
    public void asignar_accion(Accion accion, bool forzar = false)
    {
        this.accion = accion;
    }

    // Lo que hace el elemento al usarlo
    public virtual void accion_general() { }

    // Lo que hace al soltarlo
    public virtual void accion_secundaria(bool expulsarHaciaAdelante) { }
}
