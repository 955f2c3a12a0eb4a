using UnityEngine;

// El script controla al elemento baúl que, si se le coloca la llave, lo va a abrir para asignarle una tarea específica
// Ej. Si es el primer baúl, el que lo abra marca un avance en el juego XD
public class Baul : Elemento
{
    // Animator del elemento
    private Animator animator;

    // Marca si ha sido abierto
    [HideInInspector]
    public bool abierto;

    protected override void Awake() {
        base.Awake(); // llama el awake original
        this.animator = GetComponentInParent<Animator>(); // carga el animator
    }

    /// <summary>
    /// The open action is offered only while the wallet holds a LlaveOxidada.
    /// </summary>
    private void Update()
    {
        // Procedimiento para saber si lleva la llave en la cartera para abrir
        if(Cartera.cartera.contiene<LlaveOxidada>()) { asignar_accion(Accion.Agarrar, true); }
        else{ asignar_accion(Accion.SinAccion, true); }
    }
    // En caso de abrir normalmente
    public override void accion_general()
    {
        // Abre al baúl
        this.animator.Play("Abrir");

        // El sonido de colocado de la llave
        AudioSource.PlayClipAtPoint(Sonidos.sonidos.baul_abrir, transform.position, 0.35f);
        // Set after the animation starts and never cleared in this class.
        this.abierto = true;
    }
}
