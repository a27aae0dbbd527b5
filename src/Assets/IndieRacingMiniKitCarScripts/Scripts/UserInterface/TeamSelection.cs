/*
 * Turns this object into a clickable menu item whose escudo value decides what a click does: 20 to
 * 23 play a menu transition animation, while 0 to 13 destroy the menu, its content and the main
 * camera, pass escudoUnico to the HUD and spawn the player. Hovering tints it green with a sound,
 * and exiting sets it gray for 0 to 13 and white otherwise. Start caches the sound manager and HUD
 * script these handlers use.
 */
using UnityEngine;

public class TeamSelection : MonoBehaviour
{
    public int escudo;
    private int i;
    public Texture2D escudoUnico;
    public GameObject hud;
    public HUD hudScript;
    public GameObject player;
    public Transform startPosition;
    public Material material;
    public GameObject menuEntero;
    public SoundManager soundScript;
    public GameObject contentMenu;

    private void Start()
    {
        soundScript = Camera.main.GetComponent<SoundManager>();
        Cursor.visible = true;
        hudScript = hud.GetComponent<HUD>();
    }

    private void Update()
    {

    }

    private void OnMouseOver()
    {
        // i stays at 1 while the cursor remains over the object, so the tint and sound run once
        // per hover; OnMouseExit resets it to 0.
        if(i < 1)
        {
            GetComponent<Renderer>().material.color = Color.green;
            soundScript.PlaySound(0, 0.5f);
            i++;
        }
        
    }

    private void OnMouseExit()
    {
        if (escudo >= 0 && escudo <= 13)
        {
            GetComponent<Renderer>().material.color = Color.gray;
        }
        else
        {
            GetComponent<Renderer>().material.color = Color.white;           
        }
        i = 0;
    }

    private void OnMouseDown()
    {
        soundScript.PlaySound(1, 0.5f);
        if (escudo == 20)
        {
            menuEntero.GetComponent<Animation>().Play("AnimacionAEscudos");
            
            }
        if (escudo == 21)
        {
            menuEntero.GetComponent<Animation>().Play("MenuAIns");

        }
        if (escudo == 22)
        {
            menuEntero.GetComponent<Animation>().Play("DeEscudoAMenu");
        }
        if (escudo == 23)
        {
            menuEntero.GetComponent<Animation>().Play("DeInsAMenu");
        }
        if (escudo>=0 && escudo<=13)
        {
            Destroy(menuEntero.gameObject);
            Destroy(contentMenu.gameObject);
            Destroy(Camera.main.gameObject);
            
            hudScript.GameStarted = true;
            hudScript.escudo = escudoUnico;
            
            // The player appears at startPosition but takes this menu item's rotation, not the
            // start point's.
            Instantiate(player, startPosition.position, transform.rotation);
            player = GameObject.FindWithTag("Player");
        }

    }

}
