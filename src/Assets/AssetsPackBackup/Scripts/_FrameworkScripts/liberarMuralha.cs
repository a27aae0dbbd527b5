/*
 * On Start, stores "true" under the PlayerPrefs key "muralhas", so the flag is set as soon as this
 * object becomes active.
 */
using UnityEngine;


namespace CompleteProject
{
    public class liberarMuralha : MonoBehaviour
    {
		
		void Start () 
		{
			PlayerPrefs.SetString("muralhas", "true");
		}

	}
}
