using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class destruirObjeto : MonoBehaviour
{
    //esse objeto desaparece após o tempo desejado
    public GameObject objeto; //informar o objeto
    /// <summary>
    /// tempo is whole seconds counted from Start. The object destroyed is objeto, which need not be
    /// this one.
    /// </summary>
    public int tempo; //informar o tempo até o desaparecimento
    void Start()
    {
        StartCoroutine(destruir()); //aguarda o tempo
    }
    IEnumerator destruir()
    {
        yield return new WaitForSeconds(tempo); //aguarda o tempo indicado
        Destroy(objeto); //destroi o objeto
    }
}
