/*
 * On start, hides every marker in marcadores and then shows marcador, so marcador ends visible
 * even if it is also in the array.
 */
using UnityEngine;

//script que controla a ui do mapa

public class ascenderMarcadorUIMapaMissao : MonoBehaviour {
    public GameObject marcador;
    public GameObject [] marcadores;

    void Start () {
        apagarTodosMarcadores();
        marcador.SetActive(true);
    }


    void apagarTodosMarcadores()
    {
        for (int a = 0; a < marcadores.Length; a++)
        {
            marcadores[a].gameObject.SetActive(false);
        }
    }

}
