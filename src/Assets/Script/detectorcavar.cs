using UnityEngine;

using OdinSerializer;

public class detectorcavar : MonoBehaviour
{
    public GameObject cavarMinigame;
    public GameObject controlecavar;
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
        // Nothing else guards against a held E. Only turning this object off at the end stops the
        // minigame restarting every physics step.
        if (Input.GetKey("e"))
        {
            cavarMinigame.SetActive(true);
            controlecavar.GetComponent<controleCavar>().iniciar();
            // JOHN DESATIVADO / NÃO ESCONDIDO (PEDINDO PARA COLOCARMOS ISSO POR CAMERA DESATIVADA)
            john.SetActive(false);
            cameraJohn.SetActive(false);
            mensagemInteracao.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
