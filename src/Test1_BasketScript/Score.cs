/*
 * Holds the round score and combo counts and awards missions that persist. PickUpBall feeds it
 * through PlusScore and PlusBalls. HUD reads score, x2, x3 and counterx3 for the display, the
 * combo cheer and the final total. Mission flags are kept in PlayerPrefs, so completed missions
 * stay visible after a reload, and each new completion plays a sound and shows a short XP message.
 */
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour 
{
	public GameObject hud;
	public HUD hudscript;

	public int score;
	public int x2;
	public int x3;
	public int sumaBolasAdentro;
	public int counterBalls;
	public int counterx2;
	public int counterx3;
	public bool boolx2x3 = false;
	public bool comboLost = false;
	public bool paraHud;
	public bool fireBall = false;
	public GameObject make30;
	public GameObject make50;
	public GameObject make100;
	public GameObject make200;
	public GameObject alltables;
	private int tables;
	public AudioClip missionComplete;
	public AudioClip xpAudio;
	public UnityEngine.UI.Text xpText;
	public UnityEngine.UI.Text countTables;

	void Start ()
	{
		hudscript = hud.GetComponent<HUD> ();
		score = 0;

		verificarCompletes ();

	}
	public void PlusScore (int i)
	{
		score += i;
		verificarScores ();
		StatsManager.Instance.AddBasketBallPoints (i);
	}

	public void PlusBalls (int j)
	{
		// Trace of a clean run. Basket 1 gives counterx2 1 and counterx3 1. Basket 2 brings
		// counterx2 to 2, so x2 rises and counterx2 stops counting. Basket 3 brings counterx3 to
		// 3, so x3 rises and both counters start over. Each three-basket streak yields one x2 and
		// one x3. With comboLost set, the counters reset and the new ball is not counted.
		if (comboLost == false) {
						if (boolx2x3 == false) {
								counterx2 += j;
						}
						counterx3 += j;
				} else {
						counterx2 = 0;
						counterx3 = 0;
						boolx2x3 = false;
				}

				if (counterx2 == 2) {
						Sumax2 (1);
						counterx2 = 0;
						boolx2x3 = true;
				}

				if (counterx3 == 3) {
						Sumax3 (1);
						counterx3 = 0;
						boolx2x3 = false;
			
				}
		


		
	}

	public void Sumax2 (int a)
	{
		x2 = x2 + a;
	}


	public void Sumax3 (int b)
	{
		x3 = x3 + b;
	}

	public void FireBall ()
	{
		fireBall = true;
	}
	
	public void CounterBalls (int i)
	{
		counterBalls += i;

	}

	void verificarCompletes ()
	{
		if (PlayerPrefs.GetInt ("missaoBasket30") == 1) {
			make30.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("missaoBasket50") == 1) {
			make50.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("missaoBasket100") == 1) {
			make100.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("missaoBasket200") == 1) {
			make200.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("missaoBasketTables") == 1) {
			alltables.SetActive (true);
		}


	}

	void verificarScores ()
	{
		// Each threshold completes once per PlayerPrefs flag. One jump in score can complete
		// several, and each starts its own adicionarXP coroutine writing to the same xpText.
		if (score >= 30 && PlayerPrefs.GetInt ("missaoBasket30") == 0) {
			this.make30.SetActive(true);
			this.GetComponent<AudioSource>().PlayOneShot(this.missionComplete);
			PlayerPrefs.SetInt("missaoBasket30", 1);
			StartCoroutine(adicionarXP());
				}
		if (score >= 50 && PlayerPrefs.GetInt ("missaoBasket50") == 0) {
			this.make50.SetActive(true);
			this.GetComponent<AudioSource>().PlayOneShot(this.missionComplete);
			PlayerPrefs.SetInt("missaoBasket50", 1);
			StartCoroutine(adicionarXP());
		}

		if (score >= 100 && PlayerPrefs.GetInt ("missaoBasket100") == 0) {
			this.make100.SetActive(true);
			this.GetComponent<AudioSource>().PlayOneShot(this.missionComplete);
			PlayerPrefs.SetInt("missaoBasket100", 1);
			StartCoroutine(adicionarXP());
		}

		if (score >= 200 && PlayerPrefs.GetInt ("missaoBasket200") == 0) {
			this.make200.SetActive(true);
			this.GetComponent<AudioSource>().PlayOneShot(this.missionComplete);
			PlayerPrefs.SetInt("missaoBasket200", 1);
			StartCoroutine(adicionarXP());
		}

	}

	System.Collections.IEnumerator adicionarXP(){

		yield return new WaitForSeconds(1);
		xpText.text = "+ 20xp";
		GetComponent<AudioSource>().PlayOneShot(xpAudio);
		yield return new WaitForSeconds(2);
		xpText.text = "";
	}
	public void addTables(){
		
		tables++;
		countTables.text = "* Make points in all tables in the map " + tables.ToString() + "/7";
		// Fires only when the count reaches exactly 7. tables is not stored, so it starts from 0
		// on each load.
		if(tables == 7){
			alltables.SetActive(true);
			this.GetComponent<AudioSource>().PlayOneShot(this.missionComplete);
			PlayerPrefs.SetInt("missaoBasketTables", 1);
			StartCoroutine(adicionarXP());
		}
	}

}
