/*
 * Drives two volume groups from two sliders. The music group is trilhaSonora plus the carro, Bike
 * and Basket sources. The effects group is the UIFX sources, every entry of missoesFX and
 * coletarItens. Start sets each slider from its group's reference source, trilhaSonora or
 * UIFXPause, and Update then copies the slider value into every source of that group on each
 * frame. The enabled state of each reference source is the group's on/off switch: the ON/OFF
 * methods toggle every source in a group together, and Update skips a group whose reference source
 * is disabled, so slider moves made while it is off take effect only after it is switched back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class audioSetting : MonoBehaviour {

	//volume trilha
	public AudioSource trilhaSonora;
	public Slider volumeTrilha;
	public Text volumeValores;
	public GameObject trilhaOn;
	public GameObject trilhaOff;

	//trilha do carro
	[Header("trilha carro")]
	public AudioSource trilhaSonoraCarro;
	public Slider volumeTrilhaFX;
	public Text volumeValoresCarro;
	public GameObject trilhaOnFX;
	public GameObject trilhaOffFX;
	public AudioSource trilhaSonoraBike;
	public AudioSource trilhaSonoraBike2;
	public AudioSource trilhaSonoraBike3;
	public AudioSource trilhaSonoraBike4;
	public AudioSource trilhaSonoraBike5;
	public AudioSource trilhaSonoraBasket;
	public AudioSource trilhaSonoraBasket2;
	public AudioSource trilhaSonoraBasket3;
	public AudioSource trilhaSonoraBasket4;
	public AudioSource trilhaSonoraBasket5;
	public AudioSource trilhaSonoraBasket6;
	public AudioSource UIFXPause;
	public AudioSource UIFXMissaoConcluida;
	public AudioSource UIFXSkills;
	public AudioSource UIFXPontos;
	public AudioSource UIFXPontos2;
	public AudioSource UIFXPontos3;
	public AudioSource[] missoesFX;
	public AudioSource coletarItens;


	void Start () {
		// The slider is set from the current music volume so that Update's first pass does not
		// overwrite the scene's starting volume.
		volumeTrilha.value = trilhaSonora.volume;
		// This label is not rounded, unlike the one in Update. A volume of 0.456 shows as 45.6% at
		// start, then as 46% once Update runs with music enabled.
		volumeValores.text = ((volumeTrilha.value)*100).ToString() + "%";

		trilhaSonoraCarro.volume = trilhaSonora.volume;

		trilhaSonoraBike.volume = trilhaSonora.volume;
		trilhaSonoraBike2.volume = trilhaSonora.volume;
		trilhaSonoraBike3.volume = trilhaSonora.volume;
		trilhaSonoraBike4.volume = trilhaSonora.volume;
		trilhaSonoraBike5.volume = trilhaSonora.volume;

		trilhaSonoraBasket.volume = trilhaSonora.volume;
		trilhaSonoraBasket2.volume = trilhaSonora.volume;
		trilhaSonoraBasket3.volume = trilhaSonora.volume;
		trilhaSonoraBasket4.volume = trilhaSonora.volume;
		trilhaSonoraBasket5.volume = trilhaSonora.volume;
		trilhaSonoraBasket6.volume = trilhaSonora.volume;


		// Only UIFXPause sets the effects slider's starting value. Other effect sources keep their
		// own volume until Update's first pass with effects enabled.
		volumeTrilhaFX.value = UIFXPause.volume;
		volumeValoresCarro.text = ((volumeTrilhaFX.value)*100).ToString() + "%";
	}

	void Update(){
		// This runs every frame while music is on. It forces the on/off markers to the on state
		// and passes any slider change to all music sources within one frame.
		if(trilhaSonora.enabled == true){
			trilhaOn.SetActive(true);
			trilhaOff.SetActive(false);
			trilhaSonora.volume = volumeTrilha.value;
			trilhaSonoraCarro.volume = volumeTrilha.value;

			trilhaSonoraBike.volume = volumeTrilha.value;
			trilhaSonoraBike2.volume = volumeTrilha.value;
			trilhaSonoraBike3.volume = volumeTrilha.value;
			trilhaSonoraBike4.volume = volumeTrilha.value;
			trilhaSonoraBike5.volume = volumeTrilha.value;

			trilhaSonoraBasket.volume = volumeTrilha.value;
			trilhaSonoraBasket2.volume = volumeTrilha.value;
			trilhaSonoraBasket3.volume = volumeTrilha.value;
			trilhaSonoraBasket4.volume = volumeTrilha.value;
			trilhaSonoraBasket5.volume = volumeTrilha.value;
			trilhaSonoraBasket6.volume = volumeTrilha.value;

			volumeValores.text = (Mathf.Round(volumeTrilha.value*100)).ToString() + "%";
		}
		if(UIFXPause.enabled == true){
			trilhaOnFX.SetActive(true);
			trilhaOffFX.SetActive(false);
			UIFXPause.volume = volumeTrilhaFX.value;
			UIFXMissaoConcluida.volume = volumeTrilhaFX.value;
			UIFXSkills.volume = volumeTrilhaFX.value;
			UIFXPontos.volume = volumeTrilhaFX.value;
			UIFXPontos2.volume = volumeTrilhaFX.value;
			UIFXPontos3.volume = volumeTrilhaFX.value;
			// missoesFX is updated in a loop, so adding entries to the array in the inspector
			// needs no code change here.
			atualizarMissoesFX(volumeTrilhaFX);
			coletarItens.volume = volumeTrilhaFX.value;
			volumeValoresCarro.text = (Mathf.Round(volumeTrilhaFX.value*100)).ToString() + "%";
		}
	}

	public void trilhaOFF(){
		trilhaOff.SetActive(true);
		trilhaOn.SetActive(false);
		trilhaSonora.enabled = false;
		trilhaSonoraCarro.enabled = false;

		trilhaSonoraBike.enabled = false;
		trilhaSonoraBike2.enabled = false;
		trilhaSonoraBike3.enabled = false;
		trilhaSonoraBike4.enabled = false;
		trilhaSonoraBike5.enabled = false;

		trilhaSonoraBasket.enabled = false;
		trilhaSonoraBasket2.enabled = false;
		trilhaSonoraBasket3.enabled = false;
		trilhaSonoraBasket4.enabled = false;
		trilhaSonoraBasket5.enabled = false;
		trilhaSonoraBasket6.enabled = false;
	}

	public void trilhaON(){
		trilhaOff.SetActive(false);
		trilhaOn.SetActive(true);
		trilhaSonora.enabled = true;
		trilhaSonoraCarro.enabled = true;

		trilhaSonoraBike.enabled = true;
		trilhaSonoraBike2.enabled = true;
		trilhaSonoraBike3.enabled = true;
		trilhaSonoraBike4.enabled = true;
		trilhaSonoraBike5.enabled = true;

		trilhaSonoraBasket.enabled = true;
		trilhaSonoraBasket2.enabled = true;
		trilhaSonoraBasket3.enabled = true;
		trilhaSonoraBasket4.enabled = true;
		trilhaSonoraBasket5.enabled = true;
		trilhaSonoraBasket6.enabled = true;
	}


	/// <summary>
	/// Switches off the effects group, which Update reads through UIFXPause.enabled.
	/// trilhaSonoraCarro belongs to the music group and is toggled by trilhaOFF instead.
	/// </summary>
	public void trilhaOFFcarro(){
		trilhaOffFX.SetActive(true);
		trilhaOnFX.SetActive(false);
		UIFXPause.enabled = false;
		UIFXSkills.enabled = false;
		UIFXMissaoConcluida.enabled = false;
		UIFXPontos.enabled = false;
		UIFXPontos2.enabled = false;
		UIFXPontos3.enabled = false;
		desligarMissoesFX();
		coletarItens.enabled = false;
	}

	public void trilhaONCarro(){
		trilhaOffFX.SetActive(false);
		trilhaOnFX.SetActive(true);
		UIFXPause.enabled = true;
		UIFXSkills.enabled = true;
		UIFXMissaoConcluida.enabled = true;
		UIFXPontos.enabled = true;
		UIFXPontos2.enabled = true;
		UIFXPontos3.enabled = true;
		ligarMissoesFX();
		coletarItens.enabled = true;
	}

	/// <summary>
	/// Sets every missoesFX source to the given slider's value. An empty array leaves nothing to
	/// change.
	/// </summary>
	void atualizarMissoesFX(Slider barra){
		for(int a = 0; a < missoesFX.Length; a++){
			missoesFX[a].volume = barra.value;
		}
	}

	void desligarMissoesFX(){
		for(int a = 0; a < missoesFX.Length; a++){
			missoesFX[a].enabled = false;
		}
	}

	void ligarMissoesFX(){
		for(int a = 0; a < missoesFX.Length; a++){
			missoesFX[a].enabled = true;
		}
	}
}
