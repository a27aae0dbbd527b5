/*
 * Options menu drawn with the immediate-mode GUI while inOpciones is true and the game is not
 * over. While it is open, shooting and mouse look are disabled, audio is paused and the cursor is
 * freed, and its buttons adjust look sensitivity and toggle sound. While it is closed, every GUI
 * event reapplies the sound setting and re-enables shooting, look and cursor lock.
 */
using UnityEngine;

public class Options : MonoBehaviour {

	public GameObject hud;
	public HUD hudScript;
	private Shoot lanzaScript;
	public MouseLook mouseXSens;
	public MouseLook mouseYSens;
	public bool inOpciones;
	public bool sinSonido;
	public GameObject player;
	public Texture2D opcionesFondo;
	public GUISkin skin;
	public GUISkin skinRed;
	public GUISkin skinArial;
	public GUISkin InvisibleBoton;
	private string sensibilidadStr;

	
	void Start ()
	{
		hud = GameObject.FindWithTag ("Hud");
		hudScript = hud.GetComponent<HUD> ();
		// Horizontal look comes from the player's MouseLook and vertical look from this object's
		// own MouseLook.
		mouseXSens = player.GetComponent <MouseLook> ();
		mouseYSens = gameObject.GetComponent<MouseLook> ();
		inOpciones = false;
		lanzaScript = gameObject.GetComponent<Shoot> ();
		sinSonido = false;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		
		
	}
	
	void OnGUI ()
	{
	
		if (hudScript.gameOver == false) {
				
						if (inOpciones) {
								
								sensibilidadStr = mouseXSens.sensitivityX.ToString ();
								lanzaScript.enabled = false;
								AudioListener.pause = true;
								mouseXSens.enabled = false;
								mouseYSens.enabled = false;
								Screen.lockCursor = false;
								GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), opcionesFondo);
				
								// Moves the label 5 pixels left for the two-digit value 10.
								if (mouseXSens.sensitivityX == 10) {
										GUI.Label (new Rect (385, 307, 500, 100), sensibilidadStr, skin.label);
								} else {
										GUI.Label (new Rect (390, 307, 500, 100), sensibilidadStr, skin.label);
								}
								// Plus button: both axes change together and are clamped at 10,
								// using the X value for the check.
								if (GUI.Button (new Rect (635, 222, 16, 16), string.Empty, skinRed.button)) {
					
										mouseXSens.sensitivityX++;
										mouseYSens.sensitivityY++;
					if (mouseXSens.sensitivityX >= 10) {
						mouseXSens.sensitivityX = 10;
						mouseYSens.sensitivityY = 10;
					}
					
								}
				
				
								// Minus button, clamped at 1 the same way.
								if (GUI.Button (new Rect (580, 222, 16, 16), string.Empty, skinArial.button)) {
					
										mouseXSens.sensitivityX--;
					mouseYSens.sensitivityY--;
					if (mouseXSens.sensitivityX <= 1) {

						mouseXSens.sensitivityX = 1;
						mouseYSens.sensitivityY = 1;
					}
								}
				
								// Both buttons toggle the same flag, so either one switches sound
								// on or off.
								if (GUI.Button (new Rect (580, 275, 16, 16), string.Empty, skinArial.button)) {
										sinSonido = !sinSonido;
								}
				
				
								if (GUI.Button (new Rect (635, 275, 16, 16), string.Empty, skinRed.button)) {
										sinSonido = !sinSonido;
								}
				
								if (!sinSonido) {
										GUI.Label (new Rect (387, 360, 500, 100), "si", skin.label);
								} else {
										GUI.Label (new Rect (387, 360, 500, 100), "no", skin.label);
								}
				
								if (GUI.Button (new Rect (450, 330, 300, 50), "Back To Game(o)", InvisibleBoton.button)) {
										inOpciones = !inOpciones;
				
				
								}
						} else {
								// With sound off, only the volume is set to 0, and
								// AudioListener.pause keeps whatever value it already had.
								if (!sinSonido) {
										AudioListener.pause = false;
										AudioListener.volume = 1;
								} else {
										AudioListener.volume = 0;
								}
				
				
								lanzaScript.enabled = true;
								Screen.lockCursor = true;
								mouseXSens.enabled = true;
								mouseYSens.enabled = true;
				
			}
		}
	
	}
}
