using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Wood-chopping minigame. Clicks fill the wood bar while a timer bar fills on its own. The first
/// bar to fill ends the round.
/// </summary>
public class cortarMadeira : MonoBehaviour
{
    public Animator lenhador; //== animacao do lenhador que estah batendo madeira
    GameObject posicaoInicial;
    public GameObject john; //== para pegar a posicao do jhonny e segurar nela pra n ir pra frente (bug da motion q empurrar)
    bool podeBater = true; //== para ele nao poder bater varias vezes ao mesmo come
    public Slider barraCortar; //== aqui fica a barra de quantos troncos cortou
    public Slider tempo; //== aqui fica quanto tempo passou
    public GameObject troncoPai; //== o arvore caida inteira
    public GameObject camera1; //== camera que bota um pouco mais perto do tronco do meio (foco do lenhador)
    public GameObject camera2; //== camera que pega mais tb todo o tronco do meio (foco do lenhador)
    public GameObject camera3; //== camera que pega mais tb todo o tronco do meio (foco do lenhador)
    public AudioClip cortando; //== audio da serra serrando
    public GameObject posicaoImpacto; //== para usar do lenhador o parente cabeca e pegar a posicao do machado
    public GameObject particulaImpacto; //== a particula dos tijolos que voam edo prefab da particula
    public GameObject johnOriginal; //== para ativar o jhonny
    public GameObject cameraJohn; //== para ativar a camera da activecontroll
    public GameObject mecanicasPai; //== para desativar o falas quando o tempo acabar
    bool finalizar; //== variavel para nao repetir mnsg caso acabe o tempo pq cortou de mais
    public GameObject troncosCortados; //== para ativar os troncos cortados qnd finalizar ao todo
    Vector3 posicaoJohn; //== para pegar a posicao inicial do jhoy e segurar
    Quaternion rotacaoJohn; //== para pegar a rota do jhoy e segurar
    public GameObject botaoIcone;
    public GameObject audioAmbiente;
    public Image barraLenhaFill;
    public Image barraTempoFill;
    public void iniciarTudo()
    {
        barraLenhaFill.fillAmount = 0;
        barraTempoFill.fillAmount = 0;
        audioAmbiente.SetActive(false);

        // Position and rotation are captured once here. Update and voltarestado keep putting john
        // back to these values.
        posicaoJohn = john.transform.position;
        rotacaoJohn = john.transform.rotation;
        camera1.SetActive(true); //== iniciar com a camera 1
        camera2.SetActive(false);
        camera3.SetActive(false);
        barraCortar.value = 0;
        tempo.value = 0;
        johnOriginal.SetActive(false); //== desativar o john
        finalizar = false; //== ativar para n dar mnsg repetidas
        StartCoroutine(piscarIcone());
        StartCoroutine(addTempo());
    }

    // Update is called once per frame
    void Update()
    {
        john.transform.position = posicaoJohn; //== toda hr ficar com o valor inicial do jhoy
        john.transform.rotation = rotacaoJohn; //== toda hr ficar com o valor inicial do jhoy

        if (Input.GetMouseButtonDown(0))//== qnd o botao mouse for apertado
        {
            if (podeBater)//== e soh for true - true
            {
                // podeBater stays false until voltarestado finishes 0.1 s later, so there is at
                // most one stroke per 0.1 s.
                podeBater = false;//== entao ele n pode ir alem
                john.transform.position = posicaoJohn;
                john.transform.rotation = rotacaoJohn;
                lenhador.SetBool("Batendo", true);//== pois esta batendo ele true e funciona a animate lenhador trocando pra ir
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().PlayOneShot(cortando); //== toca o audio de cortar
                barraCortar.value = barraCortar.value + 1; //== sobe pra barra de cortado
                // The bar reaches 1.0 on the 30th stroke: 29 × 0.0334 = 0.9686, and 30 × 0.0334 =
                // 1.002.
                barraLenhaFill.fillAmount = barraLenhaFill.fillAmount + 0.0334f;
                StartCoroutine(voltarestado());//== voltar aos estados iniciais
            }
        }
    }
    IEnumerator voltarestado()
    {
        yield return new WaitForSeconds(0.1f);//== aguarda o tempo da animacao acabar para voltar ao normal o animate
        Instantiate(particulaImpacto, posicaoImpacto.transform.position, posicaoImpacto.transform.rotation);//== jogar as particulas
        lenhador.SetBool("Batendo", false);//== desativar batida do machado para ativar a animacao de base
        john.transform.position = posicaoJohn;//== botar a pos antes de bater (pelo bug do codigo andar pra frente)
        john.transform.rotation = rotacaoJohn;
        
        podeBater = true;//== assim o codigo pode voltar a poder bater em outro tronco

        // These are exact comparisons with the slider value. The switch to camera3 needs
        // barraCortar.maxValue to be at least 20.
        if (barraCortar.value == 10)
        {
            camera1.SetActive(false);
            camera2.SetActive(true);
        }
        if (barraCortar.value == 20)
        {
            camera2.SetActive(false);
            camera3.SetActive(true);
        }
        // Completion is judged by the fill image, not by the slider, so it takes 30 strokes.
        if (barraLenhaFill.fillAmount >= 1 )
        {
            troncosCortados.SetActive(true); //== torco com rbalor maximo (eh o que eu mais gosto do codigo, pois eu posso atribuir objetos no slider nao soh string)
            troncosCortados.GetComponent<AudioSource>().Play();
            johnOriginal.SetActive(true);
            cameraJohn.SetActive(true);
            audioAmbiente.SetActive(true);
            Destroy(troncoPai);
        }
    }
    IEnumerator addTempo()
    {
        while (barraTempoFill.fillAmount < 1) //==enquanto eu n preencher a barra tempo
        {
            // The fill passes 1 on the 31st tick (30 × 0.0333 = 0.999), about 31 × 0.28 ≈ 8.7 s.
            // The timeout branch only fires if tempo reaches its maxValue within those ticks.
            yield return new WaitForSeconds(0.28f);//== somar um a barra tempo em 0.28 segundos
            tempo.value = tempo.value + 1; //== somando
            barraTempoFill.fillAmount = barraTempoFill.fillAmount + 0.0333f;
            if (tempo.value >= tempo.maxValue && !finalizar) //== se o tempo for maioor ou igual ao max do slider e nao ter finalizado ainda
            {
                // finalizar ensures the timeout exit runs only once.
                finalizar = true;//== para soh entrar 1 vez e n repetir os mnsg
                johnOriginal.SetActive(true);//== ativar john
                cameraJohn.SetActive(true);//== ativar camera john
                mecanicasPai.SetActive(false); //== desativar todo o painel do minigame
                audioAmbiente.SetActive(true);
            }
        }
    }
    IEnumerator piscarIcone()
    {
        int indicePiscar = 0;
        indicePiscar = 0;
        // The icon blinks for 100 cycles of 0.2 s, about 20 s, and ends visible.
        while (indicePiscar < 100)
        {
            botaoIcone.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            botaoIcone.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            indicePiscar++;
        }
    }
}
