using UnityEngine;

public class botao_acessorios : MonoBehaviour {

	public GameObject lanterna;
	bool lanternaLigada;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Key 5 toggles the flashlight. The flag flips only after both checks, so only one branch
		// runs per press.
		if(Input.GetKeyDown("5")){
			if(lanternaLigada == false){
				lanterna.SetActive(true);

			}
			if(lanternaLigada == true){
				lanterna.SetActive(false);
			}
			
			lanternaLigada =!lanternaLigada;
		}

	}
}
