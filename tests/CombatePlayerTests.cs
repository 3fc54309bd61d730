/*
 * Plays the one-player duel in scene 1 against the computer, driving it with held buttons and
 * checking the script's fields, Animator parameters, the fighters' positions and the end-screen
 * texts and buttons.
 */
using UnityEngine;
using Xunit;

public class CombatePlayerTests : Escena
{
    readonly combatePlayer combate;

    public CombatePlayerTests() : base(1)
    {
        combate = Busca<combatePlayer>();
    }

    /// <summary>
    /// Maps the computer's move to its defence: "up" to Up, "down" to Down, and anything else,
    /// "left" included, to Left.
    /// </summary>
    static string Defensa(string movimiento) => movimiento == "up" ? "Up" : movimiento == "down" ? "Down" : "Left";

    /// <summary>Left2, then Right2 once the pause is over: the player's left exchange.</summary>
    void Intercambio()
    {
        Hasta(() => combate.estado == 2, "Left2");
        Hasta(() => combate.estado == 4, "Right2");
    }

    /// <summary>Waits for the computer's pick and answers it with the matching defence.</summary>
    string AtaqueDefendido()
    {
        // The computer's move is read once estado leaves 4; only state 5 gets a defence, and any
        // other state returns the move untouched.
        Hasta(() => combate.estado != 4);
        var movimiento = combate.movimientoEnem;
        if (combate.estado == 5) {
            Hasta(() => combate.estado == 6, Defensa(movimiento));
            Hasta(() => combate.estado == 1);
        }
        return movimiento;
    }

    [Fact]
    public void ExchangeThenTheComputerAttacksAndIsDefended()
    {
        Intercambio();
        Assert.Equal(85, combate.energiaPlayer);
        Linea("wait 60");
        // Sixty frames after the exchange the fighters sit near x = 7 and x = 1, having started at
        // 3 and -3.
        Assert.InRange(Objeto("enem").transform.position.x, 6.5f, 7.5f);
        Assert.InRange(Objeto("jugador").transform.position.x, 0.5f, 1.5f);

        Assert.Contains(AtaqueDefendido(), new[] { "up", "down", "left" });
        Assert.Equal(1, combate.estado);
        Assert.False(combate.pierde);
    }

    [Fact]
    public void NoAttackWithinTheWindowLosesTheTurn()
    {
        Hasta(() => combate.estado == 4);
        Assert.Equal(100, combate.energiaPlayer);
        Assert.Equal(100, combate.energiaEnem);
        // Letting the window pass leaves both energies at 100 and sets the player's Pierdeturno
        // parameter.
        Assert.True(Parametro("jugador", "Pierdeturno"));
    }

    [Fact]
    public void NoDefenceWithinTheWindowLoses()
    {
        Intercambio();
        Hasta(() => combate.estado == 5);
        Hasta(() => combate.pierde);
        Assert.True(Parametro("enem", "Falla"));
    }

    [Fact]
    public void RepeatingTheLastAttackDoublesItsFollowUp()
    {
        Intercambio();
        AtaqueDefendido();
        Hasta(() => combate.estado == 1);
        float antes = combate.energiaPlayer;
        Intercambio();
        // Repeating the left exchange costs the player 25, where the first one cost 15 (100 to
        // 85).
        Assert.Equal(antes - 25, combate.energiaPlayer);
    }

    [Fact]
    public void TheComputerNeverRepeatsItsLastMove()
    {
        string anterior = null;
        for (int turno = 0; turno < 2; turno++) {
            Hasta(() => combate.estado == 4);
            var movimiento = AtaqueDefendido();
            Assert.NotEqual(anterior, movimiento);
            // ataques[3] holds the computer's latest move.
            Assert.Equal(movimiento, combate.ataques[3]);
            anterior = movimiento;
        }
    }

    [Theory]
    [InlineData("enem", 10, true)]
    [InlineData("energiaEnem", 0, true)]
    [InlineData("jugador", -12, false)]
    [InlineData("energiaPlayer", 0, false)]
    public void PushedOutOrDrainedEndsTheDuel(string que, float valor, bool gana)
    {
        // An empty line runs one frame with nothing held; the value is changed between two such
        // frames, so the second one is the frame that judges it.
        Linea("");
        if (que == "energiaEnem") combate.energiaEnem = valor;
        else if (que == "energiaPlayer") combate.energiaPlayer = valor;
        else Objeto(que).transform.position = new Vector3(valor, 0, 0);
        Linea("");
        Assert.Equal(gana, combate.gana);
        Assert.Equal(!gana, combate.pierde);
    }

    [Fact]
    public void TheEndScreenShowsItsMessageAndItsButtonsLoadScenes()
    {
        Linea("");
        combate.energiaEnem = 0;
        // The end message is among the new texts printed after the frame that follows the energy
        // drop; the restart then rebuilds the scene, so the lookup below finds its new
        // combatePlayer.
        Assert.Contains("¡Has ganado el combate!", Linea(""));
        Assert.Equal(new[] { "scene 1" }, Linea("click Reinicia"));
        Linea("");
        Busca<combatePlayer>().pierde = true;
        Assert.Contains("Has perdido el combate", Linea(""));
        Assert.Equal(new[] { "scene 0" }, Linea("click Vuelve al menú"));
    }
}
