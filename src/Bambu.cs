using UnityEngine;

// Este script edita cómo será el lanzamiento de un objeto dardo
// Ojo también que mientras el espejo tiene que estar roto para que estos al ser recogidos sean capaces de aparecer en mano
public class Bambu : Arma
{
    // Cuánta fuerza aplica el bambú sobre el dardo
    public float fuerza = 20.0f;

    // Es el dardo guardado
    private Dardo dardo;

    // Es la referencia del espejo para marcarlo como roto y poder ser usado
    public Espejo espejo;

    // El tiempo en el cual se hizo el último disparo del bambú
    [HideInInspector]
    public float tiempoActualEnElUltimoDisparo;

    /// <summary>
    /// Pickup works only after the mirror breaks; it then registers this bamboo as the held weapon.
    /// </summary>
    public override void accion_general()
    {
        // Si el espejo se rompió
        if (this.espejo.ya_esta_roto)
        {
            // Llama al la función lógica
            base.accion_general();

            // Toma el elemento ligado al apuntado del jugador y lo establece en mano
            ObjetosEnMano.activar_elemento(ObjetosEnMano.bambu, "E_Bambu");

            // Guarda el bambú en mano como la arma en mano del jugador
            Cartera.cartera.arma_en_mano = ObjetosEnMano.bambu.GetComponent<Bambu>();
        }
    }

    // El lanzamiento depende del eje Z hacia donde apunte
    public override void accion_secundaria(bool expulsarHaciaAdelante) {
        // Llama la función lógica
        base.accion_secundaria(expulsarHaciaAdelante);

        // Quita esta referencia como la arma en que el jugador tiene en mano
        Cartera.cartera.arma_en_mano = null;
    }
    
    /// <summary>
    /// Checked every frame so the grab action appears as soon as the mirror reports broken.
    /// </summary>
    private void Update()
    {
        // Dependiendo del estado si el espejo está roto o no, permite agarrar
        if(espejo.ya_esta_roto) { asignar_accion(Accion.Agarrar, true); }
        else{ asignar_accion(Accion.SinAccion, true); }
    }

    // El disparo propiamente a realizar
    public override void disparar()
    {
        // En caso de estar cargada y disponer del dardo
        if (this.cargada)
        {
            // Deja al dardo de la misma manera que estaba al momento del agarre
            this.dardo.transform.localPosition = new Vector3(0f, 0f, -.15f);
            // Restores the loaded pose: 0.15 units behind the bamboo's origin, with no rotation.
            this.dardo.transform.localEulerAngles = Vector3.zero;
            this.dardo.gameObject.SetActive(true); // Lo Activa
            this.dardo.dardo_disparado = true; // Le avisa al dardo que fue lanzado

            // Toma como referencia cada componente del dardo
            Rigidbody rigidbody = this.dardo.GetComponent<Rigidbody>();
            Collider collider = this.dardo.GetComponent<Collider>();

            // Hace que que tenga físicas. Antes estaba en kinematic
            rigidbody.isKinematic = false;
            // Kinematic off and gravity on hand the dart to physics; a kinematic body would ignore
            // the velocity set next.
            rigidbody.useGravity = true;

            // Lo lanza hacia adelante
            rigidbody.linearVelocity = transform.forward * this.fuerza;

            // Descongela su collider físico para que interactue con los otros objetos
            collider.isTrigger = false;

            // Lo separa definitivamente
            this.dardo.transform.parent = null;

            // Marca esta arma como no cargada y su referencia la borra
            this.cargada = false;
            // With cargada false and dardo cleared, further calls do nothing until asignar_dardo
            // loads a dart again.
            this.dardo = null;

            // Marca el tiempo en que se hizo el disparo
            tiempoActualEnElUltimoDisparo = Time.time;

            // El sonido de lanzamiento
            AudioSource.PlayClipAtPoint(Sonidos.sonidos.lanzar_dardo, transform.position, 0.6f);
        }
    }

    // Carga al bambú con el dardo previamente asignado
    public void asignar_dardo(Dardo dardo)
    {
        // Asigna la referencia
        this.dardo = dardo;

        // Lo deja de padre para dejarlo escondido en el juego
        this.dardo.transform.parent = this.transform;

        // Marca esta arma como cargada
        this.cargada = true;
    }
}
