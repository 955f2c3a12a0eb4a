using System.Collections;
using UnityEngine;

// El reloj de la noche: de las 12 AM (hora 0) hasta la última hora, la 5
public class EstadoEscena : MonoBehaviour
{
    public static EstadoEscena estadoEscena;

    public float segundosPorHora = 60f;

    public const int ULTIMA_HORA = 5;
    private int hora;

    private void Awake()
    {
        estadoEscena = this;
    }

    private void Start()
    {
        StartCoroutine(Reloj());
    }

    private IEnumerator Reloj()
    {
        while (hora < ULTIMA_HORA)
        {
            yield return new WaitForSeconds(segundosPorHora);
            hora++;

            // Vuelve a mostrar el cartel de la hora para que se actualice
            UI_Canvas.ui_canvas.hora.SetActive(false);
            UI_Canvas.ui_canvas.hora.SetActive(true);
        }
    }

    public int ObtenerHora()
    {
        return hora;
    }

    public string ObtenerHoraEnTexto()
    {
        return (hora == 0 ? 12 : hora) + ":00 AM";
    }
}
