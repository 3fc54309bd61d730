using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// This is the chase stage. distancia is the gap to the target: the stage is lost at 0 or below and
/// won at distanciaFin or above.
/// </summary>
public class Correr : MonoBehaviour {

	public Rigidbody2D rigidbody;
	public float pasoVel = 12;
	public float maxVel = 20;
	public float fuerzaSalto = 1200;
	public float distancia = 5000;
       
	private Vector2 velocidad;
	public bool enTierra;
	public LayerMask suelo;
	public Transform compruebaSuelo;

	private Vector2 fuerza;
	public float velEnem = 10;
	private float velEnemActual;
	public float distanciaFin = 10000;
	public Paralax paralaxis;
	private bool dirPaso = true;
	private float indicadorAntes = 0.5f;

	private float indicadorDesps;

	public int salto = 0;

	private float tamañoGUI = 0.5f;
	private bool colision = false;
	public bool quitaControl;
	public bool levanta;

	public float cooldown = 0;

	public Texture2D GUI_fondo;
	public Texture2D GUI_icono;

	public Font sharp;
	private float distPantalla;

	private Animator animator;



	private void Start () {
		animator = GetComponent<Animator> ();

		float altPantalla = 2f * Camera.main.orthographicSize;
		distPantalla = altPantalla * Camera.main.aspect * 45;
	}



	void Update () {
		//sólo queremos calcular distancia si seguimos vivos y el objetivo no ha escapado
		if (distancia > 0 && distancia < distanciaFin) {
			calculaDistancia ();
		}
	}




	void OnGUI() {
		//mostrar final
		if (distancia <= 0) {
			menuReinicio ("El objetivo ha escapado");
			animator.SetBool ("cae", true);
		} else if (distancia >= distanciaFin) {
			menuReinicio ("Has alcanzado el objetivo");
		} else {
			tamañoIcon ();
		}
	}




	void FixedUpdate () {

		//animaciones
		anima ();

		//velocidad
		velocidad = rigidbody.velocity;
		// The speed cap does not apply in the air, because a jump forces a fixed horizontal speed
		// of 25.
		if (velocidad.x > maxVel && !animator.GetBool("saltando")) {
			velocidad = new Vector2 (maxVel, velocidad.y);
			rigidbody.velocity = velocidad;
		}

		if (animator.GetBool ("saltando")) {
			velocidad = new Vector2 (25, velocidad.y);
			rigidbody.velocity = velocidad;
		}

		// Adds 0.5 to the vertical speed every physics step, and x is never allowed below 0, so
		// the runner can't move backwards.
		velocidad = new Vector2 (velocidad.x, velocidad.y + 0.5f);

		if (velocidad.x < 0) {
			velocidad = new Vector2 (0, velocidad.y);
		}

		rigidbody.velocity = velocidad;




		//controles
		if (!animator.GetBool ("saltando") && !quitaControl) {
			paso ();
		} else if (animator.GetBool ("saltando")) {
			// boolean indica donde hemos chocado con circulo en el suelo
			enTierra = Physics2D.OverlapCircle (compruebaSuelo.position, 0.1f, suelo);
			//si hemos saltado pero estamos en el suelo, cancelamos animación "saltando"
			if (enTierra) {
				animator.SetBool ("saltando", false);
			}
		}





		//comprobaciones de colisiones
		if (colision == true && quitaControl == true) {
			// After a fall, control stays off until cooldown passes 50. The increment at the end of
			// FixedUpdate also adds 1 each step, so cooldown rises by 2 per step and the wait is
			// about 26 steps. After that levanta is set, and the player has to press the chord to
			// get up.
			if (cooldown > 50) {
				colision = false;
				quitaControl = false;
				levanta = true;
				cooldown = 0;
			} else {
				cooldown = cooldown + 1;
			}
		}

		// While getting up, the same double count runs to 70 before control returns.
		if (levanta == true && quitaControl == true) {
			if (cooldown > 70) {
				levanta = false;
				quitaControl = false;
				cooldown = 0;
			} else {
				cooldown = cooldown + 1;
			}
		}

		cooldown = cooldown + 1;

		//paralaxis
		paralaxis.offset = transform.position.x;
	}




