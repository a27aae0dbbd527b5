// Stand-in for uGUI Minimap (Asset Store), with the game's own additions Reiniciar, ReiniciarComTempo and ReiniciarPlayer:
// the minimap follows an object; Reiniciar finds the player again (vGameController's current player), ReiniciarComTempo after a delay.
using UnityEngine;

public class uGUIMinimap : MonoBehaviour
{
    public float delayReiniciar = 1f;
    public GameObject target;
    public void ReiniciarPlayer(GameObject player) { target = player; }
    public void Reiniciar() { var c = Invector.vGameController.instance; target = c ? c.currentPlayer : GameObject.FindWithTag("Player"); }
    public void ReiniciarComTempo() => Invoke("Reiniciar", delayReiniciar);
}
