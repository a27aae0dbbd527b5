/*
 * Hides the cursor, then in 0.2-second steps turns on the minimap object, calls Reiniciar on
 * minimapscript and turns on setores, taking about 0.6 seconds in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class etapasIniciar : MonoBehaviour
{
    public GameObject minimap;
    public GameObject setores;
    public uGUIMinimap minimapscript;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        StartCoroutine("tempoIniciar");
    }

    IEnumerator tempoIniciar() {
        yield return new WaitForSeconds(0.2f);
        minimap.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        // Reiniciar runs only after the minimap object has been active for 0.2 seconds.
        minimapscript.Reiniciar();
        yield return new WaitForSeconds(0.2f);
        setores.SetActive(true);
        Cursor.visible = false;
    }
}
