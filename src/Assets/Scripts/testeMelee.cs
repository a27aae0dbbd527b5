/*
 * Caches the AudioSource on Start; the destroyed-prop prefabs and the hit sound are only stored as
 * fields.
 */
using UnityEngine;

public class testeMelee : MonoBehaviour {

	public GameObject caixaDestruida;
	public GameObject barrilDestruido;
	public GameObject cercaDestruido;
	public GameObject cercaDarkDestruido;
	public GameObject arvoreDestruida;
	public AudioClip hitSound;
	private AudioSource tocador;

	// Use this for initialization
	void Start () {
		tocador = GetComponent<AudioSource> ();
	}	
}