	//métodos suplementarios
	//controles
	void paso () {
		//controles por acordes
		if (dirPaso == true) {
			// The chord is checked before the single key, so pressing both buttons isn't counted
			// as a step. It must be held for 3 steps to build salto. Then, if the player isn't
			// getting up and cooldown is above 40, a jump fires.
			if ((Input.GetButton ("Right") || Input.GetButton("Right2")) && (Input.GetButton ("Left") || Input.GetButton("Left2"))) {
				if (salto < 3) {
					salto = salto + 1;
				} else if (levanta == true){
					animator.SetBool ("cae", false);
					quitaControl = true;
				} else if (cooldown > 40){
					salto = 0;
					cooldown = 0;
					fuerza = new Vector2(1700, fuerzaSalto);
					rigidbody.AddForce (fuerza);
					animator.SetBool("saltando", true);
				}
			} else if ((Input.GetButton ("Right") || Input.GetButton("Right2")) && levanta == false) {
				velocidad = new Vector2 (velocidad.x + pasoVel, 0);
				rigidbody.velocity = velocidad;
				dirPaso = false;
				salto = 0;
			}
		} else if (dirPaso == false) {
			if ((Input.GetButton ("Left") || Input.GetButton("Left2")) && (Input.GetButton ("Right") || Input.GetButton("Right2"))) {
				if (salto < 3) {
					salto = salto + 1;
				} else if (levanta == true){
					animator.SetBool ("cae", false);
					quitaControl = true;
				} else if (cooldown > 40){
					salto = 0;
					cooldown = 0;
					fuerza = new Vector2(1700, fuerzaSalto);
					rigidbody.AddForce (fuerza);
					animator.SetBool("saltando", true);
				}
			} else if ((Input.GetButton ("Left") || Input.GetButton("Left2")) && levanta == false) {
				velocidad = new Vector2 (velocidad.x + pasoVel, 0);
				rigidbody.velocity = velocidad;
				dirPaso = true;
				salto = 0;
			}
		}
	}




	//métodos suplementarios
	//cálculo de la distancia
	void calculaDistancia () {
		//aquí es dónde mejor veo que se necesite variación en la velocidad de los enemigos
		velEnemActual = Random.Range(velEnem-5, velEnem+5);
		// The gap changes by player speed minus a random enemy speed in velEnem±5. With velEnem 10
		// and a speed of 12, it moves by between -3 and +7 per frame.
		distancia = distancia - velEnemActual + velocidad.x;

		indicadorDesps = distancia/distanciaFin;
		// The starting values 0.5 and 0.5 match 5000/10000, so tamañoGUI stays equal to
		// distancia/distanciaFin.
		tamañoGUI = (tamañoGUI/indicadorAntes)*indicadorDesps;
		indicadorAntes = indicadorDesps;
	}

	//métodos suplementarios
	//menú de reinicio
	void menuReinicio (string mensaje) {
		quitaControl = true;

		Rect pos = new Rect(Screen.width*0.35f, Screen.height*0.35f, Screen.width*0.3f, Screen.height*0.1f);
		if( GUI.Button(pos, "Reinicia") ){
			// Scene 3 restarts the chase, and scene 0 is the menu.
			SceneManager.LoadScene(3);
		}

		Rect pos2 = new Rect(Screen.width*0.35f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.1f);
		if( GUI.Button(pos2, "Vuelve al menú") ){
			SceneManager.LoadScene(0);
		}

		GUI.skin.font = sharp;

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


	//métodos suplementarios
	//controles de colisiones.
	void OnTriggerEnter2D(Collider2D obstaculo) {
		//caída: pierdes el control durante un tiempo
		if(obstaculo.gameObject.CompareTag("cae")) {
			quitaControl = true;
			animator.SetBool ("cae", true);
			colision = true;
			cooldown = 0;
		} 
		//fuertes corrientes de aire que ralentizan tu movimiento
		else if(obstaculo.gameObject.CompareTag("relentiza")) {
			velocidad = new Vector2(2, 0);
			rigidbody.velocity = velocidad;
		}
	}

	//métodos suplementarios
	//mostrar animaciones
	void anima () {
		//estoy parado
		if (velocidad.x == 0) {
			animator.SetBool ("camina", false);
			animator.SetBool ("corre", false);
		} 
		//camino
		else if (velocidad.x < 7 && velocidad.x > 0) {
			animator.SetBool ("camina", true);
			animator.SetBool ("corre", false);
		} 
		//corro
		else if (velocidad.x >= 10) {
			animator.SetBool ("camina", false);
			animator.SetBool ("corre", true);
		}
	}




	//método suplementario 
	//producido por cartas.
	public void mueve (float react) {
		fuerza = new Vector2 (react, 0);
		rigidbody.AddForce (fuerza);
	}




	//método suplementario
	//icono de GUI
	public void tamañoIcon () {
		Rect posFondo = new Rect(Screen.width-120, 20, 95, 95);

		// These offsets divide by tamañoGUI, so they grow as the icon shrinks. At tamañoGUI 0.5
		// they are 24 and 32.
		float margenX = 6/((tamañoGUI)/2.0f);
		float margenY = 8/((tamañoGUI)/2.0f);

		GUI.DrawTexture(posFondo,GUI_fondo);

		if (tamañoGUI > 0.5f) {
			Rect pos = new Rect(Screen.width-97+(margenX*0.5f), 17+margenY, (35*tamañoGUI), (70*tamañoGUI));
			GUI.DrawTexture(pos,GUI_icono);
		} else {
			Rect pos = new Rect(Screen.width-85, 50, (35*tamañoGUI), (70*tamañoGUI));
			GUI.DrawTexture(pos,GUI_icono);
		}
	}
}
