using UnityEngine;

// Script que controla los comportamientos de la botella de alcohol lanzado que tiene el jugador en su mano opcional. Como va a ser cargado es un type de objeto... sí está claro XD
public class Botella : Objeto
{   
    // Elementos de qué tipo puedo recojer
    public enum Tipo{Tipo_1, Tipo_2, Tipo_3};

    // Su tipo seleccionado desde el inspector
    public Tipo tipo;

    // El comportamiento general de la botella, en este caso, aparecer en mano del jugador
    public override void accion_general() {
        // Llama la acción lógica general heredada
        base.accion_general();

        // Toma el nombre del elemento que va a aparecer de la lista anterior enumerador
        string elemento = "E_Botella_" + (((int)tipo) + 1).ToString();

        // Segun el tipo que sea
        switch(tipo)
        {
            // De la lista busca al objeto botella en mano para activarlo en el juego
            case Tipo.Tipo_1: ObjetosEnMano.activar_elemento(ObjetosEnMano.botella_1, elemento); break;
            // De la lista busca al objeto botella en mano para activarlo en el juego
            case Tipo.Tipo_2: ObjetosEnMano.activar_elemento(ObjetosEnMano.botella_2, elemento); break;
            // De la lista busca al objeto botella en mano para activarlo en el juego
            case Tipo.Tipo_3: ObjetosEnMano.activar_elemento(ObjetosEnMano.botella_3, elemento); break;
        }
    }

    // El comportamiento lógico secundario que es básicamente el lanzar
    public override void accion_secundaria(bool expulsarHaciaAdelante) {base.accion_secundaria(expulsarHaciaAdelante);}
}
