/*
 * Gates a horse activity on the cavalo skill. Below 100, a localized "missing skill" text is
 * shown; at 100 or more, objetoHabilidade is enabled and this trigger destroys itself. Leaving the
 * trigger hides the message.
 */
using UnityEngine;
using Lean;
using Lean.Localization;
using UnityEngine.UI;

public class liberaratividadecavalo : MonoBehaviour {

    public GameObject mensagemHabilidade;
    public Text textoHabilidadeFaltando;
    public string mensagem;
    public GameObject objetoHabilidade;
    public string skill;

	void OnTriggerEnter(Collider other)
	{
        if (other.tag == "Player")
        {
            if (PersistenceManager.instance.skills.cavalo <= 100f)
            {
                mensagemHabilidade.SetActive(true);
                textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Cavalo").Text;
            }

            // A value of exactly 100 passes both checks, so the text is set and shown, then
            // immediately hidden before the unlock.
            if (PersistenceManager.instance.skills.cavalo >= 100f)
            {
                mensagemHabilidade.SetActive(false);
                objetoHabilidade.SetActive(true);
                Destroy(this.gameObject);
            }
        }
    }

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
            mensagemHabilidade.SetActive(false);
		}
	}
}
