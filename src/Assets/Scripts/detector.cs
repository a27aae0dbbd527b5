using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Invector.CharacterController;

public class detector : MonoBehaviour
{
	public GameObject canvasLojaPermanente;
    public GameObject lojaHUD; //== o HUD que esconde/mostra os itens da loja
	public GameObject john; //== o player que vai invmobilizar
	public GameObject gameController; //== o gamecontroller do player
	public GameObject cameraJohn; //== a camera do john01_basePrincipal
    public GameObject hudGeral, hudMissoes; //== diferente do HUD da loja essa aqui eh o hud in-game
    public GameObject fade; //== fade de entrar e sair da loja
    bool entrou; //=== verificar se entrou na loja (nao deixar dar bug)

    //===parte da solução das vozes
    public AudioSource musicaAmbiente; //== audio padrao a ser retirado ao entrar na loja
    public AudioSource musicaMenu; //== audio da musica da loja ao entrar na loja
    public GameObject cameraLoja;
    public gerenciadorMapaMenu mapaMenu; //== pq o menu n estava interagindo na sala da loja :/
    void Update()
    {
        // Nothing here checks distance; any held E while this component is active opens the shop.
        // entrou blocks repeats until sairLoja clears it.
        if (Input.GetKey("e")) //== se estiver colidindo com o detector de player e apertar E
        {
            if (entrou == false) //== soh vai acontecer uma unica vez (se n da bug)
            {
                entrou = true; //== informa q vai entrar
                StartCoroutine(ligarMenu()); //== inicia a funcao responsavel por desativar as houves e ligar a interface da loja
            }
        }
    }
    IEnumerator ligarMenu() //== funcao que transporta pra loja
    {
        mapaMenu.enabled = false; //== desativar o mapa
        Instantiate(fade, transform.position, transform.rotation); //== espawn do fade in
        StartCoroutine(fadeAudio(musicaAmbiente)); //== fade do audio
        // The 1 s wait runs past the 0.5 s audio fade, so the ambient music has stopped before the
        // shop camera and HUD switch on.
        yield return new WaitForSeconds(1f);
        Cursor.visible = true; //== apenas para faciliar a interação de todos caso algum bug aconteça
        john.SetActive(false); //== desativar o john pq ele seria o player
        gameController.SetActive(false); //== derrepente ele n estah entendendo o p1 como o john01_basePrincipal, irei deixar off
        hudGeral.SetActive(false); //== derrepenten ele tem q ficar off tb, :(
		hudMissoes.SetActive(false); //== o painel das missões geralmente tem q ficar off tb
        cameraJohn.SetActive(false); //==  e tb ficar off desativando a camera do player
        cameraLoja.SetActive(true); //ativar a camera da loja que eh fixa
        canvasLojaPermanente.SetActive(true); //== ativar o background da loja
        lojaHUD.SetActive(true); //== ativar para clicar
        musicaMenu.GetComponent<AudioSource>().Play(); //== tocar a musica da loja
    }
    //sair da loja
    public void botaosair()//== funcao que eh chamada no botao sair da loja
    {
        StartCoroutine(sairLoja());//== chamar a funcao de retornar ao menu do padrao
    }
    public IEnumerator sairLoja()
    {
        Instantiate(fade, transform.position, transform.rotation);//== espawn do fade out
        StartCoroutine(fadeAudio(musicaMenu));//== diminuir o som gradativamente
        // The 2 s wait covers the 0.5 s menu music fade and the fade object before the player is
        // restored.
        yield return new WaitForSeconds(2f);//== aguarda ja que o codigo n pode dar pause :p
        lojaHUD.SetActive(false);//== desbabilitar a interacao da loja
        canvasLojaPermanente.SetActive(false);//== desabilitar o background
        cameraLoja.SetActive(false);//desativar a camera da loja
        hudGeral.SetActive(true); //== reativar o hud que estah ligado
        john.SetActive(true);//== provisoriamente
        gameController.SetActive(true);//== provisoriamente
        cameraJohn.SetActive(true);//== provisoriamente
        hudMissoes.SetActive(true);//== provisoriamente :P
        musicaAmbiente.GetComponent<AudioSource>().Play(); //== voltar a musica ambiente
        Cursor.visible = false;//== retirar o cursor do menu
        mapaMenu.enabled = true;//== ativar o menu de pause
        // entrou is cleared last, so E cannot start the shop again until the whole exit has run.
        entrou = false; //== liberar da liberadas vezes a entrar na loja
    }
    /// <summary>
    /// This is a linear fade: volume drops by startVolume for every 0.5 s of frame time, for
    /// example 1.0 to 0 in about 0.5 s. If volume is already 0 the loop is skipped.
    /// </summary>
    public IEnumerator fadeAudio(AudioSource tocador) //==funcao que da o fade de volume ao trocar de ambiente
    {
        float startVolume = tocador.GetComponent<AudioSource>().volume; //== volume atual
        float fadeTime = 0.5f; //== variavel opcional
        while (tocador.GetComponent<AudioSource>().volume > 0)
        {
            tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime; //== div de volume/tempo
            yield return null;
        }
        tocador.GetComponent<AudioSource>().Stop();//nao se esqueca de para a musica
        // Whatever the starting volume was, the next Play of this source starts at 0.1.
        tocador.GetComponent<AudioSource>().volume = 0.1f; //== valor q queira iniciar novamente ao nivel de padrao
    }
}
