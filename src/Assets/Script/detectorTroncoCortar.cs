using UnityEngine;

using OdinSerializer;

public class detectorTroncoCortar : MonoBehaviour
{
    public GameObject cortarMinigame;

    public GameObject john;
    public GameObject cameraJohn;
    public GameObject mensagemInteracao;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // There is no reiniciar guard here. Only disabling this object stops a held E from
        // restarting the minigame every physics step.
        if (Input.GetKey("e"))
        {
            cortarMinigame.SetActive(true);
            cortarMinigame.GetComponent<cortarMadeira>().iniciarTudo();
            // JOHN DESATIVADO / NÃO ESCONDIDO (PEDINDO PARA COLOCARMOS ISSO POR CAMERA DESATIVADA)
            john.SetActive(false);
            cameraJohn.SetActive(false);
            mensagemInteracao.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
