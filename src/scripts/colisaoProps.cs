/*
 * Damages or breaks props that enter this trigger, depending on their tag. Both fence tags are
 * replaced by their broken prefab at once. Both tree tags lose 6 energy per hit and become
 * arvoreDestruida when lifeProps.verificar reports true. propsLife objects lose 5 per hit and are
 * removed with no replacement once verificarDestruido reports true.
 */
using UnityEngine;

public class colisaoProps : MonoBehaviour {
	//Prefab
	public GameObject cercaDestruido;
	public GameObject cercaDarkDestruido;
	public GameObject arvoreDestruida;

	//controlador e bumper
	void OnTriggerEnter(Collider other){


		//CERCA NORMAL
		if(other.CompareTag("cerca")){
			Instantiate(cercaDestruido, other.transform.position, other.transform.rotation);
			Destroy(other.gameObject);
		}

		//CERCA 2
		if(other.CompareTag("cerca2")){
			Instantiate(cercaDarkDestruido, other.transform.position, other.transform.rotation);
			Destroy(other.gameObject);
		}


		//ARVORE
		if(other.CompareTag("arvore")){
			other.GetComponent<lifeProps>().tirarEnergia(6);
			if (other.GetComponent<lifeProps> ().verificar () == true) {
				Instantiate(arvoreDestruida, other.transform.position, other.transform.rotation);
				Destroy(other.gameObject);
			}

		}
		//ARVORE FRACA

		if(other.CompareTag("arvorefraca")){
			// arvorefraca takes the same 6 damage and uses the same prefab. How many hits either
			// tree takes depends on the energy set in its lifeProps.
			other.GetComponent<lifeProps>().tirarEnergia(6);
			if (other.GetComponent<lifeProps> ().verificar () == true) {
				Instantiate(arvoreDestruida, other.transform.position, other.transform.rotation);
				Destroy(other.gameObject);
			}
		}

		//PROPS DESTRUTIVEL
		if(other.CompareTag("propsLife")){
			//PROPS QUE CAEM (LATA, PANELA, CAIXA), CADA HIT TIRA 5 DE VIDA
			other.GetComponent<lifeProps>().tirarEnergia(5);
			if (other.GetComponent<lifeProps>().verificarDestruido()) {
				Destroy(other.gameObject);
			}
		}

	}
}
