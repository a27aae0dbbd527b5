/*
 * Plays the game-over sequence: fades out the background music, then fades in a black overlay, the
 * game-over text and a blinking continue prompt, each after the previous one finishes, and then
 * reloads the active scene on any key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverManager : MonoBehaviour
{
    public GameObject backgroundSound;
    public GameObject GameOverCanvas;
    public GameObject BlackFade;
    public GameObject GameOverText;
    public GameObject ContinueText;

    private bool CanRestart;

    public void GameOver(){
        StartCoroutine(GameOverRoutine());
    }

    IEnumerator GameOverRoutine(){
        yield return new WaitForSeconds(1);
        GameOverCanvas.SetActive(true);
        backgroundSound.GetComponent<BackgroundSound>().enabled = false;
        AudioSource backgroundAudio = backgroundSound.GetComponent<AudioSource>();
        // Twenty steps of 0.05 over two seconds lower the volume by 1.0 in total.
        for(int i = 0; i < 20; i++){
            backgroundAudio.volume -= 0.05f;
            yield return new WaitForSeconds(0.1f);
        }
        BlackFade.SetActive(true);
        StartCoroutine(Fade(BlackFade.GetComponent<Image>(), 4, 1));
        // The wait matches the fade duration, so the next element starts when the overlay is
        // opaque.
        yield return new WaitForSeconds(4);
        GameOverText.SetActive(true);
        StartCoroutine(Fade(GameOverText.GetComponent<Text>(), 2, 1));
        yield return new WaitForSeconds(2);
        ContinueText.SetActive(true);
        StartCoroutine(Fade(ContinueText.GetComponent<Text>(), 1, 1));
        CanRestart = true;
        StartCoroutine(PiscarContinue());
    }

    IEnumerator Fade(Graphic image, float duration, float targetAlpha) {
        float currentAlpha = image.color.a;
        float difference = targetAlpha - currentAlpha;
        print(difference);
        // Spread over duration * 10 steps of 0.1 seconds, e.g. alpha 0 to 1 over 4 seconds is 40
        // steps of 0.025.
        float fadeRate = difference / (duration * 10);
        print(fadeRate);
        for (int i = 0; i < (duration * 10); i++) {
            print(image.color.a);
            image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a + fadeRate);
            yield return new WaitForSeconds(0.1f);
        }
    }

    void Update(){
        // Restart is accepted only after the continue prompt appears.
        if(CanRestart){
            if(Input.anyKeyDown){
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }
    IEnumerator PiscarContinue(){
        bool ativo = true;
        // Visible for two seconds, hidden for 0.2, repeating until the scene reload destroys this
        // object.
        while(true){
            if(ativo){
                yield return new WaitForSeconds(2);
                ativo = false;
                ContinueText.SetActive(ativo);
            }
            else{
                yield return new WaitForSeconds(0.2f);
                ativo = true;
                ContinueText.SetActive(ativo);
            }
        }
    }
}
