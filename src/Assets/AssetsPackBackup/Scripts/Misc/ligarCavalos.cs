/*
 * At Start, activates the horses object and six separately assigned collider objects. Every field
 * is dereferenced unconditionally, so each must be assigned in the inspector.
 */
using UnityEngine;

public class ligarCavalos : MonoBehaviour {

    public GameObject cavalos;

    public GameObject collider01;
    public GameObject collider02;
    public GameObject collider03;
    public GameObject collider04;
    public GameObject collider05;
    public GameObject collider06;

	void Start () 
	{
        cavalos.SetActive(true);

        collider01.SetActive(true);
        collider02.SetActive(true);
        collider03.SetActive(true);
        collider04.SetActive(true);
        collider05.SetActive(true);
        collider06.SetActive(true);
    }

}
