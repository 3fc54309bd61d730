using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Las escenas del juego por índice de compilación, como las guardaría el editor: los objetos, sus
/// componentes y los valores de sus campos. El arte es un hueco en blanco.
/// </summary>
public static class Escenas
{
    /// <summary>Los botones del menú: cada uno llama al método de menuprincipal de su nombre.</summary>
    public static readonly Dictionary<string, Action> botones = new Dictionary<string, Action>();

    public static void Registra()
    {
        Engine.Register(0, Menu);
        Engine.Register(1, Combate<combatePlayer>);
        Engine.Register(2, Combate<combate2>);
        Engine.Register(3, Persecucion);
        // persecucion2, jugadores y jugadores2 no llevan scripts de este código.
        for (int i = 4; i <= 6; i++) {
            Engine.Register(i, () => { });
        }
    }

    static void Menu()
    {
        var menu = new GameObject("menu").AddComponent<menuprincipal>();
        botones.Clear();
        foreach (var nombre in new[] { "combate", "combate2", "persecucion", "persecucion2", "jugadores", "jugadores2" }) {
            botones[nombre] = (Action)Delegate.CreateDelegate(typeof(Action), menu, nombre);
        }
    }

    static void Combate<T>() where T : MonoBehaviour, new()
    {
        var jugador = Luchador("jugador", -3);
        var enem = Luchador("enem", 3);
        dynamic combate = jugador.AddComponent<T>();
        combate.rigidbody = jugador.GetComponent<Rigidbody2D>();
        combate.enemrigidbody = enem.GetComponent<Rigidbody2D>();
        combate.enem = enem;
        combate.paralaxis = Fondo();
        combate.energiaPlayerMax = 100f;
        combate.energiaEnemMax = 100f;
        combate.sharp = new Font();
        new GameObject("camara").AddComponent<Camera>();
    }

    /// <summary>Sin gravedad, y con el rozamiento justo para que un empujón de 1000 lo deslice unas 4 unidades.</summary>
    static GameObject Luchador(string nombre, float x)
    {
        var luchador = new GameObject(nombre);
        luchador.transform.position = new Vector3(x, 0, 0);
        luchador.AddComponent<Animator>();
        var cuerpo = luchador.AddComponent<Rigidbody2D>();
        cuerpo.gravityScale = 0;
        cuerpo.drag = 5;
        return luchador;
    }

    static Paralax Fondo()
    {
        var paralax = new GameObject("fondo").AddComponent<Paralax>();
        paralax.arboles1 = new GameObject("arboles1").AddComponent<Renderer>();
        paralax.arboles2 = new GameObject("arboles2").AddComponent<Renderer>();
        return paralax;
    }

    static void Persecucion()
    {
        const int capaSuelo = 8;
        var suelo = new GameObject("suelo") { layer = capaSuelo };
        suelo.transform.position = new Vector3(0, -1.5f, 0);
        suelo.AddComponent<Collider2D>().size = new Vector2(100000, 1);

        // Con gravedad 5, el empuje hacia arriba de 0.5 por paso que suma Correr no lo despega del suelo.
        var corredor = new GameObject("corredor");
        corredor.AddComponent<Animator>();
        var cuerpo = corredor.AddComponent<Rigidbody2D>();
        cuerpo.gravityScale = 5;
        cuerpo.drag = 1;
        corredor.AddComponent<Collider2D>().size = new Vector2(1, 2);
        var pies = new GameObject("compruebaSuelo").transform;
        pies.parent = corredor.transform;
        pies.position = new Vector3(0, -1, 0);

        var correr = corredor.AddComponent<Correr>();
        correr.rigidbody = cuerpo;
        correr.suelo = 1 << capaSuelo;
        correr.compruebaSuelo = pies;
        correr.paralaxis = Fondo();
        correr.GUI_fondo = new Texture2D(95, 95) { name = "GUI_fondo" };
        correr.GUI_icono = new Texture2D(35, 70) { name = "GUI_icono" };
        correr.sharp = new Font();

        var camara = new GameObject("camara");
        camara.transform.position = new Vector3(3, 0, -10);
        camara.AddComponent<Camera>();
        camara.AddComponent<CamaraSigue>().objetivo = corredor;
        var caminos = camara.AddComponent<CreaCaminos>();
        caminos.bosquePrefab = new[] { Camino() };
        caminos.obstaculosPosibles = new[] { Obstaculo("cae"), Obstaculo("relentiza") };
    }

    /// <summary>Un tramo de 20 unidades: un sprite de 1751 px a 87.55 px por unidad.</summary>
    static GameObject Camino()
    {
        var bosque = new GameObject("bosque");
        var suelo = new GameObject("camino_suelo");
        suelo.transform.parent = bosque.transform;
        suelo.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect(0, 0, 1751, 100) };
        return Engine.Prefab(bosque);
    }

    /// <summary>Un disparador de 1 × 1 apoyado en el suelo, cuya cara de arriba está en y = -1.</summary>
    static GameObject Obstaculo(string etiqueta)
    {
        var obstaculo = new GameObject(etiqueta) { tag = etiqueta };
        obstaculo.transform.position = new Vector3(0, -0.5f, 0);
        obstaculo.AddComponent<Collider2D>().isTrigger = true;
        return Engine.Prefab(obstaculo);
    }
}
