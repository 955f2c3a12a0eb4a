/*
 * Drives the game scene through Partida's text commands. Most tests call EnJuego to get from the
 * menu into the game, awake and able to move. They then walk, look, press keys and wait with Jugar
 * or Usar. Results are checked three ways: the state lines that Ver prints, the lines collected in
 * Motor.lineas, and components fetched with Componente. xUnit builds a new instance for each test,
 * so the Partida constructor gives every test its own temporary data folder and a freshly started
 * host. The waits give timed effects, such as animation events scheduled through Motor.Programar,
 * time to fire.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JuegoTests : Partida
{
    [Fact]
    public void AlDespertarElParpadoSeVaYVuelvenLosControles()
    {
        // Only 1 s is waited here, short of the 7 s EnJuego waits, so the eyelid is still up and
        // the joystick hidden. The later 6 s wait makes 1 + 6 = 7, after which the controls are
        // back.
        Jugar("clic BotonJugar1", "esperar 0.3", "clic BotonJugar2", "esperar 1");
        Assert.Contains("activo=True", Ver("Parpado"));
        Assert.Contains("activo=False", Ver("Joystick"));
        // Walking is refused while the eyelid is up, and the game reports it with this line.
        Jugar("ir Martillo");
        Assert.Contains("el jugador no se puede mover", Motor.lineas);

        Jugar("esperar 6");
        Assert.Contains("activo=False", Ver("Parpado"));
        Assert.Contains("activo=True", Ver("Joystick"));
        Assert.Contains("FP_Controller: enabled=True", Ver("Jugador"));
    }

    [Fact]
    public void MirarMuestraElIconoYAgarrarLlevaALaCarteraYCambiaLoQueHayEnMano()
    {
        EnJuego();
        Jugar("ir Tirador1", "mirar Tirador1");
        Assert.Contains("enabled=True sprite=icono_agarrar", Ver("IconoAccion"));
        // Tirador1 is opened before Pinza is looked at and taken.
        Jugar("tecla e", "mirar Pinza", "tecla e");
        Assert.Contains("objeto_en_mano=Pinza", Ver("Cartera"));
        // Once taken, the hand shows the E_ object and hides the one in the world.
        Assert.Contains("activo=True", Ver("E_Pinza"));
        Assert.Contains("activo=False", Ver("Pinza"));

        // Taking Martillo swaps what is in hand: E_Pinza hides, E_Martillo shows, and the world's
        // Pinza comes back.
        Usar("Martillo");
        Assert.Contains("objeto_en_mano=Martillo", Ver("Cartera"));
        Assert.Contains("activo=False", Ver("E_Pinza"));
        Assert.Contains("activo=True", Ver("E_Martillo"));
        Assert.Contains("activo=True", Ver("Pinza"));

        // Clicking Controlador while looking at Vestimenta removes it. Looking at Piso1 afterwards
        // offers no action, so the icon's image turns off.
        Jugar("ir Vestimenta", "mirar Vestimenta", "clic Controlador");
        Assert.Contains("activo=False", Ver("Vestimenta"));
        Jugar("mirar Piso1");
        Assert.Contains("Image: enabled=False", Ver("IconoAccion"));
    }

    [Fact]
    public void ArrojarLanzaLoQueHayEnManoYLaCaidaSuenaUnaVezYAtraeAlPsicopata()
    {
        EnJuego();
        Usar("Botella2");
        // The 1.5 s wait lets the bottle land. The test checks that the fall sound is logged
        // exactly once, that the psycho heads for the noise, and that the hand is empty.
        Jugar("mirar Escalera", "clic DejarCaer", "esperar 1.5");
        Assert.Equal(1, Veces("sonido: caida_botella"));
        Assert.Contains("persiguiendoA=Ruido", Ver("Psicopata"));
        Assert.Contains("objeto_en_mano=null", Ver("Cartera"));

        // El hueso va con la mano y cae poco delante del jugador, con R y con el botón de arrojar
        foreach (var (lugar, arrojar) in new[] { ("Tirador1", "tecla r"), ("Calefon", "clic BotonArrojar") })
        {
            Usar("Hueso1");
            Assert.Contains("hueso_en_mano=Hueso1", Ver("Cartera"));
            Jugar("ir " + lugar, "mirar PuntoPatrulla1", arrojar, "esperar 1");
            Assert.Contains("hueso_en_mano=null", Ver("Cartera"));
            Transform camara = Motor.Buscar("Camara").transform;
            // The bone's offset from the camera is flattened onto the ground plane before being
            // measured.
            Vector3 hacia = Motor.Buscar("Hueso1").transform.position - camara.position;
            hacia.y = 0;
            // The bone must land 0.3 to 1.5 units away. A dot product above 0.9 keeps it within
            // about 26 degrees of the camera's facing.
            Assert.InRange(hacia.magnitude, 0.3f, 1.5f);
            Assert.True(Vector3.Dot(hacia.normalized, camara.forward) > 0.9f);
        }
    }

    [Fact]
    public void ElBotonDeAgacharseAlternaYBajoUnTechoSigueAgachado()
    {
        EnJuego();
        // The button starts on the standing sprite. Pressing C crouches, the first click stands
        // the player up, and the second click crouches again.
        Assert.Contains("sprite=de_pie", Ver("Agacharse"));
        Jugar("tecla c");
        Assert.Contains("crouch=True", Ver("Jugador"));
        Jugar("clic Agacharse");
        Assert.Contains("sprite=de_pie", Ver("Agacharse"));
        Assert.Contains("crouch=False", Ver("Jugador"));
        Jugar("clic Agacharse");
        Assert.Contains("sprite=agachado", Ver("Agacharse"));

        // Under TechoBajo a click does not stand the player up, and the sprite stays crouched.
        Jugar("ir TechoBajo", "clic Agacharse");
        Assert.Contains("crouch=True", Ver("Jugador"));
        Assert.Contains("sprite=agachado", Ver("Agacharse"));
    }

    // Lleva el bambú cargado o la escopeta cargada hasta detrás del psicópata y le apunta al hueso
    private static void ApuntarAlHuesoDelPsicopata()
    {
        // Both shooting tests call this after loading their weapon, so a change to this route or
        // its timing affects both. Hueso2 is looked at a second time after 0.3 s.
        Jugar("esperar 7", "ir PuntoPatrulla1", "mirar Hueso2", "esperar 0.3", "mirar Hueso2");
    }

    [Fact]
    public void ElDardoQueDaEnElHuesoDesmayaAlPsicopataYAvisaCuantoDuerme()
    {
        EnJuego();
        // The first try leaves arma_en_mano null. The test takes Espejo before taking Bambu again
        // and loading it with Dardo, which also shows the fire button.
        Usar("Bambu");
        Assert.Contains("arma_en_mano=null", Ver("Cartera"));
        Usar("Espejo");
        Usar("Bambu");
        Usar("Dardo");
        Assert.Contains("cargada=True", Ver("E_Bambu"));
        Assert.Contains("Image: enabled=True", Ver("BotonDisparar"));

        ApuntarAlHuesoDelPsicopata();
        Jugar("tecla space", "esperar 0.5");
        Assert.Contains("desmayado=True", Ver("Psicopata"));
        // A hit leaves the dart parented to Hueso2.
        Assert.Equal("Hueso2", Motor.Buscar("Dardo").transform.parent.name);
        Jugar("esperar 2.1");
        // The wake-up warning shows about 2.1 s after the shot and is hidden 6 s later.
        Assert.Contains("text=You have 30 seconds until the enemy wakes up", Ver("TextoAviso"));
        Jugar("esperar 6");
        Assert.Contains("activo=False", Ver("TextoAviso"));
    }

    [Fact]
    public void LaEscopetaCargadaConUnCartuchoTambienLoDesmaya()
    {
        EnJuego();
        Usar("Escopeta");
        Usar("Cartucho");
        Assert.Contains("cargada=True", Ver("E_Escopeta"));
        ApuntarAlHuesoDelPsicopata();
        // This time the shot comes from the on-screen button. One cartridge gives one shot, so the
        // shotgun is unloaded afterwards.
        Jugar("clic BotonDisparar");
        Assert.Contains("desmayado=True", Ver("Psicopata"));
        Assert.Contains("cargada=False", Ver("E_Escopeta"));
    }

    [Fact]
    public void LosAcertijosSeResuelvenConSusHerramientas()
    {
        EnJuego();
        Usar("LlaveOxidada");
        Usar("Baul");
        Assert.Contains("abierto=True", Ver("Baul"));
        Usar("CajaDeMadera");
        Usar("Morza");
        // With Morza in hand, pressing E breaks the box. This shows LlaveAzul and makes a noise
        // that draws the psycho.
        Jugar("tecla e");
        Assert.Contains("sonido: caja_rompiendose", Motor.lineas);
        Assert.Contains("activo=True", Ver("LlaveAzul"));
        Assert.Contains("persiguiendoA=Ruido", Ver("Psicopata"));

        Usar("Codigo");
        Usar("Espejo");
        Assert.Contains("activo=True", Ver("EspejoRoto"));
        Usar("CajaFuerte");
        Assert.Contains("abierta=True", Ver("CajaFuerte"));

        Usar("Martillo");
        Usar("Calefon");
        // Hitting Calefon with Martillo stops the steam particles.
        Assert.Contains("isPlaying=False", Ver("Vapor"));
        Usar("CamaraDeVigilancia");
        Assert.Contains("rota=True", Ver("CamaraDeVigilancia"));

        Usar("Inestable");
        Jugar("esperar 1");
        Assert.Contains("caido=True", Ver("Inestable"));
        Usar("Tirador1");
        Usar("Pinza");
        Usar("CajaDeFusibles");
        Assert.Contains("animación: Fusibles Cortar", Motor.lineas);
        // While the power is on, Pasadiso only plays the eyelid animation Parpado2 and no crossing
        // sound. After CortadorDeElectricidad it moves the player to (4, 1, -9), and using it
        // again from there returns to (4, 1, -7).
        Usar("Pasadiso");
        Jugar("esperar 2");
        Assert.Contains("animación: Parpado Parpado2", Motor.lineas);
        Assert.DoesNotContain("sonido: atravesar_agujero", Motor.lineas);
        Usar("CortadorDeElectricidad");
        Usar("Pasadiso");
        Jugar("esperar 2");
        Assert.Contains("posición=(4, 1, -9)", Ver("Jugador"));
        Jugar("mirar Pasadiso", "tecla e", "esperar 2");
        Assert.Contains("posición=(4, 1, -7)", Ver("Jugador"));
    }

    [Fact]
    public void LasTrabasAbrenLaPuertaYElFinalLlevaALaSalidaYDeAhiAlMenu()
    {
        EnJuego();
        Usar("Tenaza");
        Usar("TrabaClavo1");
        Usar("TrabaClavo2");
        Usar("Soplete");
        Usar("TrabaSoplete");
        // The 2.2 s wait lets the torch work on TrabaSoplete finish. The door then counts 2 and
        // still offers no action.
        Jugar("esperar 2.2");
        Assert.Contains("trabas_desbloqueadas=2 accion=SinAccion", Ver("PuertaFinal"));
        Usar("Codigo");
        Usar("Espejo");
        Usar("CajaFuerte");
        Usar("LlaveRoja");
        Usar("TrabaLlaveRoja");
        // At 3 unlocked locks the door switches its action to Agarrar.
        Assert.Contains("trabas_desbloqueadas=3 accion=Agarrar", Ver("PuertaFinal"));

        Usar("PuertaFinal");
        Assert.Contains("animación: PuertaFinal Abrir", Motor.lineas);
        // The timed ending runs in steps: after 1.5 s the player and psycho are hidden, the woman
        // shows and the music fades. After another 2.1 s the black screen shows, and after 2.1 s
        // more the exit scene loads.
        Jugar("esperar 1.5");
        Assert.Contains("activo=False", Ver("Jugador"));
        Assert.Contains("activo=False", Ver("Psicopata"));
        Assert.Contains("activo=True", Ver("Mujer"));
        Assert.True(Componente<AudioSource>("Musica").volume < 1);
        Jugar("esperar 2.1");
        Assert.Contains("activo=True", Ver("PantallaNegra"));
        Jugar("esperar 2.1");
        Assert.Contains("escena: EscenaSalida", Motor.lineas);
        Jugar("clic UI_Saltar", "esperar 1.1");
        // EscenaSalida was logged earlier too, so only the last scene line is checked. Skipping
        // with UI_Saltar leads to EscenaMenu within 1.1 s.
        Assert.Equal("escena: EscenaMenu", Motor.lineas.Last(l => l.StartsWith("escena")));
    }

    [Fact]
    public void ElPsicopataPatrullaAcudeAlRuidoYPersigueYAtacaAlQueVe()
    {
        EnJuego();
        Assert.Contains("persiguiendo=False", Ver("Psicopata"));
        Jugar("ir PisoCrujiente");
        Assert.Contains("persiguiendoA=Ruido", Ver("Psicopata"));
        // PisoCrujiente plays one of the floor-creak clips, whose names share this prefix.
        Assert.Contains(Motor.lineas, l => l.StartsWith("sonido: piso_cruje_"));

        Jugar("ir PuntoPatrulla4", "esperar 0.5");
        Assert.Contains("persiguiendo=True", Ver("Psicopata"));
        Assert.Contains("activada=True", Ver("Agitacion"));
        Psicopata psicopata = Componente<Psicopata>("Psicopata");
        // Polls in 0.1 s steps, at most 40 times (4 s), until the attack starts, so the test does
        // not depend on the exact chase timing.
        for (int i = 0; i < 40 && !psicopata.atacando; i++) Jugar("esperar 0.1");
        Assert.True(psicopata.atacando);
        Jugar("esperar 0.5");
        // During the attack the field of view drops below 30. It is back at 60 (the stub's Camera
        // default) 1.1 s later, when game over and blood show.
        Assert.True(Componente<Camera>("Camara").fieldOfView < 30);
        Jugar("esperar 1.1");
        Assert.Equal(60, Componente<Camera>("Camara").fieldOfView);
        Assert.Contains("activo=True", Ver("GameOver"));
        Assert.Contains("activo=True", Ver("Sangre"));
        Vector3 haciaEl = (Motor.Buscar("Psicopata").transform.position - Motor.Buscar("Camara").transform.position).normalized;
        // The camera ends up facing the psycho. A dot product above 0.95 means within about 18
        // degrees.
        Assert.True(Vector3.Dot(Motor.Buscar("Camara").transform.forward, haciaEl) > 0.95f);
        Jugar("ir Martillo");
        Assert.Contains("el jugador no se puede mover", Motor.lineas);
    }

    [Fact]
    public void LaConfiguracionSeAbreSeCierraYVuelveAlMenu()
    {
        EnJuego();
        Jugar("clic BotonConfiguracion");
        Assert.Contains("activo=True", Ver("CartelConfiguracion"));
        Jugar("clic BotonResumir");
        Assert.Contains("activo=False", Ver("CartelConfiguracion"));
        Jugar("clic BotonConfiguracion", "clic BotonMenu");
        // The menu button in the settings panel loads the menu scene.
        Assert.Equal("escena: EscenaMenu", Motor.lineas.Last(l => l.StartsWith("escena")));
    }

    [Fact]
    public void ElCartelDeLaHoraMuestraCadaHoraYLaUltima()
    {
        EnJuego();
        Assert.Contains("text=12:00 AM", Ver("Hora"));
        Jugar("esperar 60");
        // Each in-game hour lasts 60 s. After 60 s it reads 1:00 AM, and 240 s more (300 in all)
        // give 5:00 AM, marked as the last hour.
        Assert.Contains("text=1:00 AM", Ver("Hora"));
        Jugar("esperar 240");
        Assert.Contains("text=5:00 AM (last hour)", Ver("Hora"));
    }

    [Fact]
    public void LaFotoGuardaUnPngDeLaPantallaYLoComparte()
    {
        EnJuego();
        Usar("CamaraFotografica");
        Jugar("mensaje CamaraFotografica TomarFotografia");
        // Partida points both PERSISTENT_DATA_PATH and CentroDeDatos.rutaArchivo at its folder, so
        // the photo lands there.
        string ruta = Path.Combine(carpeta, "shared img.png");
        Assert.Contains("compartir: " + ruta, Motor.lineas);
        // The first four bytes are the PNG signature. The stub's ReadPixels leaves every pixel
        // zero, so only the format is checked.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(ruta).Take(4));
        // The Canvas must be enabled after the photo is taken.
        Assert.True(Componente<Canvas>("Canvas").enabled);
    }

    [Fact]
    public void LosSonidosDelLugar()
    {
        EnJuego();
        Assert.True(Componente<AudioSource>("Musica").isPlaying);
        Jugar("ir Pared", "esperar 2");
        // The trailing space stops 0.1 from matching a longer number such as 0.15. The radio is
        // quieter behind Pared (0.1) than next to it (0.5).
        Assert.Contains("volume=0.1 ", Ver("Radio"));
        Jugar("ir Radio", "esperar 2");
        Assert.Contains("volume=0.5 ", Ver("Radio"));
        Assert.Equal(1, Veces("sonido: voz_lejana"));
        Assert.Contains("aviso: Nessun AudioClip è stato assegnato!", Motor.lineas);

        Jugar("mensaje Musica DesvanecerMusica", "esperar 2.5");
        Assert.True(Componente<AudioSource>("Musica").volume <= 0);
        // After 172 s more, the siren has sounded exactly once.
        Jugar("esperar 172");
        Assert.Equal(1, Veces("sonido: sirena"));
    }

    [Fact]
    public void EntrarEnLaZonaDeUnPisoMuestraSoloSusMallas()
    {
        EnJuego();
        Jugar("ir ColisionOptimizador2", "esperar 0.1");
        // Inside ColisionOptimizador2 only MallaPiso2 renders, and the other floors' meshes are
        // turned off.
        Assert.Contains("enabled=True", Ver("MallaPiso2"));
        Assert.Contains("enabled=False", Ver("MallaPiso1"));
        Assert.Contains("enabled=False", Ver("MallaPiso3"));
    }

    [Fact]
    public void ElSueloSeDerrumbaTiraAlJugadorAvisaAlPsicopataYVuelveASerSolido()
    {
        EnJuego();
        Jugar("ir Caida", "esperar 1.5");
        Assert.Contains("animación: TrozosSuelo Caer", Motor.lineas);
        Assert.Contains("sonido: suelo_derrumbe", Motor.lineas);
        Assert.Contains("activo=False", Ver("TrozoTecho"));
        Assert.Contains("persiguiendoA=Ruido", Ver("Psicopata"));
        // The last argument is xUnit's decimal precision, so y only needs to round to -3.0.
        Assert.Equal(-3, Motor.Buscar("Jugador").transform.position.y, 1);
        Assert.False(Componente<MeshCollider>("SueloCaida").enabled);
        // The collider of SueloCaida is off after the collapse and back on 1.6 s later.
        Jugar("esperar 1.6");
        Assert.True(Componente<MeshCollider>("SueloCaida").enabled);
    }

    [Fact]
    public void LasAyudasDeCamaraMiranSiguenYCopian()
    {
        EnJuego();
        Jugar("mirar Soplete", "esperar 0.5", "mensaje Posicionar Copiar");
        Transform camara = Motor.Buscar("Camara").transform, manos = Motor.Buscar("ObjetosEnMano").transform;
        // Positions are compared by their printed text, so they only need to agree to the digits
        // Vector3.ToString shows.
        Assert.Equal(camara.position.ToString(), manos.position.ToString());
        Assert.True(Vector3.Dot(camara.forward, manos.forward) > 0.99f);
        Transform cartel = Motor.Buscar("Mirar_A").transform;
        // The Mirar_A sign must face the player, with a dot product above 0.99.
        Assert.True(Vector3.Dot(cartel.forward, (Motor.Buscar("Jugador").transform.position - cartel.position).normalized) > 0.99f);
        Assert.Contains("posición=(3, 2, 3)", Ver("Posicionar"));
        Assert.Equal(90, Motor.Buscar("Posicionar").transform.eulerAngles.y, 1);
        // The game sets the frame rate to 60, where the stub's default is -1.
        Assert.Equal(60, Application.targetFrameRate);
    }
}
