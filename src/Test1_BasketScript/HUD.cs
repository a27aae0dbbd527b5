/*
 * Runs the on-screen layer and timing of the basketball round. Once GameStarted is set, Update
 * sets the timers up a single time and runs a five-second start countdown that keeps the player
 * frozen. It also copies throw power, score and hoop distance from Shoot and Score into display
 * strings. OnGUI draws the crosshair, the power bar and the end-of-game score panel, and plays
 * one-off sounds through Shoot.PlaySound, guarded by the counters a, b and l. Timers advanced
 * inside OnGUI add time only on Repaint events, so each frame counts once even though OnGUI runs
 * several times per frame.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	
	public GameObject player;
	public Shoot lanzaBolaScript;
	public CharacterMotor playerMotor;
	[HideInInspector]
	public GameObject scoreboard;
	[HideInInspector]
	public Score scoreScript;
	public MouseLook playerLookX;
	private Options opcionesScript;
	public Rect BarpowerOff;
	public Rect BarpowerOff2;
	public Texture2D BarOff2;
	public Texture2D BarOn2;
	public Texture2D puntuacionMenu;
	public Texture2D Mira;
	public Texture2D spec;
	public Texture2D tantos;
	public Texture2D x2;
	public Texture2D x3;
	public Texture2D botonVolveraIntentar;
	public Texture2D escudo;
	public Texture2D tablero;
	public GUISkin puntajeGUI;
	public GUISkin fontLed;
	public GUISkin BigLed;
	public GUISkin normalButton;
	public GUISkin verde;
	public GUISkin rojo;
	public bool GameStarted;
	public bool tripleFeed;
	public bool dobleFeed;
	public bool showTimerToStart;
	public bool gameOver;
	float timerFeed;
	private int maxTime;
	
	private float initialHeigh;
	
	private float power; 
	private string scoreStr;
	private int i = 0;
	[HideInInspector]
	public int a = 0;
	public int b = 0;
	private int l = 0;
	private int pasaje30a60 = 0;
	public int pasodex2ax3 = 0;
	public float waitToShow = 0;
	public float timerCombo;
	private float xShake;
	private float yShake;
	public float timerAgarraPelota = 0;
	private float fiveSecLeft;
	private int fiveSecLeftInt;
	private string fiveSecLeftStrg;
	int disHoop;
	string disHoopStrg;
	string x2Counter;
	string x3Counter;
	string finalScore;
	//Timer Juego
	public float timerGame;
	private string timerStrg;
	private int timerInt;
	//Bonificacion
	public float timerParaBonificacion;
	private int timerParaBonificacionInt;
	private string timerParaBonificacionStrg;
	
   public GameObject cameraJogador;
   public UnityEngine.UI.Text scoreUI;

	public void Start()
	{
		i = 0;

		waitToShow = 0;
		a = 0;
		b = 0;
		l = 0;

		// Stronger than Unity's default gravity of -9.81, so every thrown ball's arc is steeper.
		Physics.gravity = new Vector3 (0, -30, 0);
	}


	
	public void Update()
	{
			// Score

			scoreUI.text = "Score: " + scoreStr;

			// Both components are read from the camera again every frame, before OnGUI uses them.
			lanzaBolaScript = cameraJogador.GetComponent<Shoot> ();

			opcionesScript = cameraJogador.GetComponent<Options> ();
			
			if (GameStarted == true) 
			{
				player = GameObject.FindWithTag ("Player");
				playerMotor = player.GetComponent<CharacterMotor> ();
				playerLookX = player.GetComponent<MouseLook>();

				// Runs once, because i stays at 1 afterwards: it sets the round timers and locates
				// the Score component.
				if (i < 1) 
				{
					timerParaBonificacion = 90;
					
					timerGame = 30;
					fiveSecLeft = 5;
					
					maxTime = 1;
					
					scoreScript = FindObjectOfType<Score> ();
					
					i++;	
				}
				
				
				// Counts down from 5 with the motor disabled. The shown value is floored, so it
				// starts at 4. Movement and look are re-enabled once fiveSecLeft is 1 or less,
				// about four seconds in.
				if (fiveSecLeft > 1) {
					showTimerToStart = true;
					playerMotor.enabled = false;
					fiveSecLeft -= Time.deltaTime;
					fiveSecLeftInt = Mathf.FloorToInt (fiveSecLeft);
					fiveSecLeftStrg = fiveSecLeftInt.ToString ();
				} else {
					showTimerToStart = false;
					playerMotor.enabled = true;
					playerLookX.enabled = true;
				}
				timerInt = Mathf.FloorToInt (timerGame);
				timerStrg = timerInt.ToString ();

				
				power = 
						lanzaBolaScript.power;
				
				scoreStr =
						scoreScript.score.ToString ();
				
				
				// Each feedback flag clears once timerFeed passes 3 seconds. Both flags advance
				// the same timerFeed, so with both set it runs twice as fast.
				if (this.tripleFeed == true) {
						timerFeed += Time.deltaTime;
						if (this.timerFeed > 3) {
								this.tripleFeed = false;
								this.timerFeed = 0;
						}
				}
				
				if (this.dobleFeed == true) {
						timerFeed += Time.deltaTime;
						if (this.timerFeed > 3) {
								this.dobleFeed = false;
								this.timerFeed = 0;
						}
				}
				
				
				if (lanzaBolaScript.lookingHoop1) {
					disHoop = Mathf.FloorToInt (lanzaBolaScript.distanceHoop1);
					disHoopStrg = disHoop.ToString ();
						
				}
				
				if (lanzaBolaScript.lookingHoop2) {
					disHoop = Mathf.FloorToInt (lanzaBolaScript.distanceHoop2);
					disHoopStrg = disHoop.ToString ();
						
				}
				
				// l makes the last-ten-seconds sound fire only once, when the bonus timer reaches
				// 11 or less.
				if (this.timerParaBonificacion <=11 && l==0) {
					lanzaBolaScript.PlaySound (Shoot.ID_Last10sec, 1f);
					l++;
				}
				
			}
			

			
	}

	void OnGUI ()
	{
			if (GameStarted == true) {
				if (showTimerToStart) {
					// b limits the countdown sound to one call, and PlaySound plays this clip only
					// while showTimerToStart is true.
					if (b == 0) {
						lanzaBolaScript.PlaySound (Shoot.ID_Last5secToStart, 1f);
						b = 1;
					}
				}
				
				if (gameOver == false) {
					if (opcionesScript.inOpciones == false) 
					{
						if (lanzaBolaScript.inHand == true) {
						
							GUI.DrawTexture (new Rect (Screen.width / 2, Screen.height / 2, 6, 6), this.Mira);
							timerAgarraPelota = 0;

						} else {
							
							GUI.DrawTexture (new Rect (Screen.width / 2, Screen.height / 2, 6, 6), this.Mira);
							
							// Counts time without the ball once the countdown is over. At 5
							// seconds Shoot.counterAgarralaBola is set to 3, and holding the ball
							// again resets the timer to 0.
							if (showTimerToStart == false) {

							if (Event.current.type == EventType.Repaint) timerAgarraPelota += Time.deltaTime;
							
								if (this.timerAgarraPelota >= 5) {
									lanzaBolaScript.counterAgarralaBola = 3;
								}
					
							}
						}
						

					}
					
				}
				

				// Combo cheer. When counterx3 reaches 2 with pasodex2ax3 at 0, Yeah plays once, a
				// 2-second timer runs, and then pasodex2ax3 becomes 1. When Score resets counterx3
				// to 0 after the third basket, the second block cheers again and sets it back to
				// 0. a allows one sound per phase.
				if (scoreScript.counterx3 == 2) {
					if (timerCombo < 2f && pasodex2ax3 == 0) {
						
						if (a == 0) {
							
							lanzaBolaScript.PlaySound (Shoot.ID_Yeah, 1f);
							a++;
						}
						if (Event.current.type == EventType.Repaint) timerCombo += Time.deltaTime;
					} else {
						timerCombo = 0;
						pasodex2ax3 = 1;
						a = 0;
					}
				}

				if (scoreScript.counterx3 == 0) {
					if (timerCombo < 2f && pasodex2ax3 == 1) {
						
						if (Event.current.type == EventType.Repaint) timerCombo += Time.deltaTime;
						if (a == 0) {
							
							lanzaBolaScript.PlaySound (Shoot.ID_Yeah, 1f);
							a++;
						}
					} else {
						timerCombo = 0;
						pasodex2ax3 = 0;
						a = 0;
					}
				}
				
				if (opcionesScript.inOpciones == false) {
					
					BarpowerOff2 = new Rect (Screen.width - 60, Screen.height - 185, 30, 183);
					
					initialHeigh = BarpowerOff2.height;
					GUI.DrawTexture(BarpowerOff2, BarOff2);

					// The fill starts at the bar's bottom edge and grows upwards through a
					// negative height. Power 0.5 with maxTime 1 gives -91.5, which fills the lower
					// half of the 183-pixel bar.
					GUI.DrawTexture(new Rect(BarpowerOff2.x, BarpowerOff2.y + 183, 
					                            BarpowerOff2.width, - initialHeigh * (power/maxTime)), this.BarOn2);
					
						
				}
				
			
				
					if (gameOver) {

						if (Event.current.type == EventType.Repaint) waitToShow += Time.deltaTime;

						// The score panel appears after 4 seconds of repaint time following game
						// over.
						if (waitToShow > 4) {
							
							timerParaBonificacionInt = Mathf.FloorToInt (timerParaBonificacion);
							timerParaBonificacionStrg = timerParaBonificacionInt.ToString ();
							x2Counter = scoreScript.x2.ToString ();
							x3Counter = scoreScript.x3.ToString ();
							// Bonus seconds count only when score exceeds 5. For example, x2 3, x3
							// 1, bonus 40 and score 20 give 6 + 3 + 40 + 20 = 69.
							if (scoreScript.score > 5) {
								finalScore = (2*scoreScript.x2 + 3*scoreScript.x3 + timerParaBonificacionInt + scoreScript.score).ToString ();
							} else {
								finalScore = (2*scoreScript.x2 + 3*scoreScript.x3 + scoreScript.score).ToString ();
							}

							Cursor.visible = true;
							Screen.lockCursor = false;

							// The panel and labels use fixed pixel positions for an 800 by 600
							// layout, whatever the screen size.
							GUI.DrawTexture(new Rect(0, 0, 800, 600), puntuacionMenu);
							
							GUI.Label (new Rect (350, 250, 500, 100), x2Counter +
								"       (" + 2*scoreScript.x2 + ")", puntajeGUI.label);
							
							GUI.Label (new Rect (350, 305, 500, 100), x3Counter +
								"       (" + 3*scoreScript.x3 + ")", puntajeGUI.label);


							if (scoreScript.score > 5) {
									GUI.Label (new Rect (350, 362, 500, 100), timerParaBonificacionStrg, 
								puntajeGUI.label);
							} else {
									GUI.Label (new Rect (350, 362, 500, 100), "0", 
								puntajeGUI.label);
							}
							GUI.Label (new Rect (350, 420, 500, 100), scoreStr,
								puntajeGUI.label);

							GUI.Label (new Rect (350, 480, 500, 100), finalScore + " Pts", puntajeGUI.label);
							
							if (GUI.Button (new Rect (290, 470, 250, 30), "Try Again!", normalButton.button))
							{
								// Reloads the scene at build index 0.
								Application.LoadLevel (0);

							}
							
						}
					}



				
				}
			
	}
		
	/// <summary>
	/// PickUpBall calls this for a 3-point basket, and Update clears the flag after 3 seconds.
	/// </summary>
	public void FeedbackTriple ()
	{
			tripleFeed = true;
	}

	public void FeedbackDoble ()
	{
			dobleFeed = true;
	}
		
}
