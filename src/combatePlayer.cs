/*
 * Runs a turn-based duel between the player and one enemy as a six-step state machine in estado,
 * which Update advances until pierde or gana is set. Steps 1 to 3 are the player's attack: choose
 * a move, the enemy reacts, then the player must press a follow-up button. Steps 4 to 6 are the
 * enemy's attack: a random move, the player's answer, then the result. Knockbacks are stored as
 * pending forces with delays, and FixedUpdate fires them. FixedUpdate also turns energy and
 * position into the win or lose flags, which OnGUI turns into the end menu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class combatePlayer : MonoBehaviour {

	//efectos y estado
	private Animator animator;
	public Rigidbody2D rigidbody;
	public Rigidbody2D enemrigidbody;
	private Animator enemanimator;

	//movimiento
	public int estado = 1;

	//HUD
	public GameObject enem;
	public Paralax paralaxis;
	public bool quitaControl;
	public float energiaPlayer;
	public float energiaPlayerMax;
	public float distPlayer;
	public float distPlayerMax;

	public float energiaEnem;
	public float energiaEnemMax;
	public float distEnem;
	public float distEnemMax;
	public bool pierde;
	public bool gana;


	//movimiento
	public string ultimoAtaque;
	/// <summary>
	/// tiempo is the pause before the current step acts and temporizador counts seconds up to it;
	/// every transition sets them to 0.75 and 0, so each step waits about 0.75 s before running.
	/// </summary>
	public float tiempo;
	public float temporizador;

	/// <summary>
	/// Window in seconds for the current input step, counted by temporizadorRespuesta; it starts at
	/// 100, so the first attack choice has a long window, and every transition sets it to 2.
	/// </summary>
	public float tiempoRespuesta = 100f;
	public float temporizadorRespuesta;

	/// <summary>
	/// Enemy move pool filled in Start; paso4 draws only from indices 0 to 2 and parks the drawn
	/// move at index 3, so the indices hold only if the list starts empty.
	/// </summary>
	public List<string> ataques;
	public string movimientoEnem;
	public string movimientoPlayer;

	/// <summary>
	/// Delays in seconds, measured on reacTemp, before the pending fuerzaPlayer or fuerzaEnem is
	/// applied; 0 means no force is pending.
	/// </summary>
	public float reacPlayer;
	public float reacEnem;

	public float fuerzaPlayer;
	public float fuerzaEnem;

	public float reacTemp;

	/// <summary>
	/// Set when a left move dodges; paso6 reads it to decide whether the enemy's up attack lands.
	/// </summary>
	public bool evade;
	public Vector2 fuerza;

	public Font sharp;
	/// <summary>
	/// Set by a wrong defence button in paso5; paso6 turns it into a loss.
	/// </summary>
	public bool fallo;


	private void Start () {
		animator = GetComponent<Animator> ();
		enemanimator = enem.GetComponent<Animator>();

		// Both fighters start at full energy; later gains are capped at these maxima with
		// Mathf.Min.
		energiaPlayer = energiaPlayerMax;
		energiaEnem = energiaEnemMax;

		//Añadimos ataques
		ataques.Add ("up");
		ataques.Add ("down");
		ataques.Add ("left");
		ataques.Add ("descansa");
	}


	void Update () {
		//si aún no hay ganador, ejecutamos la máquina de estados.
		if (pierde == false && gana == false) {
			//máquina de estados
			estadoActual ();
		}
	}


	/// <summary>
	/// OnGUI can run more than once per frame, so while a flag holds, the menu is drawn and the Cae
	/// trigger is set again on every call.
	/// </summary>
	void OnGUI() {
		if (pierde == true) {
			menuReinicio ("Has perdido el combate");
			animator.SetTrigger ("Cae");
		}
		if (gana == true) {
			menuReinicio ("¡Has ganado el combate!");
			enemanimator.SetTrigger ("Cae");
		}
	}


	void FixedUpdate () {
		// Runs every physics step, even after the duel ends, so the Energia floats keep following
		// energy.
		calculaEnergDist ();
		paralaxis.offset = transform.position.x;

		// reacTemp is one clock shared by both pending forces, so both delays count from when the
		// first became pending; for an up combo the player's 600 fires once reacTemp passes 0.05 s
		// and the enemy's once it passes 0.35 s.
		if (fuerzaPlayer != 0 || fuerzaEnem != 0) {
			reacTemp = reacTemp + Time.deltaTime;
			if (fuerzaPlayer != 0 && reacPlayer !=0 && reacPlayer < reacTemp) {
				movPlayer ();
}

			if (fuerzaEnem != 0 && reacEnem != 0 && reacEnem < reacTemp) {
				movEnem ();
}
		} else {
			// Reset only when no force is pending, so the next knockback starts timing from zero.
			reacTemp = 0;
		}
	}


	//métodos suplementarios
	void estadoActual () {
		switch (estado) {
		case 1:
			// Waiting phase: the step's action runs only on the first frame where temporizador has
			// reached tiempo.
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
                    // Entering the player's attack turn: every directional, lost-turn and miss
                    // flag is cleared, so animations from the last exchange do not carry over.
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

                    evade = false;

				paso1 ();
			}
			break;
		case 2:
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
				enemanimator.SetBool ("Defiende", true);
				enemanimator.SetBool ("Ataca", false);
                    	
				paso2 ();
			}
			break;
		case 3:
			// Cleared on every frame of step 3 so the enemy's dodge animation from paso2 does not
			// linger.
			enemanimator.SetBool ("Izquierda", false);
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
				paso3 ();
			}
			break;
		case 4:
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
				enemanimator.SetBool ("Defiende", false);
				enemanimator.SetBool ("Ataca", true);

				enemanimator.SetBool ("Izquierda", false);
				enemanimator.SetBool ("Derecha", false);
				enemanimator.SetBool ("Arriba", false);
				enemanimator.SetBool ("Abajo", false);
				enemanimator.SetBool ("Pierdeturno", false);
				enemanimator.SetBool ("Falla", false);

				animator.SetBool ("Defiende", true);
				animator.SetBool ("Ataca", false);

				animator.SetBool ("Izquierda", false);
				animator.SetBool ("Derecha", false);
				animator.SetBool ("Arriba", false);
				animator.SetBool ("Abajo", false);
				animator.SetBool ("Pierdeturno", false);
				animator.SetBool ("Falla", false);

				evade = false;

				paso4 ();
			}
			break;
		case 5:
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
				paso5 ();
			}
			break;
		case 6:
			// Cleared on every frame of step 6 so the player's dodge from paso5 does not linger.
			animator.SetBool ("Izquierda", false);
			if (tiempo > temporizador) {
				temporizador = temporizador + Time.deltaTime;
			} else {
				paso6 ();
			}
			break;
		}
	}




	void paso1 () {

            animator.SetBool("Ataca", true);
            animator.SetBool("Defiende", false);
        
        // Player picks an attack inside the window; left and up cost 5 energy, down costs 3, and
        // each leads to step 2.
        if (tiempoRespuesta > temporizadorRespuesta) {
			temporizadorRespuesta = temporizadorRespuesta + Time.deltaTime;

			// These are separate ifs, so holding several buttons in one frame runs each block: the
			// costs add up and the last matching button (down, then up, then left) sets
			// movimientoPlayer.
			if (Input.GetButton ("Left") || Input.GetButton ("Left2")) {
				animator.SetBool ("Izquierda", true);
				movimientoPlayer = "left";
				tiempo = 0.75f;
				temporizador = 0;
				tiempoRespuesta = 2f;
				temporizadorRespuesta = 0;
				estado = 2;
				energiaPlayer = energiaPlayer - 5;

			} if (Input.GetButton ("Up") || Input.GetButton("Up2")) {
				animator.SetBool ("Arriba", true);
				movimientoPlayer = "up";
				tiempo = 0.75f;
				temporizador = 0;
				tiempoRespuesta = 2f;
				temporizadorRespuesta = 0;
				estado = 2;
				energiaPlayer = energiaPlayer - 5;

			} if (Input.GetButton ("Down") || Input.GetButton("Down2")) {
				animator.SetBool ("Abajo", true);
				movimientoPlayer = "down";
				tiempo = 0.75f;
				temporizador = 0;
				tiempoRespuesta = 2f;
				temporizadorRespuesta = 0;
				estado = 2;
				energiaPlayer = energiaPlayer - 3;
			}
		} else {
			// No choice in time: both lose the turn, the player regains 15 and the enemy 10 (each
			// up to its maximum), and play passes to the enemy's attack.
			ultimoAtaque = "no";
			animator.SetBool ("Izquierda", false);
			animator.SetBool ("Derecha", false);
			animator.SetBool ("Arriba", false);
			animator.SetBool ("Abajo", false);
			
			enemanimator.SetBool ("Izquierda", false);
			enemanimator.SetBool ("Derecha", false);
			enemanimator.SetBool ("Arriba", false);
			enemanimator.SetBool ("Abajo", false);

			energiaPlayer = Mathf.Min (energiaPlayer + 15, energiaPlayerMax);
			energiaEnem = Mathf.Min (energiaEnem + 10, energiaEnemMax);

			animator.SetBool ("Pierdeturno", true);
			enemanimator.SetBool ("Pierdeturno", true);

			estado = 4;

			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
		}
	}




	/// <summary>
	/// Enemy reaction to the player's opening move. A left move counts as a dodge and pushes the
	/// enemy with 1000 after 0.25 s; up and down cost the enemy 5. Any other move string leaves
	/// estado at 2.
	/// </summary>
	void paso2 () {
		switch (movimientoPlayer) {
		case "left":
			evade = true;
			enemanimator.SetBool ("Izquierda", true);
			animator.SetBool ("Defiende", true);
			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 3;
			fuerzaEnem = 1000;
			reacEnem = 0.25f;
			energiaEnem = energiaEnem - 3;
			break;

		case "up":
			enemanimator.SetBool ("Arriba", true);
			animator.SetBool ("Defiende", true);
			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 3;
			energiaEnem = energiaEnem - 5;
			break;

		case "down":
			enemanimator.SetBool ("Abajo", true);
			animator.SetBool ("Defiende", true);
			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 3;
			energiaEnem = energiaEnem - 5;
			break;
		}
	}




	void paso3 () {
            animator.SetBool("Ataca", false);

            // Player must press the follow-up for the chosen move: Right after left, Down after
            // up, Right after down. A wrong button does nothing and the window keeps running.
            if (tiempoRespuesta > temporizadorRespuesta) {
			temporizadorRespuesta = temporizadorRespuesta + Time.deltaTime;

			switch (movimientoPlayer) {
			case "left":
				if (Input.GetButton ("Right") || Input.GetButton ("Right2")) {
					animator.SetBool ("Derecha", true);
					animator.SetBool ("Izquierda", false);

					enemanimator.SetBool ("Ataca", true);
	                            
					energiaPlayer = energiaPlayer - 10;

					// Repeating the previous combo doubles its follow-up cost: left then Right
					// costs 10, or 20 if ultimoAtaque was already left, plus the 5 paid in paso1.
					if (ultimoAtaque == "left") {
						energiaPlayer = energiaPlayer - 10;
					}

					tiempo = 0.75f;
					temporizador = 0;
					tiempoRespuesta = 2f;
					temporizadorRespuesta = 0;
					estado = 4;
					ultimoAtaque = "left";
					fuerzaPlayer = 1000;
					reacPlayer = 0.25f;
				}
				break;







			case "up":
				if (Input.GetButton ("Down") || Input.GetButton("Down2")) {
					animator.SetBool ("Abajo", true);
					animator.SetBool ("Arriba", false);

					enemanimator.SetBool ("Ataca", true);
					                            
					energiaPlayer = energiaPlayer - 3;

					energiaEnem = energiaEnem - 5;

					if (ultimoAtaque == "up") {
						energiaPlayer = energiaPlayer - 3;
					}

					tiempo = 0.75f;
					temporizador = 0;
					tiempoRespuesta = 2f;
					temporizadorRespuesta = 0;
					estado = 4;
					ultimoAtaque = "up";

					// Both fighters are knocked back; the player's force fires at 0.05 s and the
					// enemy's at 0.35 s on the shared reacTemp clock.
					fuerzaPlayer = 600;
					fuerzaEnem = 600;
					reacPlayer = 0.05f;
					reacEnem = 0.35f;
				}
				break;
			case "down":
				if (Input.GetButton ("Right") || Input.GetButton("Right2")) {
					animator.SetBool ("Derecha", true);
					animator.SetBool ("Abajo", false);

					enemanimator.SetBool ("Ataca", true);
					                            
					energiaPlayer = energiaPlayer - 7;

					energiaEnem = energiaEnem - 10;

					if (ultimoAtaque == "down") {
						energiaPlayer = energiaPlayer - 7;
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
				break;
			}
		} else {
			// No follow-up in time: after a left dodge the enemy is pushed the other way with
			// -1000, and unlike paso1 no energy is regained.
			if (movimientoPlayer == "left") {
				fuerzaEnem = -1000;
				reacEnem = 0.25f;
			}
                    
			ultimoAtaque = "no";
			animator.SetBool ("Izquierda", false);
			animator.SetBool ("Derecha", false);
			animator.SetBool ("Arriba", false);
			animator.SetBool ("Abajo", false);

			enemanimator.SetBool ("Izquierda", false);
			enemanimator.SetBool ("Derecha", false);
			enemanimator.SetBool ("Arriba", false);
			enemanimator.SetBool ("Abajo", false);

			animator.SetBool ("Pierdeturno", true);
			enemanimator.SetBool ("Pierdeturno", true);

			estado = 4;

			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
		}
	}

	void paso4 () {
            //enemigo con IA

		int r;
		// Integer Random.Range excludes its maximum, so r is 0, 1 or 2 and index 3 is never drawn.
		r = Random.Range (0, 3);

		switch (ataques [r]) {
		case "up":
			enemanimator.SetBool ("Arriba", true);
			estado = 5;
			energiaEnem = energiaEnem - 5;
			break;


		case "down":
			enemanimator.SetBool ("Abajo", true);
			estado = 5;
			energiaEnem = energiaEnem - 3;
			break;

		case "left":
			enemanimator.SetBool ("Izquierda", true);
			animator.SetBool ("Falla", true);
			estado = 5;
			energiaEnem = energiaEnem - 5;
			break;

		// The enemy rests: the enemy gains 15, the player gains 10, each up to its maximum, and play
		// goes straight back to the player's attack turn.
		case "descansa":
                    estado = 1;
                    energiaEnem = Mathf.Min (energiaEnem + 15, energiaEnemMax);
                    energiaPlayer = Mathf.Min (energiaPlayer + 10, energiaPlayerMax);
			break;
		}

		// Swaps the drawn move into slot 3 so it cannot repeat next turn; e.g. [up, down, left,
		// descansa] with r = 1 becomes [up, descansa, left, down]. Rest is therefore never chosen
		// on the first enemy turn.
		movimientoEnem = ataques [r];
		ataques [r] = ataques [3];
		ataques [3] = movimientoEnem;

		tiempo = 0.75f;
		temporizador = 0;
		tiempoRespuesta = 2f;
		temporizadorRespuesta = 0;

	}


	/// <summary>
	/// Player's defence window: Left dodges, Up and Down must match the enemy's move. Each success
	/// costs energy and moves on to step 6.
	/// </summary>
	void paso5 () {
		if (tiempoRespuesta > temporizadorRespuesta) {
			temporizadorRespuesta = temporizadorRespuesta + Time.deltaTime;

			if (Input.GetButton ("Left") || Input.GetButton ("Left2")) {
                    		enemanimator.SetBool("Defiende", true);


                    		animator.SetBool ("Izquierda", true);
				// A dodge works unless the enemy went down or the player already holds up or down
				// this turn; those flags are cleared on entering step 4.
				if (movimientoEnem != "down" &&
				    animator.GetBool ("Arriba") == false &&
				    animator.GetBool ("Abajo") == false) {

					evade = true;
					energiaPlayer = energiaPlayer - 3;

					tiempo = 0.75f;
					temporizador = 0;
					tiempoRespuesta = 2f;
					temporizadorRespuesta = 0;

					fuerzaPlayer = -1000;
					reacPlayer = 0.25f;
					estado = 6;
				} else {
					// A wrong button only sets fallo; estado stays at 5 and the window keeps
					// running, so the loss shows up only in paso6.
					fallo = true;
				}
			}

			if (Input.GetButton ("Up") || Input.GetButton("Up2")) {
                    		enemanimator.SetBool("Defiende", true);

				animator.SetBool ("Arriba", true);
				if (movimientoEnem == "up") {
					energiaPlayer = energiaPlayer - 5;

					tiempo = 0.75f;
					temporizador = 0;
					tiempoRespuesta = 2f;
					temporizadorRespuesta = 0;
					estado = 6;
				} else {
					fallo = true;
				}
			} 

			if (Input.GetButton ("Down") || Input.GetButton("Down2")) {
                    		enemanimator.SetBool("Defiende", true);

				animator.SetBool ("Abajo", true);
				if (movimientoEnem == "down") {
					energiaPlayer = energiaPlayer - 5;

					tiempo = 0.75f;
					temporizador = 0;
					tiempoRespuesta = 2f;
					temporizadorRespuesta = 0;
					estado = 6;
				} else {
					fallo = true;
				}
			}

		} else {
			// No defence in time ends the duel as a loss.
			enemanimator.SetBool ("Falla", true);
			pierde = true;
		}
	}




	/// <summary>
	/// Fires the loss for a wrong defence, then settles the enemy's move; every case returns to
	/// step 1.
	/// </summary>
	void paso6 () {
		if (fallo == true) {
			enemanimator.SetBool ("Falla", true);
			pierde = true;
		}

		switch (movimientoEnem) {
		case "left":
			animator.SetBool ("Ataca", true);

			enemanimator.SetBool ("Derecha", true);
                    enemanimator.SetBool("Defiende", true);
			
			energiaEnem = energiaEnem - 10;


			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 1;
			fuerzaEnem = -1000;
			reacEnem = 0.25f;
                    break;
		case "up":
			// An up attack hits only if the player blocked instead of dodging; after a dodge the
			// enemy misses and is pushed back. The enemy pays 3 either way.
			if (evade == false) {
				animator.SetBool ("Ataca", true);

				enemanimator.SetBool ("Abajo", true);
                    	enemanimator.SetBool("Defiende", true);

				energiaPlayer = energiaPlayer - 5;

				fuerzaPlayer = -600;
				fuerzaEnem = -600;
				reacEnem = 0.25f;
				reacPlayer = 0.35f;
			} else {
				enemanimator.SetBool ("Falla", true);
				fuerzaEnem = -1000;
				reacEnem = 0.25f;
			}

			energiaEnem = energiaEnem - 3;

			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 1;
			break;
		case "down":
			animator.SetBool ("Ataca", true);
			enemanimator.SetBool ("Derecha", true);
            	        enemanimator.SetBool("Defiende", true);

                        energiaEnem = energiaEnem - 7;
		    	energiaPlayer = energiaPlayer - 10;

			tiempo = 0.75f;
			temporizador = 0;
			tiempoRespuesta = 2f;
			temporizadorRespuesta = 0;
			estado = 1;

	        	fuerzaPlayer = -400;
               	fuerzaEnem = -400;
			reacEnem = 0.25f;
			reacPlayer = 0.35f;
			break;
		}
	}




	/// <summary>
	/// Applies the stored force once and zeroes it with its delay, which also lets FixedUpdate
	/// reset reacTemp when nothing else is pending.
	/// </summary>
	void movPlayer () {
		fuerza = new Vector2 (fuerzaPlayer, 0);
		rigidbody.AddForce (fuerza);

		fuerzaPlayer = 0;
		reacPlayer = 0;
	}




	void movEnem () {
		fuerza = new Vector2 (fuerzaEnem, 0);
		enemrigidbody.AddForce (fuerza);

		fuerzaEnem = 0;
		reacEnem = 0;

	}




	void calculaEnergDist () {
        	// Maps energy to the range 1 to 4: full energy gives 1, half gives 2.5, and none gives
        	// 4.
        	animator.SetFloat("Energia", 4 - ((energiaPlayer/energiaPlayerMax)*3));
        	enemanimator.SetFloat("Energia", 4 - ((energiaEnem/energiaEnemMax)*3));

		// Checked before the enemy's conditions, so when both sides fail on the same step the
		// player loses.
		if (energiaPlayer <= 0 || transform.position.x <= -12) {
			pierde = true;
		} else if (energiaEnem <= 0 || enem.transform.position.x >= 10) {
			gana = true;
		}
	}




	/// <summary>
	/// Clears the pose flags on both animators, then draws the restart and menu buttons and the
	/// message.
	/// </summary>
	void menuReinicio (string mensaje) {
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


		Rect pos = new Rect(Screen.width*0.35f, Screen.height*0.35f, Screen.width*0.3f, Screen.height*0.1f);
		if( GUI.Button(pos, "Reinicia") ){
			// Restart loads scene 1 and the menu button loads scene 0, by build index.
			SceneManager.LoadScene(1);
		}

		Rect pos2 = new Rect(Screen.width*0.35f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.1f);
			if( GUI.Button(pos2, "Vuelve al menú") ){
			SceneManager.LoadScene(0);
		}
			
		GUI.skin.font = sharp;

		// The message is drawn twice: black first, then orange shifted 2 px left and 1 px up, so
		// the black copy shows as a shadow. Both change the shared label style of GUI.skin.
		GUI.contentColor = Color.black;
		GUI.skin.label.fontSize = 50;
		var centeredStyle = GUI.skin.GetStyle("Label");
		centeredStyle.alignment = TextAnchor.UpperCenter;
		GUI.Label(new Rect(Screen.width/2 - 500, Screen.height/4 - 25, 1000, 100), mensaje, centeredStyle);

		Color colSharp = new Color (0.76f, 0.4f, 0.13f, 1f);
		GUI.contentColor = colSharp;
		GUI.skin.label.fontSize = 50;
		GUI.Label(new Rect (Screen.width/2 - 502, Screen.height/4 - 26, 1000, 100), mensaje, centeredStyle);
	}
}
