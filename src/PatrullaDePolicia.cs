/*
 * Plays the siren first after 60 to 179 s, then repeats it every 180 to 239 s, restarting it if it
 * is still playing.
 */
using UnityEngine;

public class PatrullaDePolicia : MonoBehaviour
{
    public AudioSource patrullaDePolicia;

    private void Start()
    {
        Invoke(nameof(Reproducir), Random.Range(60, 180));
    }

    private void Reproducir()
    {
        if (patrullaDePolicia.isPlaying)
        {
            patrullaDePolicia.Stop();
        }
        patrullaDePolicia.Play();
        Invoke(nameof(Reproducir), Random.Range(180, 240));
    }
}
