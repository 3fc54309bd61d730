/*
 * Runs the game as a text-driven loop: Main registers the scenes and loads one, then hands each
 * input line to Linea, which turns it into engine frames with the named buttons held or a GUI
 * button clicked. After those frames, Informa takes a fresh snapshot of the scripts' public fields
 * and Animator parameters and prints only what differs from the last one, plus texts newly drawn.
 * A scene load prints "scene N" in place of that report and resets the snapshot. The loop ends on
 * quit, end of input, or a loaded scene with no scripts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// El anfitrión: hace la parte del reproductor de Unity. Cada línea de la entrada es un fotograma
/// con los botones pulsados en él; "wait N" pasa N fotogramas sin ninguno y "click TEXTO" pulsa un
/// botón. Tras cada línea dice qué cambió.
/// </summary>
public static class Anfitrion
{
    static readonly string[] teclas = { "Left", "Right", "Up", "Down", "Left2", "Right2", "Up2", "Down2" };
    /// <summary>
    /// GUI button texts that a click passes into the frame, so that the GUI.Button drawn with the
    /// same text returns true.
    /// </summary>
    static readonly string[] leyendas = { "Salir", "Reinicia", "Vuelve al menú" };

    static Dictionary<string, string> antes;
    static HashSet<string> textosAntes;
    /// <summary>
    /// Set by Cargada so that Linea skips its change report after a load, leaving only the "scene
    /// N" lines, since Cargada has already taken a new baseline.
    /// </summary>
    static bool recienCargada;
    public static bool terminado;

    public static List<string> Empieza(int escena)
    {
        Engine.Load(escena);
        terminado = false;
        return Cargada(escena);
    }

    public static List<string> Linea(string linea)
    {
        var salida = new List<string>();
        recienCargada = false;
        // Only the first word is split off, so "click Vuelve al menú" keeps its spaces in the
        // button text.
        var partes = linea.Trim().Split(' ', 2);
        if (partes[0] == "wait" && partes.Length > 1 && int.TryParse(partes[1], out int n)) {
            // Stops early once a frame loads a scene or asks to quit, so no frame runs in a newly
            // loaded scene; "wait 0" runs no frame but still reports.
            for (int i = 0; i < n && Fotograma(null, null, salida); i++) { }
        } else if (partes[0] == "click") {
            var texto = partes.Length > 1 ? partes[1] : "";
            // Menu buttons count only in scene 0 and call the menu method directly instead of
            // going through GUI.Button; one frame follows the call.
            if (Engine.Scene == 0 && Escenas.botones.TryGetValue(texto, out var onClick)) {
                onClick();
                Fotograma(null, null, salida);
            } else if (leyendas.Contains(texto)) {
                Fotograma(null, texto, salida);
            } else {
                salida.Add("unknown button: " + texto);
            }
        } else if (partes[0] == "wait") {
            salida.Add("unknown command: " + linea);
        } else {
            // Any other line is one frame; unknown words are reported but the known ones are still
            // held, duplicates collapse in Intersect, and an empty line holds nothing.
            var pulsadas = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            foreach (var desconocida in pulsadas.Except(teclas)) {
                salida.Add("unknown button: " + desconocida);
            }
            Fotograma(pulsadas.Intersect(teclas).ToList(), null, salida);
        }
        if (!terminado && !recienCargada) {
            Informa(salida);
        }
        return salida;
    }

    /// <summary>Corre un fotograma; devuelve si la escena sigue en marcha.</summary>
    static bool Fotograma(ICollection<string> pulsadas, string clic, List<string> salida)
    {
        var cargada = Engine.Frame(pulsadas, clic);
        if (cargada.HasValue) {
            salida.AddRange(Cargada(cargada.Value));
            return false;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>Lo que cambió desde la línea anterior, lo que se dibujó de nuevo y la salida.</summary>
    static void Informa(List<string> salida)
    {
        var ahora = Estado();
        // Only keys that are new or whose text changed are listed; keys that vanished, such as
        // fields of an object taken out of the scene, are not reported.
        salida.AddRange(ahora.Where(campo => !antes.TryGetValue(campo.Key, out var valor) || valor != campo.Value)
            .Select(campo => campo.Key + "=" + campo.Value));
        antes = ahora;
        // Texts come from the last frame alone, so a text that is missing from one report and
        // drawn again later is reported again.
        var textos = Engine.Drawn.Where(d => d.text != null).Select(d => d.text).ToHashSet();
        salida.AddRange(textos.Except(textosAntes));
        textosAntes = textos;
        if (Engine.QuitRequested) {
            salida.Add("quit");
            terminado = true;
        }
    }

    static List<string> Cargada(int escena)
    {
        var salida = new List<string> { "scene " + escena };
        recienCargada = true;
        // A scene with no MonoBehaviour cannot change anything, so the run ends right after its
        // scene line.
        if (!Engine.Objects.Any(o => o.GetComponents<MonoBehaviour>().Any())) {
            salida.Add("scene " + escena + " holds none of this code's scripts");
            terminado = true;
        }
        antes = Estado();
        textosAntes = new HashSet<string>();
        return salida;
    }

    /// <summary>Los campos públicos de los scripts y los parámetros de los Animator, como texto.</summary>
    static Dictionary<string, string> Estado()
    {
        var estado = new Dictionary<string, string>();
        foreach (var objeto in Engine.Objects) {
            foreach (var script in objeto.GetComponents<MonoBehaviour>()) {
                // DeclaredOnly leaves out fields inherited from a base script class. References to
                // engine objects are skipped, but a null one fails the is test and appears as
                // "null". Objects sharing a name share keys, and the later one in scene order
                // wins.
                foreach (var campo in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                    var valor = campo.GetValue(script);
                    if (!(valor is UnityEngine.Object)) {
                        estado[objeto.name + "." + campo.Name] = Texto(valor);
                    }
                }
            }
            var animator = objeto.GetComponent<Animator>();
            if (!animator) continue;
            foreach (var parametro in animator.parameters) {
                estado[objeto.name + "[" + parametro.Key + "]"] = Texto(parametro.Value);
            }
        }
        return estado;
    }

    static string Texto(object valor)
    {
        switch (valor) {
            case null: return "null";
            // At most three decimals with a dot: 85.5f gives "85.5", 1f/3 gives "0.333", 100f
            // gives "100".
            case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
            case bool b: return b ? "true" : "false";
            // Lists and arrays show only their length, so a four-item array reads "4".
            case ICollection lista: return lista.Count.ToString();
            default: return Convert.ToString(valor, CultureInfo.InvariantCulture);
        }
    }

    public static void Main(string[] args)
    {
        Escenas.Registra();
        var salida = Empieza(args.Length > 0 ? int.Parse(args[0]) : 0);
        string linea;
        while (true) {
            salida.ForEach(Console.WriteLine);
            // Output is printed before the check, so the last lines of a quit or a scene without
            // scripts still appear.
            if (terminado || (linea = Console.ReadLine()) == null) break;
            salida = Linea(linea);
        }
    }
}
