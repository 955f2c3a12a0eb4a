using UnityEngine;

// La escopeta se agarra y se suelta como el bambú. Cargada con un cartucho, dispara hacia donde mira la cámara
public class Escopeta : Arma
{
    public override void accion_general()
    {
        base.accion_general();
        ObjetosEnMano.activar_elemento(ObjetosEnMano.escopeta, "E_Escopeta");

        // El arma en mano es la escopeta del modelo en mano
        Cartera.cartera.arma_en_mano = ObjetosEnMano.escopeta.GetComponent<Escopeta>();
    }

    public override void accion_secundaria(bool expulsarHaciaAdelante)
    {
        base.accion_secundaria(expulsarHaciaAdelante);
        Cartera.cartera.arma_en_mano = null;
    }

    // Carga el arma que el jugador tiene en mano
    public void asignar_cartucho()
    {
        Cartera.cartera.arma_en_mano.cargada = true;
    }

    // Si está cargada, la descarga y dispara. Un hueso alcanzado recibe el golpe, como con un dardo
    public override void disparar()
    {
        if (cargada)
        {
            cargada = false;
            Transform camara = FindFirstObjectByType<Camara>().transform;
            if (Physics.Raycast(camara.position, camara.forward, out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("Estatico", "Elemento", "ElementoConColision", "Hueso"))
                && hit.transform.CompareTag("Hueso"))
            {
                hit.transform.GetComponent<Hueso>().aplicar_fuerza(camara.forward);
                FindFirstObjectByType<AvisoPsicopataDespierte>().Activar();
            }
        }
    }
}
