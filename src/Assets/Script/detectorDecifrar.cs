using UnityEngine;
using UnityEngine.UI;

using OdinSerializer;

public class detectorDecifrar : MonoBehaviour
{
    public GameObject codigo;
    public GameObject mapaBranco;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("e"))
        {
            Cursor.visible = true;

            codigo.SetActive(true);

            // The white map is hidden only when the "traduzir" pref reads exactly "true".
            if (PlayerPrefs.GetString("traduzir") == "true")
            {
                mapaBranco.SetActive(false);

            }
        }
    }
}
