// Sustituto de UnityEngine: sonido, animación, cámara, render, texturas, tiempo, entrada, registro,
// aplicación, calidad y JSON. En lugar de pantalla y parlantes, cada efecto se imprime en una línea.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string nombre, int muestras, int canales, int frecuencia, bool flujo) =>
            new AudioClip { name = nombre, length = (float)muestras / frecuencia };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        private float inicio;
        private bool sonando, despierta;

        // Como Play On Awake: la primera vez que se habilita, suena si tiene clip
        internal void Despertar()
        {
            if (despierta || !enabled) return;
            despierta = true;
            if (playOnAwake) Play();
        }

        public bool isPlaying => sonando && clip != null && (loop || Time.time - inicio < clip.length);
        public void Play()
        {
            if (clip == null) return;
            sonando = true;
            inicio = Time.time;
            Motor.Imprimir("sonido: " + clip.name);
        }
        public void Stop() => sonando = false;

        /// <summary>
        /// Only logs the clip name. Unity also creates a temporary object with an AudioSource at
        /// the position, and plays it at the given volume.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 posicion, float volumen = 1f)
        {
            if (clip != null) Motor.Imprimir("sonido: " + clip.name);
        }
    }

    public class AudioListener : Behaviour { }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, List<(float tiempo, string metodo)>> eventos = new Dictionary<string, List<(float, string)>>();
        private int reproduccion;
        public string estado { get; private set; }

        // Como los eventos de un clip de animación: al pasar ese tiempo del estado, SendMessage del método
        public void AgregarEvento(string estadoDelClip, float tiempo, string metodo)
        {
            if (!eventos.ContainsKey(estadoDelClip)) eventos[estadoDelClip] = new List<(float, string)>();
            eventos[estadoDelClip].Add((tiempo, metodo));
        }

        public void Play(string nombre)
        {
            estado = nombre;
            int esta = ++reproduccion;
            Motor.Imprimir("animación: " + gameObject.name + " " + nombre);
            if (!eventos.TryGetValue(nombre, out var lista)) return;
            foreach (var (tiempo, metodo) in lista)
                Motor.Programar(Time.time + tiempo, () =>
                {
                    if (this && esta == reproduccion && isActiveAndEnabled) SendMessage(metodo);
                });
        }

        public void Rebind()
        {
            estado = null;
            reproduccion++;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Canvas : Behaviour { }

    public class Material : Object
    {
        public Material(string nombre) { name = nombre; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material[] materiales = new Material[0];
        // Como en Unity, se entrega y se recibe una copia
        public Material[] materials { get => (Material[])materiales.Clone(); set => materiales = (Material[])value.Clone(); }
    }

    public class MeshRenderer : Renderer { }

    public class Sprite : Object { }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        private int ancho, alto;
        public int width => ancho;
        public int height => alto;
        private byte[] pixeles;
        public Texture2D(int ancho, int alto, TextureFormat formato, bool mipmaps)
        {
            this.ancho = ancho;
            this.alto = alto;
            pixeles = new byte[ancho * alto * 3];
        }
        // La pantalla del sustituto está en blanco
        public void ReadPixels(Rect zona, int x, int y) => pixeles = new byte[ancho * alto * 3];
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            using MemoryStream flujo = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(pixeles, ancho, alto, StbImageWriteSharp.ColorComponents.RedGreenBlue, flujo);
            return flujo.ToArray();
        }
        // Lee un PNG o un JPG y toma su tamaño
        public bool LoadImage(byte[] datos)
        {
            // Unreadable data make StbImageSharp throw here, where Unity's LoadImage returns
            // false.
            StbImageSharp.ImageResult imagen = StbImageSharp.ImageResult.FromMemory(datos, StbImageSharp.ColorComponents.RedGreenBlue);
            (ancho, alto, pixeles) = (imagen.Width, imagen.Height, imagen.Data);
            return true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is a fixed frame length here, whereas Unity measures the last frame's real
        /// duration.
        /// </summary>
        public static float deltaTime => Motor.DURACION_CUADRO;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(string tecla) => Motor.TeclaPresionada(tecla);
    }

    public static class Debug
    {
        public static void Log(object mensaje) => Motor.Imprimir("log: " + mensaje);
        public static void LogWarning(object mensaje) => Motor.Imprimir("aviso: " + mensaje);
        public static void LogError(object mensaje) => Motor.Imprimir("error: " + mensaje);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static void Quit()
        {
            Motor.Imprimir("salir");
            Motor.terminado = true;
        }
        public static string persistentDataPath
        {
            get
            {
                string ruta = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(ruta))
                    ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Juego");
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The stub's screen size is fixed at 320 by 180, unlike Unity, which reports the real
        /// resolution.
        /// </summary>
        public static int width => 320;
        public static int height => 180;
    }

    public static class QualitySettings
    {
        internal static int nivel;
        public static void SetQualityLevel(int valor) => nivel = valor;
        public static int GetQualityLevel() => nivel;
    }

    // Sobre System.Text.Json, con los campos públicos como Unity. Un objeto del motor se escribe como su
    // instanceID y se lee de vuelta como el mismo objeto vivo, mientras el programa corre
    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility does not
        /// serialize.
        /// </summary>
        private static readonly JsonSerializerOptions opciones = new JsonSerializerOptions { IncludeFields = true, Converters = { new Referencias() } };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), opciones);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opciones);

        private sealed class Referencias : JsonConverterFactory
        {
            public override bool CanConvert(Type tipo) => typeof(Object).IsAssignableFrom(tipo);
            public override JsonConverter CreateConverter(Type tipo, JsonSerializerOptions o) =>
                (JsonConverter)Activator.CreateInstance(typeof(Referencia<>).MakeGenericType(tipo));
        }

        private sealed class Referencia<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader lector, Type tipo, JsonSerializerOptions o) =>
                Object.PorId(JsonElement.ParseValue(ref lector).GetProperty("instanceID").GetInt32()) as T;
            public override void Write(Utf8JsonWriter escritor, T valor, JsonSerializerOptions o)
            {
                escritor.WriteStartObject();
                escritor.WriteNumber("instanceID", valor.GetInstanceID());
                escritor.WriteEndObject();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Como en Unity, la escena cambia al final del cuadro
        public static void LoadScene(string nombre) => Motor.PedirEscena(nombre);
    }
}
