using UnityEngine;

public class eatbrains : MonoBehaviour
{
    public GameObject john;

    // Start is called before the first frame update
    void Start()
    {
        // Prefers the ZombiePlayer nested under zumbinovo, else any object with that name. If
        // neither exists, john stays null and input is ignored.
        if (GameObject.Find("zumbinovo/ZombiePlayer")) { john = GameObject.Find("zumbinovo/ZombiePlayer"); }
        else { john = GameObject.Find("ZombiePlayer"); }

      
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame E is held, so HandleAttack repeats.
        if (Input.GetKey("e"))
        {
            if (john != null)
            {
                john.GetComponent<ZombieAttackHelper>().HandleAttack();
            }
        }
    }
}
