using UnityEngine;

public class desligarpredio : MonoBehaviour
{
    // Trigger de desativar cenario no ceu, usado para otimizar
    public GameObject predio;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the Player tag triggers this, so entering while tagged Horse leaves predio visible.
        if (other.tag == "Player")
        {
            predio.SetActive(false);
        }
    }
}
