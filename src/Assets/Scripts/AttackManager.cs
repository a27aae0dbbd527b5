using UnityEngine;

/// <summary>
/// Cenas de morte dos NPCs mordidos pelo zumbi, e os gerenciadores dos setores da cidade (salvos pelo PersistenceManager).
/// </summary>
public class AttackManager : MonoBehaviour {

    public SetoresManager[] setoresManagers;

    // Coloca a cena de morte onde o alvo está, virada como ele, e o alvo morre.
    public void StartAttack(GameObject scene, GameObject target)
    {
        Instantiate(scene, target.transform.position, target.transform.rotation);

        if (target.GetComponent<NPCBehaviour>())
        {
            target.GetComponent<NPCBehaviour>().Die();
        }
        else if (target.GetComponent<NPCBehaviourCoringa>())
        {
            target.GetComponent<NPCBehaviourCoringa>().Die();
        }
        // Sai da cena já, para que outra mordida no mesmo quadro não o encontre de novo.
        target.SetActive(false);
        Destroy(target);
    }
}
