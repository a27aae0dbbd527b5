/*
 * Switches the player between walking and fishing at a lake spot: entering hides the player,
 * spawns a fisherman facing lakeCenterLootAt and wires it and the fishing UI back to this point.
 * Pressing E toggles the mode once the one-second exit delay has passed. Leaving restores the
 * player and adds the energy gathered from eaten brains to the player's health.
 */
using Invector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishingPoint : MonoBehaviour
{
    public FishingBehaviour fishingBehaviour;
    public GameObject fishermanPrefab;

    private GameObject currentFisherman;

    public Transform lakeCenterLootAt;

    public GameObject canvasFishing;
    public GameObject controlePesca;

	bool sairBool;

	public FishInfo[] fishes;
    public GameObject musicaAmbiente;

    public float energyToConsumeWhenFinished;
    bool IsFishMode;
    public FishingUI ui;
    // Use this for initialization
    void Start ()
    {
		
	}

    public void iniciarPesca()
    {
		sairBool = false;
        musicaAmbiente.SetActive(false);
        canvasFishing.SetActive(true);
        IsFishMode = true;
        // The hidden player keeps its pose, and the fisherman is spawned on it.
        vGameController.instance.currentPlayer.SetActive(false);
        currentFisherman = Instantiate(fishermanPrefab, vGameController.instance.currentPlayer.transform.position, vGameController.instance.currentPlayer.transform.rotation);
        
        currentFisherman.transform.LookAt(lakeCenterLootAt);
        currentFisherman.GetComponent<FishingBehaviour>().fishingPoint = this;
        canvasFishing.GetComponent<FishingUI>().currentFishingPoint = this;
        ui.ShowlancarLinha();
		// sairBool was cleared above, so E is ignored for one second.
		StartCoroutine (liberarSair ());
    }

    public GameObject detector;
    public GameObject iconePescaria;

    // Update is called once per frame

    void Update ()
    {
		// sairBool is cleared only in iniciarPesca, so after the first delay E keeps toggling the
		// mode.
		if (Input.GetKeyDown ("e") && sairBool) {
			if (IsFishMode) {
				musicaAmbiente.SetActive (true);

				ui.dontShowGoiItUI ();
				ui.dontShowlancarLinha ();
				ui.dontShowTempoespera ();
				ui.HideFishingMiniGameUI ();
				ui.dontShowCatchUI ();

				detector.SetActive (true);
				detector.GetComponent<detectorPesca> ().Reiniciar ();

				IsFishMode = false;
				vGameController.instance.currentPlayer.SetActive (true);
				Destroy (currentFisherman);
				terminarPescaria ();
			} else {
                ui.ShowlancarLinha();
                musicaAmbiente.SetActive (false);
				canvasFishing.SetActive (true);
				IsFishMode = true;
				vGameController.instance.currentPlayer.SetActive (false);
				currentFisherman = Instantiate (fishermanPrefab, vGameController.instance.currentPlayer.transform.position, vGameController.instance.currentPlayer.transform.rotation);
				currentFisherman.transform.LookAt (lakeCenterLootAt);
				currentFisherman.GetComponent<FishingBehaviour> ().fishingPoint = this;
				canvasFishing.GetComponent<FishingUI> ().currentFishingPoint = this;
			}
		}
	}



	/// <summary>
	/// Pegar um peixe aleatório da área das lagoas.
	/// </summary>
	/// <returns>Os peixes da lagoa atual</returns>
	public FishInfo GetRandomFish(){
		// Integer Random.Range excludes the upper bound, so any index is possible; an empty array
		// throws.
		return fishes [Random.Range (0, fishes.Length)];
	}

	public void EatBrain(){
		var fisherman = currentFisherman.GetComponent<FishingBehaviour>();
        // Energy accumulates over catches, e.g. brain weight 1.5 adds 15; terminarPescaria spends
        // it.
        energyToConsumeWhenFinished += fisherman.currentFish.brainWeight*10;
		fisherman.animator.SetTrigger("Idle");
		// Clears the coolDownFishing flag the catch left set, allowing the next cast after one
		// second.
		StartCoroutine(fisherman.FishingCoolDown());
	}

    public void terminarPescaria()
    {
        musicaAmbiente.SetActive(true);
        ui.dontShowGoiItUI();
        ui.dontShowlancarLinha();
        ui.dontShowTempoespera();
        ui.HideFishingMiniGameUI();
        ui.dontShowCatchUI();

        detector.SetActive(true);
        detector.GetComponent<detectorPesca>().Reiniciar();

        IsFishMode = false;
        vGameController.instance.currentPlayer.SetActive(true);
        Destroy(currentFisherman);
        // Adds accumulated energy to the player's health, then zeroes it so the next session
        // starts empty.
        vGameController.instance.currentPlayer.GetComponent<vThirdPersonMotor>().currentHealth = vGameController.instance.currentPlayer.GetComponent<vThirdPersonMotor>().currentHealth + energyToConsumeWhenFinished;
        energyToConsumeWhenFinished = 0;
        controlePesca.SetActive(false);
		iconePescaria.SetActive (true);
    }

	IEnumerator liberarSair()
	{
		yield return new WaitForSeconds (1f);
		sairBool = true;
	}
}
