/*
 * Checks the game's rules from the side of what must not happen. It covers tools used without what
 * they need, actions allowed only once, locks that count only when complete, throwing, and the
 * psycho's hearing, sight and fainting. Some tests set public fields or call methods of Psicopata,
 * Pasadiso, Voz or EstadoJuego.estadoJuego directly, to reach a case without playing up to it.
 */
using UnityEngine;
using Xunit;

public class ReglasTests : Partida
{
    [Fact]
    public void SinSuHerramientaNadaSeAbreNiSeCortaNiSeRompe()
    {
        EnJuego();
        Usar("Baul");
        Usar("TrabaLlaveRoja");
        Usar("Calefon");
        Usar("CamaraDeVigilancia");
        Usar("Dardo");
        Usar("Cartucho");
        Usar("Martillo");
        Usar("CortadorDeElectricidad");
        Usar("TrabaClavo1");
        Usar("Codigo");
        Usar("CajaFuerte");
        Usar("PuertaFinal");
        // Only animations of objects in hand, prefixed E_, may appear, so no target was opened,
        // cut or broken.
        Assert.DoesNotContain(Motor.lineas, l => l.StartsWith("animación: ") && !l.StartsWith("animación: E_"));
        Assert.DoesNotContain("sonido: quitando_clavo", Motor.lineas);
        Assert.DoesNotContain("sonido: destruir_camara", Motor.lineas);
        Assert.Contains("isPlaying=True", Ver("Vapor"));
        Assert.Contains("activo=True", Ver("Dardo"));
        Assert.Contains("activo=True", Ver("Cartucho"));
        Assert.Contains("trabas_desbloqueadas=0 accion=SinAccion", Ver("PuertaFinal"));
    }

    [Fact]
    public void UnTiradorSeAbreUnaSolaVez()
    {
        EnJuego();
        Usar("Tirador1");
        Jugar("tecla e");
        // A second E on an opened drawer plays no second drawer sound.
        Assert.Equal(1, Veces("sonido: abrir_cajon"));
    }

    [Fact]
    public void LasTrabasCuentanSoloCompletas()
    {
        EnJuego();
        Usar("Tirador1");
        Usar("Pinza");
        Usar("TrabaElectricidad");
        // Cutting TrabaElectricidad plays its sound but does not count the lock.
        Assert.Contains("sonido: cortar", Motor.lineas);
        Usar("Soplete");
        Usar("TrabaSoplete");
        // The torch lock is left after 1 s: the hand animation S_Soplete plays, CañoSano stays,
        // and neither lock counts.
        Jugar("esperar 1", "ir Soplete", "esperar 0.1");
        Assert.Contains("animación: E_Soplete S_Soplete", Motor.lineas);
        Assert.Contains("activo=True", Ver("CañoSano"));
        Assert.Contains("trabas_desbloqueadas=0", Ver("PuertaFinal"));
    }

    [Fact]
    public void LoLivianoCaeSinRuidoYLoQueCaeAlAguaSalpicaSeHundeYSeQueda()
    {
        EnJuego();
        Usar("Codigo");
        Jugar("mirar Escalera", "tecla r", "esperar 1.5");
        // A thrown Codigo makes no fall sound, so the psycho keeps its target Jugador.
        Assert.DoesNotContain(Motor.lineas, l => l.StartsWith("sonido: caida"));
        Assert.Contains("persiguiendoA=Jugador", Ver("Psicopata"));

        Usar("Botella1");
        Jugar("ir Agua", "mirar Agua", "tecla r", "esperar 3");
        // In the water the splash sounds once, the bottle sinks to y -1 and turns kinematic so it
        // stays there.
        Assert.Equal(1, Veces("sonido: caida_al_agua"));
        Assert.Equal(-1, Motor.Buscar("Botella1").transform.position.y, 1);
        Assert.True(Componente<Rigidbody>("Botella1").isKinematic);
    }

    [Fact]
    public void DesmayadoNoSeMueveNiOyeYLuegoVuelveAPatrullar()
    {
        EnJuego();
        Psicopata psicopata = Componente<Psicopata>("Psicopata");
        psicopata.desmayar();
        Vector3 donde = psicopata.transform.position;
        // While fainted the psycho hears no creak, stays where it was, and the agitation sound is
        // silent.
        Jugar("ir PisoCrujiente", "esperar 10");
        Assert.Contains("persiguiendoA=Jugador", Ver("Psicopata"));
        Assert.Equal(donde, psicopata.transform.position);
        Assert.Equal(0f, Componente<Agitacion>("Agitacion").GetComponent<AudioSource>().volume, 2);

        // 10 s plus 20.5 s is 30.5 s, just past the 30 seconds the warning announces. By then the
        // psycho is awake and moving again.
        Jugar("esperar 20.5");
        Assert.False(psicopata.desmayado);
        Assert.NotEqual(donde, psicopata.transform.position);
    }

