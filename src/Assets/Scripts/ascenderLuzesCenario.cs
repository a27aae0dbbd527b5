/*
 * Every 10 s, starting 10 s after Start, reads the "noite" PlayerPrefs string. It turns all lamps
 * on when the value becomes "noite" and off when it changes to anything else.
 */
using UnityEngine;

public class ascenderLuzesCenario : MonoBehaviour
{
    /// <summary>
    /// ascendeu and apagou are kept opposite, so each switch happens once per change, not on every
    /// poll. They start as day, so a first check that finds day changes nothing and the lamps keep
    /// their scene state.
    /// </summary>
    bool ascendeu;
    public GameObject [] lampadas;
    bool apagou = true;

    void Start()
    {
        //saber se é noite
        InvokeRepeating("verificarNoite", 10, 10);
    }

    void verificarNoite()
    {
        if (PlayerPrefs.GetString("noite") == "noite" && ascendeu == false)
        {
            ascendeu = true;
            apagou = false;
            ligarLampadas();

        }
        if (PlayerPrefs.GetString("noite") != "noite" && apagou == false)
        {
            apagou = true;
            ascendeu = false;
            desligarLampadas();

        }
    }


    void ligarLampadas()
    {
        for (int a = 0; a < lampadas.Length; a++)
        {
            lampadas[a].SetActive(true);
        }

    }
    void desligarLampadas()
    {
        for(int a = 0; a < lampadas.Length; a++)
        {
            lampadas[a].SetActive(false);

        }
    }
}
