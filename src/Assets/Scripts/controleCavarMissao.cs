using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same digging minigame as controleCavar. The difference is that closing the prize screen with E
/// also turns on dialogo.
/// </summary>
public class controleCavarMissao : MonoBehaviour
{
    public GameObject[] imagens;
    public int acertos;
    public int erros;
    int indice; //== o indice da imagem a ser ativada
    public int maxValor; // definir o max a ser alcançado
    bool confirmarPremio;
    bool clicar;
    public AudioClip cavouAudio; //== audio quando acerta o lugar a cavar
    public AudioClip errouAudio; //== audio quando erra o lugar a cavar
    public AudioClip galeragritando; //== audio com os gritos c\ ele acerta onde cavar
    public AudioClip premioSom; //== som de quando acha o premio
    public AudioClip marcaPasso; //== audio da mudança de posição (som de pulso eletrico voltando)
    public GameObject objetoPai;
    bool repetirToque;
    //== impede de apertar o mouse varias vezes
    public Slider barraCavar; //== indica quanto de acertos
    public Slider barraErro; //== indica quantos erros
    public GameObject[] uiPremios; //== a tela de premio
    public Text uiMoedas; //== o texto da UI com moedas
    public GameObject miniGame; //== o painel de cavar
    int indicePremio; //== o indice do premio que aparecera
    bool premio; //== para entender que o premio apareceu na tela
    public GameObject morroTerra; //== terra que bate quando acaba o minigame
    public GameObject iconePa;
    public GameObject audioAmbiente; //== o audio ambiente
    public GameObject john;//== o player
    public GameObject cameraJohn; //== a camera do john/player controll
    public Image barraCavarNova; //== indica quanto de acertos falta
    public Image barraErrosNova; //== indica os erros falta
    public GameObject dialogo;


    public void iniciar()
    {
        barraCavarNova.fillAmount = 0;
        barraErrosNova.fillAmount = 0;

        audioAmbiente.SetActive(false);
        iconePa.SetActive(false);

        // Random.Range(0, 3) gives 0, 1 or 2. This value is also the index into uiPremios, which
        // therefore needs three elements.
        indicePremio = Random.Range(0, 3); //==se variar o 0 a 2 tem o premio diferente
        barraErro.maxValue = maxValor; //== o max de erro antes de quebrar a pa
        barraCavar.maxValue = maxValor; //== o max de acertos antes de encher a barra e achar o premio
        acertos = 0; //== o acertos comeca em 0
        erros = 0; //== o erros comeca em 0
        barraErro.value = 0;
        barraCavar.value = 0;
        // The round loop keeps running until acertos or erros reaches maxValor.
        StartCoroutine(trocarImagens()); //== iniciar o espawn das setas de acordo ao time
    }

    void Update()
    {
        //== aqui eu entendi que ele testa se o clique ja foi efetuado
        if (Input.GetMouseButtonDown(0))
        {
            // repetirToque is set to true again only once per 0.4 s cycle in trocarImagens, so
            // extra clicks in the same cycle are ignored.
            if (repetirToque) //== se ele repetiu o toque
            {
                repetirToque = false; //== ele nao repete ate clicar novamente
                // premio stops scoring as soon as the prize is on screen.
                if (clicar && !premio) //== qnd acertar o local
                {
                    GetComponent<AudioSource>().PlayOneShot(cavouAudio); //== audio
                    acertos = acertos + 1; //== fica certo
                    barraCavar.value = acertos; //== contamento da barra de certos
                    // Each hit adds 0.35 whatever maxValor is, so three hits fill the image (1.05
                    // is clamped to 1).
                    barraCavarNova.fillAmount = barraCavarNova.fillAmount + 0.35f;
                    GetComponent<AudioSource>().PlayOneShot(galeragritando); //== audio
                }
                if (!clicar && !premio) //== qnd erra o local
                {
                    GetComponent<AudioSource>().PlayOneShot(errouAudio); //== audio
                    erros = erros + 1;  //== fica errado
                    barraErro.value = erros; //== acumulando erros para informar se a pa quebrou
                    barraErrosNova.fillAmount = barraErrosNova.fillAmount + 0.35f;
                }
                
            }
        }
        // The key is polled every frame it is held. Only the prize branches set confirmarPremio,
        // so failing never reaches this path.
        if (Input.GetKey("e") && confirmarPremio)//== aqui vc clica em e para fechar o minigame
        {
            if(premio == true)
            {
                uiPremios[indicePremio].SetActive(false); //== fecha a barra de premio
                morroTerra.GetComponent<AudioSource>().Play();//== som da tetra
                audioAmbiente.SetActive(true); //== volta audio ambiente
                john.SetActive(true); //== ativar o john
                cameraJohn.SetActive(true); //== ativar a camera do john
                // dialogo is only turned on here, after a won round is closed. A failed round does
                // not open it.
                dialogo.SetActive(true); //== ativa o canvas de dialogo
                Destroy(miniGame); //== deleta o minigame
                Destroy(iconePa);
            }
        }
    }

