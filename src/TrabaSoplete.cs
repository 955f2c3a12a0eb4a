/*
 * A pipe lock cut with the Soplete. The action starts a coroutine that plays the torch sound on
 * the camera's AudioSource and adds up time while the player stays within 2 units. After 2 seconds
 * the pipe is swapped for two cut pieces, the sound fades and one unlock is counted. Leaving range
 * earlier fades the sound and sets the hand item to "S_Soplete". en_proceso keeps a second
 * coroutine from starting while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrabaSoplete : Elemento
{
    private Jugador jugador;
    public GameObject caño_sano;
    public GameObject caño_cortado_1;
    public GameObject caño_cortado_2;

    private bool en_proceso;
    private bool cortado;
    private AudioSource audioSource;
    /// <summary>
    /// Handle of the running fade, kept so a new fade or a resumed cut can stop it;
    /// BajarGradualmente clears it when it finishes.
    /// </summary>
    private Coroutine bajarGradualmente;

    protected override void Awake()
    {
        base.Awake();        
        jugador = FindObjectOfType<Jugador>();
        audioSource = FindObjectOfType<Camara>().GetComponent<AudioSource>();
    }

    protected override void Start()
    {
        base.Start();
        caño_cortado_1.SetActive(false);
        caño_cortado_2.SetActive(false);
    }

    void Update()
    {
        if (Cartera.cartera.contiene<Soplete>() && !cortado) asignar_accion(Accion.Cortar);
        else asignar_accion(Accion.SinAccion);
    }

    public override void accion_general()
    {
        if (!en_proceso) StartCoroutine(cortar_caño());
    }

    private IEnumerator cortar_caño()
    {
        // Starts at zero on every run, so a cut broken off by walking away must be done again from
        // the start.
        float contador = 0;

        en_proceso = true;

        ObjetosEnMano.activar_elemento(ObjetosEnMano.soplete, "C_Soplete");
        
        // Checked every frame; at 60 fps, contador reaches 2 after about 120 frames in range.
        while (Vector3.Distance(jugador.transform.position, transform.position) < 2)
        {
            if (contador < 2)
            {
                // Stops any fade still running, so it cannot silence the torch sound that is about
                // to be played, and gives the torch sound back its full volume.
                if (bajarGradualmente != null)
                {
                    StopCoroutine(bajarGradualmente);
                    bajarGradualmente = null;
                    audioSource.volume = 1f;
                }

                // Started only when the source is idle, so the clip is not restarted every frame.
                if (!audioSource.isPlaying)
                {
                    audioSource.clip = Sonidos.sonidos.soplete;
                    audioSource.volume = 1f;
                    audioSource.Play();
                }

                contador += 1 * Time.deltaTime;
                yield return null;
            }
            else
            {
                // Success path: the fade is started here because the loop is left with yield break
                // and never reaches the fade after it.
                if (bajarGradualmente != null) StopCoroutine(bajarGradualmente);
                bajarGradualmente = StartCoroutine(BajarGradualmente());

                caño_sano.SetActive(false);
                caño_cortado_1.SetActive(true);
                caño_cortado_2.SetActive(true);              

                en_proceso = false;
                cortado = true;

                PuertaFinal.puertaFinal.trabas_desbloqueadas++;

                yield break;
            }
        }

        // Reached only when the player moves 2 units or more away before the cut completes.
        if(bajarGradualmente != null) StopCoroutine(bajarGradualmente);

        bajarGradualmente = StartCoroutine(BajarGradualmente());
        ObjetosEnMano.activar_elemento(ObjetosEnMano.soplete, "S_Soplete");
        en_proceso = false;
    }

    /// <summary>
    /// Fades linearly from the starting volume to zero over one second of tiempo, then stops the
    /// source. From volume 1, the volume is 0.5 after 0.5 s. A starting volume at or below 0.01
    /// skips the loop.
    /// </summary>
    private IEnumerator BajarGradualmente()
    {
        float volumenInicial = audioSource.volume;
        float tiempo = 0;

        while (audioSource.volume > 0.01f)
        {
            audioSource.volume = Mathf.Lerp(volumenInicial, 0, tiempo);
            tiempo += 1 * Time.deltaTime;
            yield return null;
        }

        // Sets zero exactly, because the loop exits at the first value at or below 0.01.
        audioSource.volume = 0;
        audioSource.Stop();
        bajarGradualmente = null;
    } 
}
