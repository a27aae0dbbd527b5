/*
 * Locks an activity until the caminhao skill reaches 100. Below that, entering the trigger shows a
 * localized message, and leaving it hides it again. At 100 or above, the activity object is
 * enabled and this object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class liberarAtividadecaminhao : MonoBehaviour
{

    public GameObject mensagemHabilidade;
    public Text textoHabilidadeFaltando;
    public string mensagem;

    public GameObject objetoHabilidade;
    public string skill;


    void OnTriggerEnter(Collider other)

    {
        if (other.tag == "Player")

        {
            if (PersistenceManager.instance.skills.caminhao <= 100)

            {
                mensagemHabilidade.SetActive(true);
                textoHabilidadeFaltando.text = Lean.Localization.LeanLocalization.GetTranslation("UI.NaoTem.Caminhao").Text;
            }

            // With exactly 100 the earlier branch runs first; this later block then hides the
            // message and unlocks.
            if (PersistenceManager.instance.skills.caminhao >= 100)

            {
                mensagemHabilidade.SetActive(false);
                objetoHabilidade.SetActive(true);
                Destroy(this.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider other)

    {
        if (other.tag == "Player")
        {

            mensagemHabilidade.SetActive(false);
        }
    }
}
