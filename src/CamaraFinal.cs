/*
 * Runs the ending cinematic. Final waits one second, then Abrir reparents this camera under a
 * fresh object at the origin. Abrir also disables the player and the Psicopata, enables the
 * animator, shows the in-hand mujer model and plays Cinematica_1. activar_pantalla_negra shows the
 * UI black screen, and the private cambiar_de_escena loads EscenaSalida. Being private,
 * cambiar_de_escena can only be reached by name, for example from an animation event or Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamaraFinal : MonoBehaviour
{
    Jugador jugador;
    Psicopata psicopata;
    Animator animator;
    PuertaFinal puertaFinal;
    AudioSource fuente;

    private void Awake()
    {
        jugador = FindObjectOfType<Jugador>();
        psicopata = FindObjectOfType<Psicopata>();
        animator = GetComponent<Animator>();
        puertaFinal = FindObjectOfType<PuertaFinal>();
        fuente=FindObjectOfType<Camara>().GetComponent<AudioSource>();
    }

    public void Final()
    {
        Invoke("Abrir", 1f);
    }

    void Abrir()
    {
        // Crear un nuevo GameObject vacío
        GameObject nuevoGameObject = new GameObject("Entidad");

        // Mover el GameObject a la posición (0, 0, 0)
        nuevoGameObject.transform.position = Vector3.zero;
        // The new parent and zeroed position give the animator a known frame at the origin, so the
        // cinematic does not depend on where the camera was.
        transform.parent = nuevoGameObject.transform;
        transform.position=Vector3.zero;

        jugador.gameObject.SetActive(false);
        psicopata.gameObject.SetActive(false);
        animator.enabled = true;
        ObjetosEnMano.activar_elemento(ObjetosEnMano.mujer);
        animator.Play("Cinematica_1");
    }

    public void activar_pantalla_negra()
    {
        UI_Canvas.ui_canvas.pantalla_negra.SetActive(true);
    }

    void cambiar_de_escena()
    {
        SceneManager.LoadScene("EscenaSalida");
    }
}
