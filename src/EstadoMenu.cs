/*
 * Runs the menu scene. It plays the selection sounds through the one AudioSource fetched in Awake,
 * and shows the panels after a delay using coroutines. It turns the difficulty dropdown into a
 * lock count. Jugar then writes the accepted code and that count into the persistent EstadoJuego
 * and loads the game scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

// Dificultades del juego, en el orden del desplegable
public enum Dificultad { Facil, Normal, Dificil }

// El estado de la escena del menú
public class EstadoMenu : MonoBehaviour
{
    public GameObject carpeta;
    public GameObject opciones;
    public GameObject codigoCartel;
    public GameObject selectorDeDificultad;
    public TMP_Dropdown desplegableDificultad;
    public Toggle bloqueosAdicionalesCheck;

    private AudioSource fuente;

    private void Awake()
    {
        fuente = GetComponent<AudioSource>();
    }

    // 1: seleccionar, 2: seleccionar_2
    public void reproducir_sonido_seleccionar(int sonido, float volumen)
    {
        // Any value other than 1 picks seleccionar_2. Every call plays on the same source, so Play
        // restarts it and cuts off a sound still playing.
        fuente.clip = sonido == 1 ? Sonidos.sonidos.seleccionar : Sonidos.sonidos.seleccionar_2;
        fuente.volume = volumen;
        fuente.Play();
    }

    public void ActivarCarpeta(float retraso)
    {
        StartCoroutine(Activar(carpeta, retraso));
    }

    public void ActivarOpciones(float retraso)
    {
        StartCoroutine(Activar(opciones, retraso));
    }

    /// <summary>
    /// The coroutine belongs to this component, so if the menu object is disabled or destroyed
    /// before the delay ends, the panel stays hidden.
    /// </summary>
    private IEnumerator Activar(GameObject objeto, float retraso)
    {
        yield return new WaitForSeconds(retraso);
        objeto.SetActive(true);
    }

    public void DesactivarCodigoCartel()
    {
        codigoCartel.SetActive(false);
    }

    public void selector_de_dificultad_desplegado()
    {
        reproducir_sonido_seleccionar(1, 0.5f);
        selectorDeDificultad.SetActive(true);
    }

    public int Dificultad()
    {
        return desplegableDificultad.value;
    }

    // Fácil 3, normal 4, difícil 5
    public int BloqueosPorDificultad()
    {
        // This uses the dropdown index as it is, so the options must stay in the Facil, Normal,
        // Dificil order. For example, Dificil is index 2, which gives 3 + 2 = 5 locks.
        return 3 + Dificultad();
    }

    // Pasa el código aceptado y los bloqueos al juego y lo carga
    public void Jugar()
    {
        // EstadoJuego survives the scene load, so the values must be written into it before
        // LoadScene. With no AdministradorCodigo the game gets an empty code.
        EstadoJuego.estadoJuego.codigoEnEscena = AdministradorCodigo.administradorCodigo != null ? AdministradorCodigo.administradorCodigo.codigo : string.Empty;
        EstadoJuego.estadoJuego.bloqueos = BloqueosPorDificultad();
        SceneManager.LoadScene("EscenaJuego");
    }
}
