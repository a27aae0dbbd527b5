/*
 * When an object tagged Player enters this trigger, it turns off that object, cameraJohn,
 * collidermulher, mixamo and the objects from body through combined, then spawns the morte prefab
 * at this object's position and rotation and starts terminarAtaque. Seven seconds later that
 * coroutine turns the player and cameraJohn back on, spawns nochao at the same pose and destroys
 * the morte copy, while the other objects stay off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class entrouataque : MonoBehaviour
{
    public GameObject cameraJohn;
    public GameObject body;
    public GameObject bottons;
    public GameObject defaulte;
    public GameObject eye;
    public GameObject hair;
    public GameObject shoes;
    public GameObject tops;
    public GameObject combined;
    public GameObject mixamo;
    public BoxCollider collidermulher;
    public GameObject morte;
    /// <summary>
    /// The spawned morte copy, kept so terminarAtaque can destroy it.
    /// </summary>
    GameObject ataqueInstanciado;
    /// <summary>
    /// Set on Player entry before terminarAtaque starts, because that coroutine reactivates it.
    /// </summary>
    GameObject john;
    public GameObject nochao;
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other){
        print("entrou");
        if(other.CompareTag("Player")){
            john = other.gameObject;
            john.gameObject.SetActive(false);
            cameraJohn.SetActive(false);
            collidermulher.enabled = false;
            mixamo.SetActive(false);
            body.SetActive(false);
            bottons.SetActive(false);
            defaulte.SetActive(false);
            eye.SetActive(false);
            hair.SetActive(false);
            shoes.SetActive(false);
            tops.SetActive(false);
            combined.SetActive(false);
            ataqueInstanciado = Instantiate(morte, this.gameObject.transform.position, this.gameObject.transform.rotation);
            StartCoroutine(terminarAtaque());
        }
    }

    IEnumerator terminarAtaque() {
        yield return new WaitForSeconds(7f);
        cameraJohn.SetActive(true);
        john.SetActive(true);
        Instantiate(nochao, transform.position, transform.rotation);
        Destroy(ataqueInstanciado);
    }
}
