/*
 * Runs a two-player turn-based fight between this object and enem as a six-state machine: in
 * states 1–3 this object attacks, the enem side answers and the attacker follows up, and states
 * 4–6 repeat that with roles swapped and pushes mirrored. Update drives the states until pierde or
 * gana is set. Each state first waits tiempo seconds, counted by temporizador, and then gives the
 * acting side a tiempoRespuesta window, counted by temporizadorRespuesta. Moves cost energy and
 * may schedule a delayed horizontal push that FixedUpdate applies through reacTemp. FixedUpdate
 * also feeds the parallax and checks energy and arena bounds, and OnGUI draws the result screen
 * once a side has lost.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class combate2 : MonoBehaviour
{
    public Rigidbody2D rigidbody;
    public Rigidbody2D enemrigidbody;
    public GameObject enem;
    /// <summary>
    /// Receives this object's x position every physics step as its offset.
    /// </summary>
    public Paralax paralaxis;

    public bool quitaControl;

    /// <summary>
    /// Current energy, set to energiaPlayerMax in Start; moves subtract from it, only forfeited
    /// turns in paso1/paso4 refill it (capped at the max), and at zero or below this side loses.
    /// </summary>
    public float energiaPlayer;
    public float energiaPlayerMax;
    public float distPlayer;
    public float distPlayerMax;

    public float energiaEnem;
    public float energiaEnemMax;
    public float distEnem;
    public float distEnemMax;

    /// <summary>
    /// Set when this object's side loses: its energy drops to zero or below, it reaches x ≤ -12, or
    /// its defence failed during the enem attack turn; it halts the state machine and shows the
    /// "jugador 2" message.
    /// </summary>
    public bool pierde;
    /// <summary>
    /// Mirror of pierde: set on enem running out of energy, reaching x ≥ 10, or failing its defence
    /// during this object's attack turn.
    /// </summary>
    public bool gana;

    /// <summary>
    /// 1 = this object picks an attack, 2 = enem defends, 3 = this object follows up; 4, 5 and 6
    /// are the same steps with enem attacking; 3 and 6 hand over to 4 and 1.
    /// </summary>
    public int estado = 1;
    /// <summary>
    /// Last completed attack of each side ("left", "up", "down"), used to double the follow-up cost
    /// of a repeated attack; "no" after a lost turn, null before the first.
    /// </summary>
    public string ultimoAtaque, ultimoAtaqueEnem;
    /// <summary>
    /// Pre-step wait: a state acts only once temporizador has counted up to tiempo; both start at
    /// 0, so the first state acts at once, and later transitions use 0.75 s.
    /// </summary>
    public float tiempo, temporizador;
    public float temporizadorRespuesta;
    /// <summary>
    /// Length of the input window; 100 gives the opening attack a 100 s window, and every
    /// transition that resets it sets 2 s.
    /// </summary>
    public float tiempoRespuesta = 100f;

    public List<string> ataques;
    /// <summary>
    /// Chosen attack of each side as "left", "up" or "down", set in paso1/paso4 and read by the
    /// defence and follow-up steps.
    /// </summary>
    public string movimientoEnem, movimientoPlayer;

    /// <summary>
    /// Pending horizontal push per body (fuerza*) and the delay in seconds before it fires (reac*);
    /// a push fires only while both are nonzero.
    /// </summary>
    public float reacPlayer, reacEnem;
    public float fuerzaPlayer, fuerzaEnem;
    /// <summary>
    /// Shared clock for pending pushes, advanced in FixedUpdate and reset when none is pending.
    /// </summary>
    public float reacTemp;

    /// <summary>
    /// True when the defender dodged this turn; read by the attacker's "up" follow-up and cleared
    /// at the start of each attack turn.
    /// </summary>
    public bool evade;
    public Vector2 fuerza;
    public Font sharp;

    /// <summary>
    /// Set when the defender picks a wrong block, dodges when not allowed, or lets the window
    /// expire; it is only ever set to true here, and the attacker's next step then ends the match.
    /// </summary>
    public bool fallo;

    Animator animator;
    Animator enemanimator;

    /// <summary>
    /// Needs an Animator on this object and on enem; GetComponent is called once and cached.
    /// </summary>
    void Start()
    {
            animator = GetComponent<Animator>();
            enemanimator = enem.GetComponent<Animator>();
        energiaPlayer = energiaPlayerMax;
        energiaEnem = energiaEnemMax;
        // Appends the four move names to the inspector-supplied list.
        ataques.Add("up");
        ataques.Add("down");
        ataques.Add("left");
        ataques.Add("descansa");
    }

    void Update()
    {
        // Once either flag is set the turn logic stops, while FixedUpdate and OnGUI keep running.
        if (!pierde && !gana)
        {
            estadoActual();
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, so the "Cae" trigger on the losing side is set on
    /// each call for as long as the flag stays set.
    /// </summary>
    void OnGUI()
    {
        if (pierde)
        {
            menuReinicio("Ha ganado el jugador 2");
            animator.SetTrigger("Cae");
        }
        if (gana)
        {
            menuReinicio("Ha ganado el jugador 1");
            enemanimator.SetTrigger("Cae");
        }
    }

    void FixedUpdate()
    {
        // Runs before the push logic so loss checks see the energy and positions from the latest
        // state changes.
        calculaEnergDist();
        paralaxis.offset = transform.position.x;

        // A push waits until reacTemp passes its delay. Example from paso3 "down": player 400 at
        // 0.15 s, enem 400 at 0.35 s; after 0.15 s the player is pushed and cleared, the clock
        // keeps running because fuerzaEnem is still set, after 0.35 s enem is pushed, and the next
        // step resets reacTemp.
        if (fuerzaPlayer != 0 || fuerzaEnem != 0)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
            reacTemp += Time.deltaTime;
            // movPlayer zeroes both fuerzaPlayer and reacPlayer, so each scheduled push fires
            // exactly once.
            if (fuerzaPlayer != 0 && reacPlayer != 0 && reacPlayer < reacTemp)
            {
                movPlayer();
            }
            if (fuerzaEnem != 0 && reacEnem != 0 && reacEnem < reacTemp)
            {
                movEnem();
            }
        }
        else
        {
            // Reset only when nothing is pending, so a push set while another is waiting is timed
            // from when the clock started, not from its own assignment.
            reacTemp = 0;
        }
    }

    void estadoActual()
    {
        // Every case first spends tiempo seconds only advancing temporizador; afterwards it calls
        // its step each frame until that step changes estado. Example: tiempo 0.75 at 60 fps waits
        // about 45 frames.
        switch (estado)
        {
            case 1:
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                // Start of this object's attack turn: enem shows defence, this object shows
                // attack, and every move, lost-turn and fail flag from the previous turn is
                // cleared.
                enemanimator.SetBool("Defiende", true);
                enemanimator.SetBool("Ataca", false);
                enemanimator.SetBool("Izquierda", false);
                enemanimator.SetBool("Derecha", false);
                enemanimator.SetBool("Arriba", false);
                enemanimator.SetBool("Abajo", false);
                enemanimator.SetBool("Pierdeturno", false);
                enemanimator.SetBool("Falla", false);

                animator.SetBool("Defiende", false);
                animator.SetBool("Ataca", true);
                animator.SetBool("Izquierda", false);
                animator.SetBool("Derecha", false);
                animator.SetBool("Arriba", false);
                animator.SetBool("Abajo", false);
                animator.SetBool("Pierdeturno", false);
                animator.SetBool("Falla", false);
                
                // Clears a dodge from an earlier turn so it cannot affect this turn's "up"
                // follow-up.
                evade = false;

                    paso1();
                }
                break;

            case 2:
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                    enemanimator.SetBool("Defiende", true);
                    enemanimator.SetBool("Ataca", false);
                    paso2();
                }
                break;

            case 3:
                // Cleared every frame of state 3, including the wait, ending the dodge pose paso2
                // may have set.
                enemanimator.SetBool("Izquierda", false);
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                    paso3();
                }
                break;

            case 4:
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                    // Start of enem's attack turn: same clearing as state 1 with the roles of the
                    // two animators swapped.
                    enemanimator.SetBool("Defiende", false);
                    enemanimator.SetBool("Ataca", true);
                    enemanimator.SetBool("Izquierda", false);
                    enemanimator.SetBool("Derecha", false);
                    enemanimator.SetBool("Arriba", false);
                    enemanimator.SetBool("Abajo", false);
                    enemanimator.SetBool("Pierdeturno", false);
                    enemanimator.SetBool("Falla", false);

                    animator.SetBool("Defiende", true);
                    animator.SetBool("Ataca", false);
                    animator.SetBool("Izquierda", false);
                    animator.SetBool("Derecha", false);
                    animator.SetBool("Arriba", false);
                    animator.SetBool("Abajo", false);
                    animator.SetBool("Pierdeturno", false);
                    animator.SetBool("Falla", false);
                    
                    evade = false;
                    paso4();
                }
                break;

            case 5:
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                    animator.SetBool("Defiende", true);
                    animator.SetBool("Ataca", false);
                    paso5();
                }
                break;

            case 6:
                // Mirror of state 3: ends the dodge pose paso5 may have set on this object.
                animator.SetBool("Izquierda", false);
                if (tiempo > temporizador)
                {
                    temporizador += Time.deltaTime;
                }
                else
                {
                    paso6();
                }
                break;

        }
    }

    #region TurnosJugador

    /// <summary>
    /// This object's attack choice: Left2 = "left" for 5 energy, Up2 = "up" for 5, Down2 = "down"
    /// for 3; each starts a 0.75 s wait and a 2 s defence window for enem.
    /// </summary>
    void paso1()
    {
        animator.SetBool("Ataca", true);
        animator.SetBool("Defiende", false);

        if (tiempoRespuesta > temporizadorRespuesta)
        {
            temporizadorRespuesta += Time.deltaTime;
            // Separate ifs: if several of these buttons are held in one frame, each block runs,
            // the energy costs add up and the last one sets movimientoPlayer.
            if (Input.GetButton("Left2"))
            {
                animator.SetBool("Izquierda", true);

                movimientoPlayer = "left";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 2;

                energiaPlayer -= 5;
            }

            if (Input.GetButton("Up2"))
            {
                animator.SetBool("Arriba", true);
                movimientoPlayer = "up";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 2;
                energiaPlayer -= 5;
            }

            if (Input.GetButton("Down2"))
            {
                animator.SetBool("Abajo", true);
                movimientoPlayer = "down";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 2;
                energiaPlayer -= 3;
            }
        }
        else
        {
            // Window expired with no choice: the turn is forfeited to enem and both sides recover,
            // capped at their max. Example: player 40/100 becomes 55, enem 95/100 becomes 100.
            ultimoAtaque = "no";
            animator.SetBool("Izquierda", false);
            animator.SetBool("Derecha", false);
            animator.SetBool("Arriba", false);
            animator.SetBool("Abajo", false);

            enemanimator.SetBool("Izquierda", false);
            enemanimator.SetBool("Derecha", false);
            enemanimator.SetBool("Arriba", false);
            enemanimator.SetBool("Abajo", false);

            energiaPlayer = Mathf.Min(energiaPlayer + 15, energiaPlayerMax);
            energiaEnem = Mathf.Min(energiaEnem + 10, energiaEnemMax);

            animator.SetBool("Pierdeturno", true);
            enemanimator.SetBool("Pierdeturno", true);

            estado = 4;
            tiempo = 0.75f;
            temporizador = 0;
            tiempoRespuesta = 2f;
            temporizadorRespuesta = 0;
        }
    }

    /// <summary>
    /// enem's defence: Right dodges, Up and Down block, and the block only holds if it matches the
    /// attack's direction.
    /// </summary>
    void paso2()
    {
        if (tiempoRespuesta > temporizadorRespuesta)
    {
        temporizadorRespuesta += Time.deltaTime;
        if (Input.GetButton("Right"))
        {
            animator.SetBool("Defiende",true);
            // A dodge is allowed only against "left" or "up" and only if enem is not already in a
            // block pose from an earlier Up/Down press in this window; Right is checked first
            // within a frame.
            if (movimientoPlayer != "down" && !enemanimator.GetBool("Arriba")  && !enemanimator.GetBool("Abajo"))
            {
                evade = true;
                enemanimator.SetBool("Izquierda",true);
                energiaEnem -= 3;
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                
                
                // Pushes enem 1000 toward +x after 0.25 s; the dodge itself costs enem 3.
                fuerzaEnem=1000;
                reacEnem=0.25f;
                estado = 3;
            }
            else
            {
                // Fail paths leave the timers alone: temporizador is already at tiempo, so state 3
                // acts next frame with whatever is left of this window.
                fallo = true;
                estado = 3;
            }
        }

        if (Input.GetButton("Up"))
        {
            animator.SetBool("Defiende",true);
            // The block pose is shown before the match check, so a wrong guess still shows it, and
            // it then also rules out a later Right dodge.
            enemanimator.SetBool("Arriba",true);
            if ( movimientoPlayer == "up")
            {
                // A correct block still costs the defender 5.
                energiaEnem -= 5;
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 3;
            }
            else
            {
                fallo = true;
                estado = 3;
            }
        }

        if (Input.GetButton("Down"))
        {
            animator.SetBool("Defiende",true);
            enemanimator.SetBool("Abajo",true);
            if (movimientoPlayer == "down")
            {
                energiaEnem -= 5;
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 3;
            }
            else
            {
                fallo = true;
                estado = 3;
            }
        }
    }
        else
        {
            // Timeout: the window is already spent, so paso3 goes straight to its fallo branch and
            // sets gana.
            fallo = true;
            estado = 3;
        }
    }

    /// <summary>
    /// This object's follow-up: "left" needs Right2, "up" needs Down2, "down" needs Right2; other
    /// buttons are ignored until the window ends.
    /// </summary>
    void paso3()
    {
        animator.SetBool("Ataca", false);

        if (tiempoRespuesta > temporizadorRespuesta)
        {
            temporizadorRespuesta += Time.deltaTime;
            switch (movimientoPlayer)
            {
                case "left":
                    if (Input.GetButton("Right2"))
                    {
                        // With fallo set, pressing the follow-up ends the match in this object's
                        // favour instead of completing the move.
                        if (!fallo)
                        {
                            animator.SetBool("Derecha", true);
                            animator.SetBool("Izquierda", false);
                            enemanimator.SetBool("Ataca", true);
                            energiaPlayer -= 10;
                            // Repeating an attack doubles the follow-up cost. Example: "left"
                            // after "left" costs 5 + 10 + 10 = 25 in total, against 15 the first
                            // time.
                            if (ultimoAtaque == "left")
                            {
                                energiaPlayer -= 10;
                            }
                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;
                            estado = 4;
                            ultimoAtaque = "left";
                            
                            // Pushes this object 1000 toward +x after 0.25 s.
                            fuerzaPlayer = 1000;
                            reacPlayer = 0.25f;
                        }
                        else
                        {
                            animator.SetBool("Falla", true);
                            gana = true;
                        }
                    }
                    break;

                case "up":
                    if (Input.GetButton("Down2"))
                    {
                        if (!fallo)
                        {
                            // If enem dodged, this object shows "Falla" and is pushed 1000 alone;
                            // otherwise enem loses 5 more and both are pushed 600 toward +x, this
                            // object at 0.25 s and enem at 0.35 s.
                            if (!evade)
                            {
                                enemanimator.SetBool("Ataca",true);
                                
                                animator.SetBool("Abajo", true);
                                animator.SetBool("Arriba", false);

                                animator.SetBool("Defiende",true);
                                
                                energiaEnem -= 5;

                                fuerzaPlayer=600;
                                fuerzaEnem=600;
                                reacPlayer=0.25f;
                                reacEnem=0.35f;
                            }
                            else
                            {
                                animator.SetBool("Falla",true);

                                fuerzaPlayer=1000;
                                reacPlayer=0.25f;
                            }

                            // The 3 cost, doubled on a repeated "up", applies whether or not the
                            // attack was dodged.
                            energiaPlayer -= 3;

                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;

                            estado = 4;
                            if (ultimoAtaque == "up")
                            {
                                energiaPlayer -= 3;
                            }

                            ultimoAtaque = "up";
                        }
                        else
                        {
                            animator.SetBool("Falla", true);
                            gana = true;
                        }
                    }
                    break;

                case "down":
                    if (Input.GetButton("Right2"))
                    {
                        if (!fallo)
                        {
                            animator.SetBool("Derecha", true);
                            animator.SetBool("Abajo", false);
                            enemanimator.SetBool("Ataca", true);
                            // "down" costs the attacker 7 (14 when repeated) and takes 10 from
                            // enem. Example: "down" after "down" costs this object 3 + 7 + 7 = 17.
                            energiaPlayer -= 7;
                            energiaEnem -= 10;
                            if (ultimoAtaque == "down")
                            {
                                energiaPlayer -= 7;
                            }
                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;
                            estado = 4;
                            ultimoAtaque = "down";
                            
                            fuerzaPlayer = 400;
                            fuerzaEnem = 400;
                            reacPlayer = 0.15f;
                            reacEnem = 0.35f;
                        }
                        else
                        {
                            animator.SetBool("Falla", true);
                            gana = true;
                        }
                    }
                    break;
            }
        }
        else if (fallo)
        {
            animator.SetBool("Falla", true);
            gana = true;
        }
        else
        {
            // An unfinished "left" pushes enem 1000 toward -x after 0.25 s.
            if (movimientoPlayer == "left")
            {
                fuerzaEnem=-1000;
                reacEnem=0.25f;
            }

            // Lost follow-up: the turn passes to enem with poses cleared; unlike a forfeit in
            // paso1, no energy is restored.
            ultimoAtaque = "no";
            animator.SetBool("Izquierda", false);
            animator.SetBool("Derecha", false);
            animator.SetBool("Arriba", false);
            animator.SetBool("Abajo", false);
            enemanimator.SetBool("Izquierda", false);
            enemanimator.SetBool("Derecha", false);
            enemanimator.SetBool("Arriba", false);
            enemanimator.SetBool("Abajo", false);
            animator.SetBool("Pierdeturno", true);
            enemanimator.SetBool("Pierdeturno", true);
            estado = 4;
            tiempo = 0.75f;
            temporizador = 0;
            tiempoRespuesta = 2f;
            temporizadorRespuesta = 0;
        }
    }

#endregion

#region TurnosEnemigo
    /// <summary>
    /// enem's attack choice, a mirror of paso1 on enem's buttons: Right = "left" for 5, Up = "up"
    /// for 5, Down = "down" for 3, then state 5.
    /// </summary>
    void paso4()
    {
        enemanimator.SetBool("Ataca", true);
        enemanimator.SetBool("Defiende", false);

        if (tiempoRespuesta > temporizadorRespuesta)
        {
            temporizadorRespuesta += Time.deltaTime;
            if (Input.GetButton("Right"))
            {
                enemanimator.SetBool("Izquierda", true);
                movimientoEnem = "left";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 5;
                energiaEnem -= 5;
            }

            if (Input.GetButton("Up"))
            {
                enemanimator.SetBool("Arriba", true);
                movimientoEnem = "up";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 5;
                energiaEnem -= 5;
            }

            if (Input.GetButton("Down"))
            {
                enemanimator.SetBool("Abajo", true);
                movimientoEnem = "down";
                tiempo = 0.75f;
                temporizador = 0;
                tiempoRespuesta = 2f;
                temporizadorRespuesta = 0;
                estado = 5;
                energiaEnem -= 3;
            }
        }
        else
        {
            // Forfeit: enem recovers 15 and this object 10, both capped, and this object's attack
            // turn starts.
            ultimoAtaqueEnem = "no";
            animator.SetBool("Izquierda", false);
            animator.SetBool("Derecha", false);
            animator.SetBool("Arriba", false);
            animator.SetBool("Abajo", false);

            enemanimator.SetBool("Izquierda", false);
            enemanimator.SetBool("Derecha", false);
            enemanimator.SetBool("Arriba", false);
            enemanimator.SetBool("Abajo", false);

            energiaEnem = Mathf.Min(energiaEnem + 15, energiaEnemMax);
            energiaPlayer = Mathf.Min(energiaPlayer + 10, energiaPlayerMax);

            animator.SetBool("Pierdeturno", true);
            enemanimator.SetBool("Pierdeturno", true);

            estado = 1;
            tiempo = 0.75f;
            temporizador = 0;
            tiempoRespuesta = 2f;
            temporizadorRespuesta = 0;
        }
    }

    /// <summary>
    /// This object's defence, a mirror of paso2: Left2 dodges, Up2 and Down2 block.
    /// </summary>
    void paso5()
    {
        if (tiempoRespuesta > temporizadorRespuesta)
        {
            temporizadorRespuesta += Time.deltaTime;
            if (Input.GetButton("Left2"))
            {
                enemanimator.SetBool("Defiende",true);
                // Same dodge rule as paso2: not against "down", and not after this object already
                // took a block pose.
                if (movimientoEnem != "down" && !animator.GetBool("Arriba")  && !animator.GetBool("Abajo"))
                {
                    animator.SetBool("Izquierda", true);
                    evade = true;
                    energiaPlayer -= 3;
                    tiempo = 0.75f;
                    temporizador = 0;
                    tiempoRespuesta = 2f;
                    temporizadorRespuesta = 0;
                    // The dodge costs this object 3 and pushes it 1000 toward -x after 0.25 s.
                    fuerzaPlayer=-1000;
                    reacPlayer=0.25f;
                    estado = 6;
                }
                else
                {
                    fallo = true;
                    estado = 6;
                }
            }

            if (Input.GetButton("Up2"))
            {
                enemanimator.SetBool("Defiende",true);
                animator.SetBool("Arriba",true);
                if ( movimientoEnem == "up")
                {
                    energiaPlayer -= 5;
                    tiempo = 0.75f;
                    temporizador = 0;
                    tiempoRespuesta = 2f;
                    temporizadorRespuesta = 0;
                    estado = 6;
                }
                else
                {
                    fallo = true;
                    estado = 6;
                }
            }

            if (Input.GetButton("Down2"))
            {
                enemanimator.SetBool("Defiende",true);
                animator.SetBool("Abajo",true);
                if (movimientoEnem == "down")
                {
                    energiaPlayer -= 5;
                    tiempo = 0.75f;
                    temporizador = 0;
                    tiempoRespuesta = 2f;
                    temporizadorRespuesta = 0;
                    estado = 6;
                }
                else
                {
                    fallo = true;
                    estado = 6;
                }
            }
        }
        else
        {
            // Timeout counts as a failed defence, so paso6 ends the match with pierde.
            fallo = true;
            estado = 6;
        }

       
    }

    /// <summary>
    /// enem's follow-up: "left" needs Left, "up" needs Down, "down" needs Left; pushes are
    /// negative, driving both bodies toward -x.
    /// </summary>
    void paso6()
    {
        enemanimator.SetBool("Ataca", false);

        if (tiempoRespuesta > temporizadorRespuesta)
        {
            temporizadorRespuesta += Time.deltaTime;
            switch (movimientoEnem)
            {
                case "left":
                    if (Input.GetButton("Left"))
                    {
                        if (!fallo)
                        {
                            enemanimator.SetBool("Derecha", true);
                            enemanimator.SetBool("Izquierda", false);
                            animator.SetBool("Ataca", true);
                            energiaEnem -= 10;
                            // Repeated attacks double enem's follow-up cost, as in paso3.
                            if (ultimoAtaqueEnem == "left")
                            {
                                energiaEnem -= 10;
                            }
                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;
                            estado = 1;
                            ultimoAtaqueEnem = "left";
                            
                            // Pushes enem 1000 toward -x after 0.25 s.
                            fuerzaEnem = -1000;
                            reacEnem = 0.25f;
                        }
                        else
                        {
                            enemanimator.SetBool("Falla", true);
                            pierde = true;
                        }
                    }
                    break;

                case "up":
                    if (Input.GetButton("Down"))
                    {
                        if (!fallo)
                        {
                            // Mirror of paso3: a dodged "up" gives enem "Falla" and a lone 1000
                            // push; otherwise this object loses 5 and both are pushed 600 toward
                            // -x.
                            if (!evade)
                            {
                                animator.SetBool("Ataca",true);
                                
                                enemanimator.SetBool("Abajo", true);
                                enemanimator.SetBool("Arriba", false);

                                enemanimator.SetBool("Defiende",true);
                                
                                energiaPlayer -= 5;

                            fuerzaPlayer = -600;
                            fuerzaEnem = -600;
                            reacPlayer = 0.25f;
                            reacEnem = 0.35f;
                            }
                            else
                            {
                                enemanimator.SetBool("Falla",true);

                                fuerzaEnem=-1000;
                                reacEnem=0.25f;
                            }

                            energiaEnem -= 3;

                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;

                            estado = 1;
                            if (ultimoAtaqueEnem == "up")
                            {
                                energiaEnem -= 3;
                            }

                            ultimoAtaqueEnem = "up";
                        }
                        else
                        {
                            enemanimator.SetBool("Falla", true);
                            pierde = true;
                        }
                    }
                    break;

                case "down":
                    if (Input.GetButton("Left"))
                    {
                        if (!fallo)
                        {
                            enemanimator.SetBool("Derecha", true);
                            enemanimator.SetBool("Abajo", false);
                            animator.SetBool("Ataca", true);
                            // "down" takes 10 from this object and costs enem 7, or 14 when
                            // repeated.
                            energiaPlayer -= 10;
                            energiaEnem -= 7;
                            if (ultimoAtaqueEnem == "down")
                            {
                                energiaEnem -= 7;
                            }
                            tiempo = 0.75f;
                            temporizador = 0;
                            tiempoRespuesta = 2f;
                            temporizadorRespuesta = 0;
                            estado = 1;
                            ultimoAtaqueEnem = "down";
                            
                            fuerzaEnem = -400;
                            fuerzaPlayer = -400;
                            reacEnem = 0.15f;
                            reacPlayer = 0.35f;
                        }
                        else
                        {
                            enemanimator.SetBool("Falla", true);
                            pierde = true;
                        }
                    }
                    break;
            }
        }
        else if (fallo)
        {
            enemanimator.SetBool("Falla", true);
            pierde = true;
        }
        else
        {
            // An unfinished "left" pushes this object 1000 toward +x after 0.25 s.
            if (movimientoEnem == "left")
            {
                fuerzaPlayer = 1000;
                reacPlayer = 0.25f;
            }

            ultimoAtaqueEnem = "no";
            animator.SetBool("Izquierda", false);
            animator.SetBool("Derecha", false);
            animator.SetBool("Arriba", false);
            animator.SetBool("Abajo", false);
            enemanimator.SetBool("Izquierda", false);
            enemanimator.SetBool("Derecha", false);
            enemanimator.SetBool("Arriba", false);
            enemanimator.SetBool("Abajo", false);
            animator.SetBool("Pierdeturno", true);
            enemanimator.SetBool("Pierdeturno", true);
            estado = 1;
            tiempo = 0.75f;
            temporizador = 0;
            tiempoRespuesta = 2f;
            temporizadorRespuesta = 0;
        }


    }
#endregion
    #region Movimiento
    /// <summary>
    /// Applies the pending push in one call and clears it; the shared fuerza field is overwritten
    /// on each call.
    /// </summary>
    void movPlayer()
    {
        fuerza = new Vector2(fuerzaPlayer, 0);
        rigidbody.AddForce(fuerza);
        fuerzaPlayer = 0;
        reacPlayer = 0;
    }

    void movEnem()
    {
        fuerza = new Vector2(fuerzaEnem, 0);
        enemrigidbody.AddForce(fuerza);
        fuerzaEnem = 0;
        reacEnem = 0;
    }
    #endregion

    #region Otros
    void calculaEnergDist()
    {
        // Maps energy to a 1–4 animator value: full energy gives 4 - 3 = 1, half gives 2.5, empty
        // gives 4; negative energy goes above 4.
        animator.SetFloat("Energia", 4 - ((energiaPlayer / energiaPlayerMax) * 3));
        enemanimator.SetFloat("Energia", 4 - ((energiaEnem / energiaEnemMax) * 3));

        // This object is checked first, and the else-if means gana is not set in a step where this
        // object's loss condition already holds; the bounds are x ≤ -12 and enem x ≥ 10.
        if (energiaPlayer <= 0 || transform.position.x <= -12)
        {
            pierde = true;
        }
        else if (energiaEnem <= 0 || enem.transform.position.x >= 10)
        {
            gana = true;
        }
    }

    /// <summary>
    /// Clears animator flags and draws the restart screen; scene 2 restarts, scene 0 is the menu,
    /// by build index.
    /// </summary>
    void menuReinicio(string mensaje)
    {
        // Runs on each GUI call while the result screen is up; "Falla" is not among the flags
        // cleared.
        enemanimator.SetBool("Defiende", false);
        enemanimator.SetBool("Ataca", false);
        enemanimator.SetBool("Izquierda", false);
        enemanimator.SetBool("Derecha", false);
        enemanimator.SetBool("Arriba", false);
        enemanimator.SetBool("Abajo", false);
        enemanimator.SetBool("Pierdeturno", false);

        animator.SetBool("Defiende", false);
        animator.SetBool("Ataca", false);
        animator.SetBool("Izquierda", false);
        animator.SetBool("Derecha", false);
        animator.SetBool("Arriba", false);
        animator.SetBool("Abajo", false);
        animator.SetBool("Pierdeturno", false);

        // Buttons are 30% of screen width and 10% of its height, starting at 35% across, one at
        // 35% and one at 55% down.
        Rect rectangle = new Rect(Screen.width * 0.35f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f);
        if (GUI.Button(rectangle, "Reinicia"))
        {
            SceneManager.LoadScene(2);
        }

        Rect rectangle2 = new Rect(Screen.width * 0.35f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.1f);
        if (GUI.Button(rectangle2, "Vuelve al menú"))
        {
            SceneManager.LoadScene(0);
        }
        // These settings change the shared GUI.skin, so they also apply to later GUI calls,
        // including the buttons on the next pass.
        GUI.skin.font = sharp;
        GUI.contentColor = Color.black;

        GUI.skin.label.fontSize = 50;
        GUIStyle centeredStyle = GUI.skin.GetStyle("Label");
        centeredStyle.alignment = TextAnchor.UpperCenter;
        // A 1000×100 label centred horizontally at a quarter of the screen height, drawn in black
        // first.
        GUI.Label(new Rect(Screen.width / 2 - 500, Screen.height / 4 - 25, 1000, 100), mensaje, centeredStyle);

        // The second copy is drawn 2 px left and 1 px up in this colour over the black one,
        // leaving the black copy visible as an offset shadow.
        Color colSharp = new Color(0.76f, 0.40f, 0.13f, 1.0f);
        GUI.contentColor = colSharp;

        GUI.skin.label.fontSize = 50;
        GUI.Label(new Rect(Screen.width / 2 - 502, Screen.height / 4 - 26, 1000, 100), mensaje, centeredStyle);


    }
    #endregion
}
