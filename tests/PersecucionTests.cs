/*
 * Drives the chase scene, scene 3, through host input lines and checks the runner, obstacle
 * spawner, camera, HUD and background layers. Each test gets a fresh scene from the base
 * constructor and caches Correr and its body. Corre alternates buttons to run, and Choca drops an
 * obstacle under the runner to force a collision.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PersecucionTests : Escena
{
    readonly Correr correr;
    readonly Rigidbody2D cuerpo;

    public PersecucionTests() : base(3)
    {
        correr = Busca<Correr>();
        cuerpo = correr.rigidbody;
    }

    void Corre(int pasos)
    {
        // Even steps press Right and odd steps Left, so each frame alternates the two buttons.
        for (int i = 0; i < pasos; i++) Linea(i % 2 == 0 ? "Right" : "Left");
    }

    void Choca(int obstaculo)
    {
        // Copies obstacle prefab obstaculo to the runner's x, keeping its own height, then runs
        // one frame so the collision is handled.
        var copia = Object.Instantiate(Busca<CreaCaminos>().obstaculosPosibles[obstaculo]);
        copia.transform.position = new Vector3(correr.transform.position.x, copia.transform.position.y, 0);
        Linea("");
    }

    [Fact]
    public void AlternatingStepsRaiseTheSpeedToMaxVelAndMoveDistancia()
    {
        Linea("");
        float distancia = correr.distancia;
        Corre(8);
        Linea("");
        Assert.InRange(cuerpo.velocity.x, 19f, correr.maxVel);
        // Eight steps must add more than 40 to distancia, that is over 5 per step.
        Assert.True(correr.distancia > distancia + 8 * 5);
        Assert.True(Parametro("corredor", "corre"));
    }

    [Fact]
    public void TheChordJumpsOnceCooledDownAndLandingEndsTheJump()
    {
        // Lets frames pass first so the jump is off cooldown before the chord is held.
        Linea("wait 41");
        Hasta(() => Parametro("corredor", "saltando"), "Right Left", 4);
        Linea("");
        Assert.True(correr.transform.position.y > 0);
        Hasta(() => !Parametro("corredor", "saltando"), "", 300);
        Assert.True(correr.enTierra);
    }

    [Fact]
    public void CaeTakesControlAwayUntilTheChordGetsTheRunnerUp()
    {
        Linea("");
        Choca(0);
        Assert.True(correr.quitaControl);
        Assert.True(Parametro("corredor", "cae"));
        // Control comes back once levanta is set, but cae stays on until the chord is pressed.
        Hasta(() => correr.levanta, "", 40);
        Assert.False(correr.quitaControl);
        Hasta(() => !Parametro("corredor", "cae"), "Right Left", 5);
        Hasta(() => !correr.quitaControl, "", 40);
        Assert.False(correr.levanta);
    }

    [Fact]
    public void RelentizaSlowsTheRunnerTo2()
    {
        Corre(6);
        Choca(1);
        Assert.Equal(2, cuerpo.velocity.x);
    }

    [Theory]
    [InlineData(10000, "Has alcanzado el objetivo")]
    [InlineData(0, "El objetivo ha escapado")]
    public void TheEndShowsItsMessageAndReiniciaReloadsTheChase(float distancia, string mensaje)
    {
        Linea("");
        // Setting distancia decides the end: 10000 reaches the target, 0 lets it escape, shown
        // next frame.
        correr.distancia = distancia;
        Assert.Contains(mensaje, Linea(""));
        Assert.True(correr.quitaControl);
        Assert.Equal(new[] { "scene 3" }, Linea("click Reinicia"));
    }

    [Fact]
    public void MuevePushesTheRunner()
    {
        correr.mueve(500);
        Assert.Equal(10, cuerpo.velocity.x);
    }

    [Fact]
    public void TheHudIconFollowsDistanciaOverDistanciaFin()
    {
        Corre(5);
        foreach (var distancia in new[] { correr.distancia, 2000 }) {
            correr.distancia = distancia;
            Linea("");
            var icono = Engine.Drawn.Single(d => d.image == correr.GUI_icono).position;
            // Icon width is 35 times the fraction run, so halfway through distanciaFin it is 17.5.
            Assert.Equal(35 * correr.distancia / correr.distanciaFin, icono.width, 0.01f);
        }
    }

    [Fact]
    public void CreaCaminosFillsAheadOfTheCameraAndRemovesWhatFallsBehind()
    {
        var caminos = Busca<CreaCaminos>();
        // World width of the screen: orthographic height times aspect ratio.
        float pantalla = 2 * Camera.main.orthographicSize * Camera.main.aspect;
        Linea("wait 5");
        var primero = caminos.bosqueActual[0];
        var primerObstaculo = caminos.obstaculosActuales[0];
        Assert.True(primero.transform.position.x > caminos.transform.position.x);

        // Moving the runner to x 200 makes everything spawned so far fall behind.
        correr.transform.position = new Vector3(200, 0, 0);
        Linea("wait 20");
        float x = caminos.transform.position.x;
        Assert.False(primero);
        Assert.False(primerObstaculo);
        Assert.All(caminos.obstaculosActuales, o => Assert.True(o.transform.position.x >= x - pantalla));
        // Segments are 20 wide, so centre plus 10 is a segment's right edge, which must reach past
        // one screen ahead.
        Assert.Contains(caminos.bosqueActual, s => s.transform.position.x + 10 > x + pantalla);
        Assert.InRange(caminos.bosqueActual.Count, 1, 4);
        Assert.Single(caminos.obstaculosActuales, o => o.transform.position.x >= x + pantalla);
    }

    [Fact]
    public void CreaCaminosLaysEachSegmentWhereTheLastOneEnds()
    {
        Linea("wait 5");
        var centros = Busca<CreaCaminos>().bosqueActual.Select(s => System.Math.Round(s.transform.position.x, 2)).OrderBy(x => x);
        // Centres 10, 30 and 50 mean 20-wide segments laid end to end from 0.
        Assert.Equal(new[] { 10.0, 30.0, 50.0 }, centros);
    }

    [Fact]
    public void TheCameraKeepsItsStartingGapToTheRunner()
    {
        var camara = Busca<CamaraSigue>().transform;
        float distancia = camara.position.x - correr.transform.position.x;
        Corre(10);
        Assert.True(correr.transform.position.x > 1);
        Assert.Equal(distancia, camara.position.x - correr.transform.position.x, 0.001f);
    }

    [Fact]
    public void TheBackgroundLayersScrollWithOffsetTimesTheirSpeeds()
    {
        Corre(10);
        var fondo = Busca<Paralax>();
        Assert.True(fondo.offset > 1);
        // Each layer's texture x offset is the shared offset scaled by that layer's speed.
        Assert.Equal(fondo.offset * fondo.arboles1Vel, fondo.arboles1.material.mainTextureOffset.x, 0.0001f);
        Assert.Equal(fondo.offset * fondo.arboles2Vel, fondo.arboles2.material.mainTextureOffset.x, 0.0001f);
    }
}
