/*
 * Controls the fishing screen for FishingBehaviour and FishingPoint: panels, sounds, progress and
 * tension bars and the catch, break and escape messages. Most steps run as coroutines that show a
 * panel, wait a fixed time and then hide it or chain into the next step, such as the cast
 * instructions leading into the animated waiting text, or the catch panel leading after three
 * seconds into ending the fishing session. Bar colors are picked from barColors by how full each
 * bar is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class FishingUI : MonoBehaviour
{

    public Image fishingBar;
    public Image tensionBar;

    public Image tensionBarFill;
    public Image progressBarFill;

    public GameObject catchUI;

    public Image fishImage;
    public Text fishName;
    public Text brainWeight;



    public GameObject lineBrokeUI;

    public FishingPoint currentFishingPoint;
    public GameObject backgroundBar;

    public Slider progressbarPeixe;
    public Slider progressbarRod;

    public GameObject tempoEspera;
    public Text tempoEsperaText;

    public GameObject lancarLinhaInstructions;

    public GameObject carretelSom;
    public GameObject splashAudio;

    public GameObject gotIt;
    public GameObject musicaPescaria;
    public GameObject botaoEsquerdo;
    public FishingPoint pescaria;
    public GameObject goneAwayUI;
    public GameObject caught1;

    public GameObject splashEfeito;
    public GameObject posSplash;

    public Color[] barColors;
    // Use this for initialization
    void Start()
    {
        // Bars start hidden until FishingBehaviour opens the mini-game.
        HideFishingMiniGameUI();
    }

    public void tocarSomCarretel()
    {
        // Avoids restarting the reel sound on every click while it is still playing.
        if (!carretelSom.GetComponent<AudioSource>().isPlaying)
        {
            carretelSom.GetComponent<AudioSource>().Play();
        }
    }

    public void pararSomCarretel()
    {
        carretelSom.GetComponent<AudioSource>().Stop();
    }

    public void ShowlancarLinha()
    {
        lancarLinhaInstructions.SetActive(true);   
    }

    public void dontShowlancarLinha()
    {
        // After one second the instructions hide and the waiting animation starts.
        StartCoroutine(tempodontlancarlinha());
    }

    IEnumerator tempodontlancarlinha()
    {
        yield return new WaitForSeconds(1f);
        lancarLinhaInstructions.SetActive(false);
        ShowTimeBeforeFish();
    }

    public void ShowCatchUI(FishInfo fish)
    {
        StartCoroutine(tempoShowCatUI(fish));
    }

    IEnumerator tempoShowCatUI(FishInfo fish)
    {
        caught1.SetActive(true);
        yield return new WaitForSeconds(2);
        caught1.SetActive(false);
        catchUI.SetActive(true);
        // Exact, case-sensitive name match unlocks the achievement.
        if(fish.fishName == "Big Fish")
        {
            StatsManager.Instance.UnlockAchievement(StatsManager.Achievement.ACH_BIG_FISH);
        }
        fishName.text = fish.fishName;
        fishImage.sprite = fish.fishImage;
        brainWeight.text = fish.brainWeight.ToString();
        // Three seconds after filling the panel, pescaria ends the session whether or not a brain
        // was eaten.
        StartCoroutine(terminarPesca());
    }

    public void EatBrainAction()
    {
        catchUI.SetActive(false);
        // currentFishingPoint is assigned by FishingPoint when the fisherman spawns.
        currentFishingPoint.EatBrain();
    }

    public void ShowTimeBeforeFish()
    {
        backgroundBar.SetActive(true);
        StartCoroutine(contarTempo());

    }

    IEnumerator contarTempo()
    {
        yield return new WaitForSeconds(2);
        // Two seconds in, spawns the splash at posSplash and plays the splash and reel sounds.
        Instantiate(splashEfeito, posSplash.transform.position, posSplash.transform.rotation);
        splashAudio.GetComponent<AudioSource>().Play();
        carretelSom.GetComponent<AudioSource>().Play();
        lancarLinhaInstructions.SetActive(false);
        tempoEspera.SetActive(true);
        // At i == 9 the counter resets to 0 and then increments to 1, so the dots cycle 1, 2, 3
        // forever; only deactivating tempoEspera, through dontShowTempoespera, ends the loop.
        for(int i = 0; i < 10 && tempoEspera.activeSelf; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (i == 1 || i == 4 || i == 7)
            {
                tempoEsperaText.text = LeanLocalization.GetTranslation("pescar.esperar").Text + ".";
            }
            if (i == 2 || i == 5 || i == 8)
            {
                tempoEsperaText.text = LeanLocalization.GetTranslation("pescar.esperar").Text + ". .";
            }
            if (i == 3 || i == 6 || i == 9)
            {
                tempoEsperaText.text = LeanLocalization.GetTranslation("pescar.esperar").Text + ". . .";
            }
            if (i == 9)
            {
                i = 0;
            }
        }
    }

    public void dontShowTempoespera()
    {
        tempoEspera.SetActive(false);

    }

    public void ShowGoiItUI()
    {
        gotIt.SetActive(true);
    }

    public void dontShowGoiItUI()
    {
        gotIt.SetActive(false);
    }
    public void ShowFishingMiniGameUI()
    {
        progressbarRod.gameObject.SetActive(true);
        progressbarPeixe.gameObject.SetActive(true);
        backgroundBar.SetActive(true);
        fishingBar.gameObject.SetActive(true);
        tensionBar.gameObject.SetActive(true);
        musicaPescaria.GetComponent<AudioSource>().Play();
        // Blinks the button 50 times at 0.4 seconds each, about 20 seconds.
        StartCoroutine(piscarBotao(botaoEsquerdo));
    }

    /// <summary>
    /// Hides only the two bar images and stops the music; the sliders, background and blinking
    /// button keep their state.
    /// </summary>
    public void HideFishingMiniGameUI()
    {
        musicaPescaria.GetComponent<AudioSource>().Stop();
        fishingBar.gameObject.SetActive(false);
        tensionBar.gameObject.SetActive(false);
    }

    public void UpdateBar(float progress, float tension)
    {
        // progress is currentBarValue / maxBarValue from FishingBehaviour and tension is its break
        // fraction in 0 to 1.
        progressbarRod.value = tension;
        progressbarPeixe.value = progress;
        progressBarFill.fillAmount = progress;
        tensionBarFill.fillAmount = tension;
        // Runs after the fill amounts are set because SetBarColor reads them back.
        SetBarColor();
    }

    /// <summary>
    /// Metodo para ativar todo o procedimento
    /// de uma pesca bem sucedida, desde
    /// a ui da tela de pesca 
    /// até a barra de parabéns
    /// e o peixe capturado
    /// </summary>
    public void Catch()
    {
        StartCoroutine(CatchProcedure());
    }

    IEnumerator CatchProcedure()
    {
        catchUI.SetActive(true);
        yield return new WaitForSeconds(2);
        catchUI.SetActive(false);
    }

    public void LineBroke()
    {
        StartCoroutine(LineBrokeProcedure());
    }

    IEnumerator LineBrokeProcedure()
    {
        lineBrokeUI.SetActive(true);
        yield return new WaitForSeconds(2);
        lineBrokeUI.SetActive(false);
        // Shows the cast instructions again after the message.
        ShowlancarLinha();
    }

    public void SetBarColor()
    {
        // With four colors and tension 0.6, 0.6 * 4 = 2.4 stays within the clamp and truncates to
        // index 2; full tension clamps to 3. barColors needs at least one entry.
        int tensionIndex = (int)Mathf.Clamp( tensionBarFill.fillAmount * barColors.Length, 0, barColors.Length -1);
        // Progress maps in reverse: 0.6 gives 3 - 2.4 = 0.6, index 0, and 0.2 gives 3 - 0.8 = 2.2,
        // index 2.
        int progressIndex = (int)(barColors.Length - 1 - Mathf.Clamp(progressBarFill.fillAmount * barColors.Length, 0, barColors.Length - 1));
        // The three-argument Color has alpha 1, so any alpha in barColors is dropped.
        tensionBarFill.color = new Color(barColors[tensionIndex].r, barColors[tensionIndex].g, barColors[tensionIndex].b);
        progressBarFill.color = new Color(barColors[progressIndex].r, barColors[progressIndex].g, barColors[progressIndex].b);
    }

    IEnumerator piscarBotao(GameObject botao)
    {
        for(int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.2f);
            botao.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            botao.SetActive(false);
        }
    }

    IEnumerator terminarPesca()
    {
        yield return new WaitForSeconds(3);
        pescaria.terminarPescaria();
    }

    public void dontShowCatchUI()
    {
        catchUI.SetActive(false);
    }

    public void GoneAway()
    {
        StartCoroutine(goneawayProcedure());
    }

    IEnumerator goneawayProcedure()
    {
        goneAwayUI.SetActive(true);
        yield return new WaitForSeconds(2);
        goneAwayUI.SetActive(false);
        ShowlancarLinha();
    }
}
