/*
 * Gives feedback when items are collected. Each acionarefeito method starts a coroutine that plays
 * a clip once and blinks one holographic object eight times. The pegou...Dropada methods add to
 * the persisted inventory (1 wood, 1 ore or 3 coins), play the counter's own AudioSource, write
 * the new total into its Text and start the matching blink. Repeated calls start additional
 * coroutines, which can run at the same time on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//controla a ui de efeito para coletar itens

public class animacaoObjetosColetados : MonoBehaviour {
	/// <summary>
	/// Objects toggled by the blink coroutines; every blink leaves its object inactive.
	/// </summary>
	public GameObject moedasHolografcas, madeirasHolografcas, mineriosHolografcas, bausHolografcas, pts10Holografcas, pts5Holografcas, pts30Holografcas;
    /// <summary>
    /// The chest effect reuses somMoedas, and all three point effects share somPontos.
    /// </summary>
    public AudioClip somMoedas, somMadeiras, somMinerio, somPontos;
	public Text contadorMadeira, contadorMinerio, contadorMoeda;


	// Use this for initialization
	void Start () {
		
	}
	

	public void acionarefeitoMoeda(){
		StartCoroutine(efeitoMoeda());
	}

	public void acionarefeitoMadeira(){
		StartCoroutine(efeitoMadeira());
	}

	public void acionarefeitoMinerio(){
		StartCoroutine(efeitoMinerio());
	}
	public void acionarefeitoBau(){
		StartCoroutine(efeitoBau());
	}

    public void acionarefeitoPt10()
    {
        StartCoroutine(efeitoPontos10());
    }

    public void acionarefeitoPt5()
    {
        StartCoroutine(efeitoPontos5());
    }

    public void acionarefeitoPt30()
    {
        StartCoroutine(efeitoPontos30());
    }


    IEnumerator efeitoMoeda(){
        GetComponent<AudioSource>().PlayOneShot(somMoedas);
        // Eight cycles of 0.1 s on and 0.1 s off last 1.6 s, and the last step leaves the object
        // off.
        for (int i = 0; i < 8; i++){
			moedasHolografcas.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			moedasHolografcas.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
	}
	IEnumerator efeitoMadeira(){
        GetComponent<AudioSource>().PlayOneShot(somMadeiras);

        for (int i = 0; i < 8; i++){
			madeirasHolografcas.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			madeirasHolografcas.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
	}
	IEnumerator efeitoMinerio(){
        GetComponent<AudioSource>().PlayOneShot(somMinerio);

		for (int i = 0; i < 8; i++){
			mineriosHolografcas.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			mineriosHolografcas.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
	}
	IEnumerator efeitoBau(){
        // The chest effect plays the coin clip.
        GetComponent<AudioSource>().PlayOneShot(somMoedas);

        for (int i = 0; i < 8; i++){
			bausHolografcas.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			bausHolografcas.SetActive(false);
			yield return new WaitForSeconds(0.1f);
		}
	}

	//ui de contadores

	public void pegouMadeiraDropada(){
		// Reads the stored count, adds one and writes it back, so the value shown next is the
		// persisted total.
		int a = PersistenceManager.instance.inventory.madeiras;
		a += 1 ;
		PersistenceManager.instance.inventory.madeiras = a;
        // The counter Text's GameObject must carry an AudioSource.
        contadorMadeira.GetComponent<AudioSource>().Play();

        contadorMadeira.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		acionarefeitoMadeira();
	}
	public void pegouMinerioDropada(){
		int a = PersistenceManager.instance.inventory.minerios;
		a = a + 1 ;
		PersistenceManager.instance.inventory.minerios = a;
        contadorMinerio.GetComponent<AudioSource>().Play();

        contadorMinerio.text = PersistenceManager.instance.inventory.minerios.ToString ();
		acionarefeitoMinerio();

	}
	public void pegouMoedaDropada(){
		int a = PersistenceManager.instance.inventory.moedas;
		// Each coin drop is worth 3.
		a = a + 3;
		PersistenceManager.instance.inventory.moedas = a;
        contadorMoeda.GetComponent<AudioSource>().Play();

        contadorMoeda.text = PersistenceManager.instance.inventory.moedas.ToString ();
		acionarefeitoMoeda();
	
	}

    /// <summary>
    /// Same pattern as the item blinks: one somPontos clip, then eight 0.2 s cycles.
    /// </summary>
    IEnumerator efeitoPontos10()
    {
        GetComponent<AudioSource>().PlayOneShot(somPontos);
        for (int i = 0; i < 8; i++)
        {
            pts10Holografcas.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            pts10Holografcas.SetActive(false);
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator efeitoPontos5()
    {
        GetComponent<AudioSource>().PlayOneShot(somPontos);
        for (int i = 0; i < 8; i++)
        {
            pts5Holografcas.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            pts5Holografcas.SetActive(false);
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator efeitoPontos30()
    {
        GetComponent<AudioSource>().PlayOneShot(somPontos);
        for (int i = 0; i < 8; i++)
        {
            pts30Holografcas.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            pts30Holografcas.SetActive(false);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
