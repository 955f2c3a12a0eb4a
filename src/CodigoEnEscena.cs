using UnityEngine;

public class CodigoEnEscena : MonoBehaviour
{
    [Header("iTownGamePlay")]
    public GameObject iTownGamePlay;

    [Header("RageElixir")]
    public GameObject RageElixir;

    // Start is called before the first frame update
    void Start()
    {
        Analizar();
    }

    void Analizar()// Metodo para saber que pintura activar
    {
        DesactivarTodo();

        string codigo = EstadoJuego.estadoJuego.codigoEnEscena;

        switch (codigo)
        {
            case "ITOWN":
                iTownGamePlay.SetActive(true);
                break;

            case "RAGEX":
                RageElixir.SetActive(true);
                break;
        }
    }


    void DesactivarTodo()
    {
        // desactivar todo
        iTownGamePlay.SetActive(false);
        RageElixir.SetActive(false);
    }
}
