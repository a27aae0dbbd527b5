/*
 * Mirrors the saved inventory in PersistenceManager.instance onto the HUD. The madeiras, minerios
 * and moedas counts are written into Text labels, and each owned tool flag switches on its marker
 * object. Start does this once when the HUD loads, and atualizarTudo repeats the same steps so
 * other code can refresh the HUD after the inventory changes. Markers are only ever switched on
 * here, never off.
 */
using UnityEngine;
using UnityEngine.UI;

public class atualizarUIhud : MonoBehaviour {

	//INVENTORY
	public Text madeiras;
	public Text minerios;
	public Text moedas;

	//UPGRADES - ITENS
	[Header("Itens Comprados")]
	public GameObject marteloOk;
	public GameObject peOk;
	public GameObject lanternaOK;
	public GameObject machadoOK;
	public GameObject picaretaOK;
	public GameObject paOk;

	void Start () {
		//atualizarInventory
		madeiras.text = PersistenceManager.instance.inventory.madeiras.ToString();
		minerios.text = PersistenceManager.instance.inventory.minerios.ToString();
		moedas.text = PersistenceManager.instance.inventory.moedas.ToString();


		//itens
		if(PersistenceManager.instance.inventory.martelo == true){
			marteloOk.SetActive(true);
		}

		// The lockPick flag drives the peOk marker.
		if(PersistenceManager.instance.inventory.lockPick == true){
			peOk.SetActive(true);
		}

		if(PersistenceManager.instance.inventory.lanterna == true){
			lanternaOK.SetActive(true);
		}

		if(PersistenceManager.instance.inventory.machado == true){
			machadoOK.SetActive(true);
		}

		if(PersistenceManager.instance.inventory.picareta == true){
			picaretaOK.SetActive(true);
		}

		if(PersistenceManager.instance.inventory.pa == true){
			paOk.SetActive(true);
		}

	}

	/// <summary>
	/// Does the same as Start. Call it after any change to PersistenceManager.instance.inventory,
	/// because nothing here checks for changes on its own.
	/// </summary>
	public void atualizarTudo(){
				//atualizarInventory
				madeiras.text = PersistenceManager.instance.inventory.madeiras.ToString();
				minerios.text = PersistenceManager.instance.inventory.minerios.ToString();
				moedas.text = PersistenceManager.instance.inventory.moedas.ToString();


				//itens
				if(PersistenceManager.instance.inventory.martelo == true){
						marteloOk.SetActive(true);
				}

				if(PersistenceManager.instance.inventory.lockPick == true){
						peOk.SetActive(true);
				}

				if(PersistenceManager.instance.inventory.lanterna == true){
						lanternaOK.SetActive(true);
				}

				if(PersistenceManager.instance.inventory.machado == true){
						machadoOK.SetActive(true);
				}

				if(PersistenceManager.instance.inventory.picareta == true){
						picaretaOK.SetActive(true);
				}

				if(PersistenceManager.instance.inventory.pa == true){
						paOk.SetActive(true);
				}
	}

}
