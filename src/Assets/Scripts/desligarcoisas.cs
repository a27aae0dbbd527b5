using UnityEngine;

public class desligarcoisas : MonoBehaviour
{
    // Trigger de desativar cenario no ceu, usado para otimizar
    public GameObject cenario;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // This is one-way: entering with the Player or Horse tag hides cenario, and nothing here
        // shows it again.
        if (other.tag == "Player" || other.CompareTag("Horse"))
        {
            cenario.SetActive(false);
        }
    }
}
