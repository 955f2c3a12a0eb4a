using UnityEngine;

// La puerta de salida. Se abre cuando se desbloquearon tantas trabas como pide la dificultad
public class PuertaFinal : Elemento
{
    public static PuertaFinal puertaFinal;

    [HideInInspector] public int trabas_desbloqueadas;

    private Animator animator;
    private bool abierta;

    protected override void Awake()
    {
        base.Awake();
        puertaFinal = this;
        animator = GetComponentInParent<Animator>();
    }

    private void Update()
    {
        if (trabas_desbloqueadas >= EstadoJuego.estadoJuego.bloqueos && !abierta)
        {
            asignar_accion(Accion.Agarrar);
        }
        else
        {
            asignar_accion(Accion.SinAccion);
        }
    }

    // Abre la puerta, desvanece la música y comienza el final
    public override void accion_general()
    {
        abierta = true;
        animator.Play("Abrir");
        Musica.musica.DesvanecerMusica();
        FindFirstObjectByType<CamaraFinal>().Final();
    }
}
