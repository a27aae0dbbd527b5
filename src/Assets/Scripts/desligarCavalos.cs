using UnityEngine;

public class desligarCavalos : MonoBehaviour //Usado para desativar a ia de cavalo, pois eles nao estavam desativando quando inicia o jogo
{
    // Start is called before the first frame update
    void Start()
    {
        collider01.SetActive(false); //desliga os colisores dos cavalo
        collider02.SetActive(false);
        collider03.SetActive(false);
        collider04.SetActive(false);
        collider05.SetActive(false);
        collider06.SetActive(false);

        horse01.SetActive(false); //desliga os cavalos

        horse02.SetActive(false);
        horse03.SetActive(false);
        horse04.SetActive(false);
        horse05.SetActive(false);
        horse06.SetActive(false);
        
        

        cavalos.SetActive(false); //por fim desabilita a tag vcavalo, que eh o q mantem os cavalo ativos

    }
    
    
    public GameObject cavalos;
    public GameObject collider01;
    public GameObject collider02;
    public GameObject collider03;
    public GameObject collider04;
    public GameObject collider05;
    public GameObject collider06;
    
    
    public GameObject horse01;
    public GameObject horse02;
    public GameObject horse03;
    public GameObject horse04;
    public GameObject horse05;
    public GameObject horse06;
}
