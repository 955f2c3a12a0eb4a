/*
 * Plays random voice lines for the Psicopata on one AudioSource, by requested state 0, 1 or 2. A
 * request is dropped while the Psicopata is attacking, fainted or still, and also at random about
 * half the time. The chosen clip starts 0.25 seconds after the request. Update stops the source in
 * those three states.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Voz : MonoBehaviour
{
    private Psicopata psicopata;
    
    public AudioSource fuente;

    public AudioClip[] estadoPatrulla;
    public AudioClip[] estadoAlerta;
    public AudioClip[] estadoPersecucion;
    public AudioClip[] estadoPatrullaYAlerta;
    public AudioClip[] estadoPatrullaYPersecucion;

    private int ultimoReproducido;
    private readonly System.Random rand = new System.Random();

    void Awake()
    {
        psicopata = FindObjectOfType<Psicopata>();
    }
    void Update() {
        if (psicopata.atacando || psicopata.desmayado || psicopata.inmovil)
        {
            fuente.Stop();
        }
    }
    public void SolicitarVoz(int estado)
    {
        if (psicopata.atacando || psicopata.desmayado || psicopata.inmovil) return;

        // rand.Next(0, 2) yields 0 or 1, so about half of all requests end here.
        if (rand.Next(0, 2) == 1)
        {
            return;
        }

        switch (estado)
        {
            // Each case draws from its own arrays and sets the clip at volume 0.275; cases 0 and 2
            // always restart playback with the new clip.
            case 0:
                PrepararFuente(0.275f, AudioAleatorio(new[]
                {
                    estadoPatrulla,
                    estadoPatrullaYAlerta,
                    estadoPatrullaYPersecucion

                }),true);

                Reproducir(true, false, 0);
                break;

            // A voice already playing keeps its clip; a silent source takes a chase clip. It
            // plays only when the source is silent and the last voice was not also case 1.
            case 1:

                PrepararFuente(0.275f, AudioAleatorio(new []
                {
                    estadoPersecucion,
                    estadoPatrullaYPersecucion
                }),!fuente.isPlaying);
                
                Reproducir(false, true, 1);

             
                break;

            case 2:

                PrepararFuente(0.275f, AudioAleatorio(new[]
                {
                    estadoAlerta,
                    estadoPatrullaYAlerta
                }),true);

                Reproducir(true, false, 2);

               
                break;
        }
    }

    private AudioClip AudioAleatorio(AudioClip[][] audios)
    {
        // Picks one array uniformly, then one clip inside it, so clips in shorter arrays come up
        // more often. With arrays of 2 and 8 clips, each clip of the first has a 1/4 chance and
        // each clip of the second 1/16. Each array needs at least one clip.
        int identificador = rand.Next(0, audios.Length);

        return audios[identificador][rand.Next(0, audios[identificador].Length)];
    }

    /// <summary>
    /// With forzarReinicio false it changes nothing and keeps the current clip and volume.
    /// </summary>
    private void PrepararFuente(float volumen, AudioClip audio, bool forzarReinicio)
    {
        if (forzarReinicio)
        {
            fuente.volume = volumen;
            fuente.clip = audio;
        }
    }

    private void Reproducir(bool forzarReinicio, bool reproduccionUnica, int identificador)
    {
        StartCoroutine(Reproducir_(forzarReinicio, reproduccionUnica, identificador));
    }

    private IEnumerator Reproducir_(bool forzarReinicio, bool reproduccionUnica, int identificador)
    {
        // Playback starts 0.25 s after the request, and another request in that time can replace
        // the clip before it plays.
        yield return new WaitForSeconds(0.25f);
        if (reproduccionUnica && ultimoReproducido == identificador)
        {           
            yield break;
        }

        // Without a forced restart, a clip already playing continues; with one, Play starts the
        // current clip again from the beginning.
        if (!forzarReinicio)
        {
            if (!fuente.isPlaying) fuente.Play();
        }
        else
        {            
            fuente.Play();
        }

         // Set only when playback was reached, so a skipped case 1 leaves the previous value in
         // place.
         ultimoReproducido = identificador;
    }
}
