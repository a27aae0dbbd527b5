/*
 * Runs the fishing mini-game on the spawned fisherman. A click starts FishingRoutine, which casts,
 * waits for a bite and then ticks every 0.1 seconds to drain the progress bar and the line force,
 * while clicks handled in Update raise both. The bar passing its maximum is a catch, force
 * reaching the break value breaks the line, and an empty bar lets the fish go. isFishing gates
 * click handling and coolDownFishing blocks new casts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FishingBehaviour : MonoBehaviour
{
    public float maxBarValue = 100; //100%"
    public float currentBarValue;

    public float ammountRaisedPerClick = 1.0f;

    public float ammountLoweredPerSecond = 20.0f;
    public float listMaxValuesLineMonitor;
    public float valueToBreakLine;
    public float currentForceInLine;
    public float forceReleaseFromLinePerSecond;

    public float currentAmountLoweredPerSecond;
    public float barPercentageRaiseLimit = 30;
    public float secondsToMeasureLimit = 2;

    public bool pullingLine = false;
    public FishingPoint fishingPoint;

    public FishingUI ui;

    public Animator animator;

    private bool coolDownFishing;

    private bool isFishing=false;

	public float currentBarPercentageBreak;


	public FishInfo currentFish;
    // Use this for initialization
    void Start ()
    {

	}

    // Update is called once per frame
    void Update()
    {
        CheckStartFishingInput();
        CheckFishingInteraction();

    }

    void CheckStartFishingInput()
    {

        // A new cast needs no fishing in progress and no cooldown; coolDownFishing stays set after
        // a catch until FishingPoint.EatBrain runs FishingCoolDown.
        if (!isFishing & !coolDownFishing && Input.GetMouseButtonDown(0))
        {
            isFishing = true;
            StartFishing();
        }

    }

    /// <summary>
    /// Função para verificar constanda a interação do jogo
    /// enquanto está pescando
    /// </summary>
    void CheckFishingInteraction()
    {
        if (isFishing)
        {
            if (Input.GetMouseButtonDown(0))
            {
                ui.tocarSomCarretel();
                currentBarValue+= ammountRaisedPerClick/2;
                currentForceInLine += ammountRaisedPerClick;
				// Restarting the invoke keeps Pulling true until one second after the last click.
				CancelInvoke("CoolDownPulling");
				animator.SetBool("Pulling",true);
				Invoke("CoolDownPulling", 1f);

            }

			// Fraction of the break value, e.g. force 15 of 30 gives 0.5; DidLineBreak reads this
			// per-frame value.
			currentBarPercentageBreak =  Mathf.Clamp(currentForceInLine/valueToBreakLine,0,1);
            ui.UpdateBar(currentBarValue/maxBarValue, currentBarPercentageBreak);
		}
    }

	void CoolDownPulling(){
        animator.SetBool("Pulling",false);
	}

    public void StartFishing()
    {
        StartCoroutine(FishingRoutine());
    }

    /// <summary>
    /// No momento não esta cheio de tratamento.
    /// </summary>
    /// <returns></returns>
    IEnumerator FishingRoutine()
    {
		currentFish = fishingPoint.GetRandomFish ();
        ui = fishingPoint.canvasFishing.GetComponent<FishingUI>();
        animator.SetTrigger("Cast");
        ui.ShowTimeBeforeFish();
        // Integer Random.Range excludes its upper bound, so the wait is 5 to 9 whole seconds.
        yield return new WaitForSeconds(Random.Range(5,10));
        ui.dontShowTempoespera();
        ui.ShowGoiItUI();
        yield return new WaitForSeconds(2);
        ui.dontShowGoiItUI();
        yield return new WaitForSeconds(0.5f);
            ui.ShowFishingMiniGameUI();
            currentAmountLoweredPerSecond = ammountLoweredPerSecond;
            isFishing = true;
            listMaxValuesLineMonitor = 10 * secondsToMeasureLimit;

            // With defaults, 100 * 30 / 100 = 30 force breaks the line; the bar starts at 33.3 and
            // force at 10, replacing anything clicks added during the wait.
            valueToBreakLine = (maxBarValue * barPercentageRaiseLimit) / 100;
            currentBarValue = maxBarValue / 3;
			currentForceInLine = valueToBreakLine /3;

            bool isFishBiting = true;

            while (isFishBiting)
            {
                yield return new WaitForSeconds(0.1f);
                currentForceInLine = Mathf.Clamp(currentForceInLine - (forceReleaseFromLinePerSecond / 10), 0, 9999);
				// Checked before this tick's decay, so only clicks push the bar past maximum; the
				// catch exits through continue because isFishBiting is now false.
				if(currentBarValue > maxBarValue){
					animator.SetTrigger("Idle");
					isFishBiting = false;
					coolDownFishing = true;
                yield return new WaitForSeconds(1f);
                ui.ShowCatchUI(currentFish);
                continue;
				}


                // With the default 20 per second the bar loses 2 per tick, while each click adds
                // only half of ammountRaisedPerClick.
                currentBarValue-= currentAmountLoweredPerSecond/10;
			if(DidLineBreak()){
				ui.LineBroke();
                    isFishBiting = false;
				StartCoroutine(FishingCoolDown());
				}
			if(DidGoneAway()){
				ui.GoneAway ();
                    isFishBiting = false;
				StartCoroutine(FishingCoolDown());
			}
            }


			currentForceInLine = 0;		
            ui.HideFishingMiniGameUI();
			isFishing = false;
    }

	public IEnumerator FishingCoolDown(){
		coolDownFishing = true;
		yield return new WaitForSeconds(1f);
		coolDownFishing = false;
	}

	bool DidLineBreak(){
		if(currentBarPercentageBreak>= 1f){
			return true;
		}
        return false;
  
	}

	bool DidGoneAway(){
		if(currentBarValue<= 0){
			return true;
		}
		return false;
	}

}