    IEnumerator trocarImagens()
    {
        // With a maxValor of zero or less the loop is skipped, and both end branches below run
        // immediately.
        while (acertos < maxValor && erros < maxValor) //== o jogo continua ate ter certos = maxcertos e certos=maxerros
        {
            // The cycle is 0.1 s + 0.3 s = 0.4 s. During the 0.3 s wait clicks are accepted, but
            // clicar still reflects the image shown before.
            yield return new WaitForSeconds(0.1f); //== esperar a quantidade de segundos para sumir toda a tela
            repetirToque = true; //== ser permitido tocar na tela (de acordo a minha enterpretacao do codigo q tao ai)
            indice = Random.Range(0, 3); //== aqui sorteia a imagem a ser mostrada de 0-2
            yield return new WaitForSeconds(0.3f);

            // This value decides how every click is scored until the next draw.
            clicar = false; //== ent quando clicar como nao e pra clicar, vai retirar o certo e vai ser erro
            if (indice == 0 || indice == 3)
            {
                clicar = true;
            }
            GetComponent<AudioSource>().PlayOneShot(marcaPasso); //AUDIO DA TROCA AQUI
            // imagens[3] is hidden on every cycle, so the array needs at least four entries.
            imagens[0].SetActive(false);
            imagens[1].SetActive(false);
            imagens[2].SetActive(false);
            imagens[3].SetActive(false); //== deixar as imagens invisiveis antes de ativar
            imagens[indice].SetActive(true); //== ativar a imagem no indice sorteado sairah
        }
        if (acertos >= maxValor) //== quando alcancar o limite
        {
            if (indicePremio == 0) //== (1moeda)
            {
                // PersistenceManager.instance must already exist here. Coins are added before the
                // prize screen appears.
                PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas + 1; //== somar patamares para o usuario
                uiMoedas.text = PersistenceManager.instance.inventory.moedas.ToString(); //== atualizar o texto de quantas moedas agora
                GetComponent<AudioSource>().PlayOneShot(premioSom); //== som de ganhar premio
                uiPremios[indicePremio].SetActive(true); //== ativar premio
                premio = true; //== apenas msg p informar ao codigo para n deixar clicar onde n deve
                // confirmarPremio turns true 0.1 s after the prize shows, so E cannot close the
                // screen before then.
                yield return new WaitForSeconds(0.1f);
                confirmarPremio = true; //== com isso pode fechar a tela do minigame clicando em e
            }
            if (indicePremio == 1) //== (10moedas)
            {
                PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas + 10; //== somar patamares para o usuario
                uiMoedas.text = PersistenceManager.instance.inventory.moedas.ToString(); //== atualizar o texto de quantas moedas agora
                GetComponent<AudioSource>().PlayOneShot(premioSom); //== som de ganhar premio
                uiPremios[indicePremio].SetActive(true); //== ativar premio
                premio = true; //== apenas msg p informar ao codigo para n deixar clicar onde n deve
                yield return new WaitForSeconds(0.1f);
                confirmarPremio = true; //== com isso pode fechar a tela do minigame clicando em e
            }
            if (indicePremio == 2) //== (toalha)
            {
                GetComponent<AudioSource>().PlayOneShot(premioSom); //== som de ganhar premio
                uiPremios[indicePremio].SetActive(true); //== ativar premio
                premio = true; //== apenas msg p informar ao codigo para n deixar clicar onde n deve
                yield return new WaitForSeconds(0.1f);
                confirmarPremio = true; //== com isso pode fechar a tela do minigame clicando em e
            }
        }
        // After a loss the panel is only deactivated and the shovel icon shown again. iniciar
        // resets counters and bars for a new try.
        if (erros >= maxValor)
        {
            john.SetActive(true); //== ativar o john
            cameraJohn.SetActive(true); //== ativar a camera do john
            miniGame.SetActive(false); //== desativa o minigame
            iconePa.SetActive(true);
            audioAmbiente.SetActive(true);
        }
    }
}
