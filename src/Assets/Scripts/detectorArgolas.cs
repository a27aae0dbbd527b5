using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;
using Invector.CharacterMotor;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class detectorArgolas : MonoBehaviour
{
    public GameObject zumbiNovo; //== politico que detecta
    public GameObject johnPlayer; //== o player
    public GameObject corrida; //== a programacao da corrida
    public GameObject posCorrida; //== o local comecar
    public GameObject canvasConversa; //== caixa a ser ativada para iniciar a conversa
    public GameObject som; //== audio da sala atualmente 1 eh so do canto dos politicos, mas n tem outro audio
    public GameObject setoresNPC; //== os que falam quando corre pelad fora
    public GameObject minimap; //ele desativa pra  n haver surpresas
    public GameObject carros;
    public GameObject bicicletas;
    public GameObject cavalos;
    public GameObject cenario;
    public GameObject onOff;
    public gerenciadorMapaMenu pauseMenu;

    void Start()
    {
        // PlayerPrefs persist between sessions, so a "true" left from a previous run would
        // otherwise block E here.
        PlayerPrefs.SetString("iniciou_corrida", "false");
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is set in the same frame it is checked, so holding E does not reopen the dialog
        // every frame.
        if (Input.GetKey("e") && PlayerPrefs.GetString("iniciou_corrida") != "true" && PlayerPrefs.GetString("cavaloPause") !="true" && PlayerPrefs.GetString("entrouCarro")!= "true"&& PlayerPrefs.GetString("entrouBike") != "true")
        {
            PlayerPrefs.SetString("iniciou_corrida", "true");
            pauseMenu.enabled = false;
            canvasConversa.SetActive(true); //ativa o canvas;
            som.SetActive(false); //desativa o som
            Cursor.visible = true; //ativa o cursos
        }
    }

    /// <summary>
    /// iniciou_corrida stays "true" after accepting, so E is ignored here for the rest of the race.
    /// </summary>
    public void aceitarCorrida() //se ele aceitar a corrida, entao 
    {
        pauseMenu.enabled = true;
        onOff.GetComponent<ligarDesligarJohn>().entrarDesafios();
        GetComponent<AudioSource>().Play(); //tocar o som que ele aceitou
        Instantiate(corrida, posCorrida.transform.position, posCorrida.transform.rotation); //== (objeto, posicao espawn, rotacao)//== voltar o cenario do desafio
        zumbiNovo.SetActive(false); //desativar o quadrado da area de colisao com o politico
        johnPlayer.SetActive(false); //desativar o personagem
        canvasConversa.SetActive(false); //desativar o canvas
        minimap.SetActive(false);
        carros.SetActive(false);
        bicicletas.SetActive(false);
        cavalos.SetActive(false);
		cenario.SetActive(true);
        Cursor.visible = false; //retirar o cursor
    }

    public void negarCorrida() //== chamar essa funcao qnd o botao do nao for clicado
    {
		pauseMenu.enabled = true;
        GetComponent<AudioSource>().Play(); //== tocar um barulho de que ele clicou
        canvasConversa.SetActive(false); //== desativar a caixa de dialogo
        zumbiNovo.SetActive(true); //== voltar a trigger js mostra onde
        johnPlayer.SetActive(true); //== voltar a liberar usar o player
        som.SetActive(true); //== voltar o som anterior
        // The string must match the method name exactly. E is only accepted again 1 s after
        // refusing.
        StartCoroutine("esperarTempoCorrer"); //== esperar um pouco do audio
        Cursor.visible = false; //== retirar o cursor
    }
    IEnumerator esperarTempoCorrer()
    {
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetString("iniciou_corrida", "false");
    }
}
