using System;
using System.Collections;
using UnityEngine;

// El psicópata: patrulla, acude a los ruidos, persigue al jugador que ve y lo ataca cuando lo alcanza
public class Psicopata : MonoBehaviour
{
    // A quién persigue
    public enum PersiguiendoA { Jugador, Ruido }

    // Velocidad al caminar
    public float velocidad = 2f;

    // Segundos que queda desmayado
    public float tiempoDormir = 30f;

    // Segundos que espera en el lugar de una alerta
    public float tiempoAlerta = 3f;

    // Puntos que recorre en orden al patrullar
    public Transform[] puntosDePatrulla;

    // Desde donde mira
    public Transform ojos;

    [HideInInspector] public bool desmayado;
    [HideInInspector] public bool atacando;
    [HideInInspector] public bool inmovil;
    [HideInInspector] public bool persiguiendo;
    [HideInInspector] public Agitacion agitacion;
    [HideInInspector] public Vector3 destino;
    [HideInInspector] public PersiguiendoA persiguiendoA;

    private Func<IEnumerator> estadoActual;
    private Coroutine rutina;
    private Voz voz;
    private Jugador jugador;

    private void Awake()
    {
        agitacion = FindObjectOfType<Agitacion>();
        voz = FindObjectOfType<Voz>();
        jugador = FindObjectOfType<Jugador>();
    }

    // Empieza patrullando
    private void Start()
    {
        activar_estado(EstadoPatrulla);
    }

    // Camina en línea recta hacia el destino, mirando hacia donde va, salvo que no pueda moverse
    private void Update()
    {
        if (desmayado || inmovil || atacando) return;

        Vector3 objetivo = new Vector3(destino.x, transform.position.y, destino.z);
        if (Vector3.Distance(objetivo, transform.position) > 0.01f)
        {
            transform.rotation = Quaternion.LookRotation(objetivo - transform.position);
        }
        transform.position = Vector3.MoveTowards(transform.position, objetivo, velocidad * Time.deltaTime);
    }

    private bool llego()
    {
        return Vector3.Distance(new Vector3(destino.x, transform.position.y, destino.z), transform.position) < 0.1f;
    }

    // Cambia de estado, salvo que ya esté en él. Pide la voz del estado: 0 patrulla, 1 persecución, 2 alerta
    public void activar_estado(Func<IEnumerator> estado)
    {
        if (estado == estadoActual) return;

        if (rutina != null) StopCoroutine(rutina);
        estadoActual = estado;

        persiguiendo = estado.Method.Name == nameof(EstadoPersecucion);
        if (persiguiendo) agitacion.activada = true;

        voz.SolicitarVoz(persiguiendo ? 1 : estado.Method.Name == nameof(EstadoAlerta) ? 2 : 0);

        rutina = StartCoroutine(estado());
    }

    public IEnumerator EstadoPatrulla()
    {
        for (int i = 0; ; i = (i + 1) % puntosDePatrulla.Length)
        {
            destino = puntosDePatrulla[i].position;
            while (!llego()) yield return null;
        }
    }

    // Va al destino, espera unos segundos y vuelve a patrullar
    public IEnumerator EstadoAlerta()
    {
        while (!llego()) yield return null;
        yield return new WaitForSeconds(tiempoAlerta);
        activar_estado(EstadoPatrulla);
    }

    // Va al destino que la vista le actualiza. Al llegar, queda en alerta allí
    public IEnumerator EstadoPersecucion()
    {
        while (!llego()) yield return null;
        activar_estado(EstadoAlerta);
    }

    // Un ruido lo lleva en alerta a ese lugar; si ya está en alerta, la empieza de nuevo allí. Durante una persecución solo si así se pide
    public void nuevo_ruido(Transform lugar, bool durantePersecucion = false)
    {
        if (desmayado || inmovil || atacando) return;
        if (persiguiendo && !durantePersecucion) return;

        actualizar_destino(lugar.position, PersiguiendoA.Ruido);
        if (estadoActual?.Method.Name == nameof(EstadoAlerta)) estadoActual = null;
        activar_estado(EstadoAlerta);
    }

    public void actualizar_destino(Vector3 posicion, PersiguiendoA a)
    {
        destino = posicion;
        persiguiendoA = a;
    }

    // Ataca una sola vez: el jugador ya no se mueve, aparecen la sangre y el fin, y la vista gira hacia él
    public void atacar()
    {
        if (atacando || desmayado) return;
        atacando = true;

        jugador.movimiento_estado(false);
        UI_Canvas.ui_canvas.estado_ui_de_movimiento(false);
        UI_Canvas.ui_canvas.sangre.SetActive(true);
        UI_Canvas.ui_canvas.game_over.SetActive(true);

        Mirar_A mirar = FindObjectOfType<Camara>().GetComponent<Mirar_A>();
        if (mirar != null) mirar.activado = true;
    }

    // Rayo desde sus ojos hasta el objetivo en esas capas
    public RaycastHit raycast_hit(Vector3 objetivo, int capas)
    {
        Physics.Raycast(ojos.position, objetivo - ojos.position, out RaycastHit hit, Vector3.Distance(ojos.position, objetivo), capas);
        return hit;
    }

    // Queda desmayado unos segundos y luego vuelve a patrullar
    public void desmayar()
    {
        desmayado = true;
        StartCoroutine(Despertar());
    }

    private IEnumerator Despertar()
    {
        yield return new WaitForSeconds(tiempoDormir);
        desmayado = false;
        activar_estado(EstadoPatrulla);
    }
}