    [Fact]
    public void ElQuePersigueNoOyeRuidosYEnModoFantasmaNoVe()
    {
        EnJuego();
        Jugar("ir PuntoPatrulla4", "esperar 0.5");
        Assert.Contains("persiguiendo=True", Ver("Psicopata"));
        // A noise reported during the chase does not change the target.
        Componente<Psicopata>("Psicopata").nuevo_ruido(Motor.Buscar("LugarCaida").transform);
        Assert.Contains("persiguiendoA=Jugador", Ver("Psicopata"));

        // The host is restarted mid-test to run the second case in a fresh game. Ghost mode and
        // silent floors are set on the shared game state.
        Anfitrion.Iniciar();
        EnJuego();
        EstadoJuego.estadoJuego.modoFantasma = true;
        EstadoJuego.estadoJuego.pisosCrujen = false;
        Jugar("ir PisoCrujiente", "ir PuntoPatrulla4", "esperar 0.5");
        Assert.Contains("persiguiendo=False", Ver("Psicopata"));
        Assert.Contains("persiguiendoA=Jugador", Ver("Psicopata"));
        Assert.DoesNotContain(Motor.lineas, l => l.StartsWith("sonido: piso_cruje"));
    }

    [Fact]
    public void UnRuidoOidoEnAlertaLoLlevaAlNuevoLugarYAllíEspera()
    {
        EnJuego();
        Jugar("ir PisoCrujiente", "ir Tirador1", "esperar 15.5");
        Psicopata psicopata = Componente<Psicopata>("Psicopata");
        // After 15.5 s the psycho waits at the first noise's place. A new noise heard while alert
        // sends it to (14, 1, 0), and it stays there.
        Assert.Equal(new Vector3(10, 1, -8), psicopata.transform.position);
        psicopata.nuevo_ruido(Motor.Buscar("Radio").transform);
        Jugar("esperar 7");
        Assert.Equal(new Vector3(14, 1, 0), psicopata.transform.position);
    }

    [Fact]
    public void LaVozDePersecucionSuenaSiLaFuenteCalla()
    {
        EnJuego();
        Voz voz = Componente<Voz>("Voz");
        // Asks for voice 1 every 0.3 s, up to 30 times (9 s), until the source is playing.
        for (int i = 0; i < 30 && !voz.fuente.isPlaying; i++)
        {
            voz.SolicitarVoz(1);
            Jugar("esperar 0.3");
        }
        Assert.Contains("persecucion", voz.fuente.clip?.name);
    }

    [Fact]
    public void NoVeATravesDeLasParedes()
    {
        EnJuego();
        Psicopata psicopata = Componente<Psicopata>("Psicopata");
        psicopata.inmovil = true;
        // Frozen at (16, 1, 0) with a yaw of -90, the psycho faces toward negative x. Pared then
        // blocks its view, while Radio is in sight.
        psicopata.transform.position = new Vector3(16, 1, 0);
        psicopata.transform.rotation = Quaternion.Euler(0, -90, 0);
        Jugar("ir Pared", "esperar 0.5");
        Assert.False(psicopata.persiguiendo);
        Jugar("ir Radio", "esperar 0.5");
        Assert.True(psicopata.persiguiendo);
    }

    [Fact]
    public void PasarPorElPasadisoDuranteLaPersecucionLoMandaALaSalida()
    {
        EnJuego();
        Jugar("ir PuntoPatrulla4", "esperar 0.5");
        Assert.Contains("persiguiendo=True", Ver("Psicopata"));
        Componente<Pasadiso>("Pasadiso").con_electricidad = false;
        Usar("Pasadiso");
        Psicopata psicopata = Componente<Psicopata>("Psicopata");
        Assert.False(psicopata.persiguiendo);
        // Crossing Pasadiso without power during a chase ends the chase and sends the psycho to
        // PuntoPasadiso2.
        Assert.Equal(Motor.Buscar("PuntoPasadiso2").transform.position, psicopata.destino);
    }
}
