/*
 * Blocks a passage until the player owns a specific tool. When a collider tagged "Player" enters
 * this trigger, the string in ferramenta selects which boolean flag of
 * PersistenceManager.instance.inventory is read. If the flag is false, a localized "missing tool"
 * message is shown. If it is true, the message is hidden, detectorLanterna is switched on, and
 * both the obstructor and this trigger object are destroyed, so the unlock happens only once.
 * Leaving the trigger hides the message again.
 */
using UnityEngine;
using Lean;
using Lean.Localization;
using UnityEngine.UI;

public class liberarFerramentas : MonoBehaviour {

    public GameObject mensagemHabilidade;
    public Text textoHabilidadeFaltando;
    public string mensagem;
    /// <summary>
    /// Must exactly match, case included, one of the six keys compared in OnTriggerEnter: "pa",
    /// "machado", "martelo", "lanterna", "picareta" or "lockPick". Any other value makes entering
    /// the trigger do nothing.
    /// </summary>
    public string ferramenta;
    /// <summary>
    /// Object that physically blocks the way; it is destroyed together with this trigger once the
    /// required tool is owned.
    /// </summary>
    public GameObject obstrutor;
	/// <summary>
	/// Activated on every successful unlock, whichever tool ferramenta names.
	/// </summary>
	public GameObject detectorLanterna;
	public GameObject liberarDetector;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// Each tool block tests its flag twice, once for false and once for true. Because the
			// flag is a bool, exactly one of the two branches runs per entry.
			if (ferramenta == "pa")
			{
                if (PersistenceManager.instance.inventory.pa == false)
                {
                    mensagemHabilidade.SetActive(true);
                    // The translation is looked up on every entry, so the text follows whichever
                    // LeanLocalization language is active at that moment.
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Pa").Text;
               }

                if (PersistenceManager.instance.inventory.pa == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    // Destroying this.gameObject removes the trigger and this component, so
                    // OnTriggerExit will not run for this pass; the message was already hidden
                    // above.
                    Destroy(this.gameObject);
                }
            }

			if (ferramenta == "machado")
			{
                if (PersistenceManager.instance.inventory.machado == false)
                {
                    mensagemHabilidade.SetActive(true);
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Machado").Text;

                }

                if (PersistenceManager.instance.inventory.machado == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    Destroy(this.gameObject);
                }
            }

			if (ferramenta == "martelo")
			{
                if (PersistenceManager.instance.inventory.martelo == false)
                {
                    mensagemHabilidade.SetActive(true);
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Martelo").Text;

                }

                if (PersistenceManager.instance.inventory.martelo == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    Destroy(this.gameObject);
                }
            }

			if (ferramenta == "lanterna")
			{
                if (PersistenceManager.instance.inventory.lanterna == false)
                {
                    mensagemHabilidade.SetActive(true);
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Lanterna").Text;

                }

                if (PersistenceManager.instance.inventory.lanterna == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    Destroy(this.gameObject);
                }
            }

			if (ferramenta == "picareta")
			{
                if (PersistenceManager.instance.inventory.picareta == false)
                {
                    mensagemHabilidade.SetActive(true);
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Picareta").Text;

                }

                if (PersistenceManager.instance.inventory.picareta == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    Destroy(this.gameObject);
                }
            }

			if (ferramenta == "lockPick")
			{
                if (PersistenceManager.instance.inventory.lockPick == false)
                {
                    mensagemHabilidade.SetActive(true);
                    // The lock pick uses the translation key "UI.NaoTem.Lock" rather than the flag
                    // name.
                    textoHabilidadeFaltando.text = LeanLocalization.GetTranslation("UI.NaoTem.Lock").Text;

                }

                if (PersistenceManager.instance.inventory.lockPick == true)
				{
					mensagemHabilidade.SetActive(false);
					detectorLanterna.SetActive(true);
					Destroy(obstrutor);
                    Destroy(this.gameObject);
                }
            }
		}
	}

	/// <summary>
	/// Hides the message on any player exit, whether or not it was shown.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
            mensagemHabilidade.SetActive(false);
		}
	}
}
