/*
 * Two seconds after start, shows the cursor and the journal canvas. fecharJornal hides the canvas,
 * plays the attached sound and destroys this object two seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class acionarJornalMissao : MonoBehaviour
{
    public GameObject canvasJornal;
    
    void Start()
    {
        StartCoroutine("iniciar");
    }

    IEnumerator iniciar()
    {
        yield return new WaitForSeconds(2);
        Cursor.visible = true;
        canvasJornal.SetActive(true);
    }

    public void fecharJornal()
    {
        canvasJornal.SetActive(false);
        GetComponent<AudioSource>().Play();
        Destroy(gameObject, 2);
    }
}
