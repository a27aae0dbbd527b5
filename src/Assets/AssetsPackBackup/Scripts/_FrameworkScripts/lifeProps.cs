/*
 * Gives a prop hit points. tirarEnergia subtracts damage, flashes the mesh white for 0.05 seconds,
 * and marks the prop destroyable once energia is zero or below. Callers poll verificar, or call
 * verificarDestruido, which also spawns the destruido prefab at the prop's position and rotation
 * while it is destroyable.
 */
using UnityEngine;
using System.Collections;
using Invector;
using UnityEngine.SceneManagement;
using Invector.CharacterController;
using UnityEngine.UI;
using Invector.CameraController;

namespace CompleteProject
{
    public class lifeProps : MonoBehaviour
    {
        public int energia;

        bool podedestruir = false;

        public GameObject destruido;

        MeshRenderer skinned;

        private Texture texturaNormal;
        private Color corOriginal;

        void Start()
        {
            skinned = GetComponent<MeshRenderer>();

            // The texture and colour are cached here so each flash can restore them. Accessing
            // material gives this renderer its own material instance, so the flash affects only
            // this prop.
            texturaNormal = skinned.material.mainTexture;
            corOriginal = skinned.material.color;
        }

        public void tirarEnergia(int dano)
        {
            // Damage is not clamped: with energia 10 and dano 15, the result is -5 and the prop is
            // marked destroyable. The flag is never reset to false.
            energia = energia - dano;

            StartCoroutine(efeitoDano());

            if (energia <= 0)
            {
                podedestruir = true;
            }
        }

        public bool verificar()
        {
            return podedestruir;
        }

        /// <summary>
        /// Instantiates destruido on every call while podedestruir is true, so repeated calls spawn
        /// repeated copies. Removing the prop itself is left to the caller.
        /// </summary>
        public bool verificarDestruido()
        {
            if (podedestruir == true)
            {
                Instantiate(destruido, this.gameObject.transform.position, this.gameObject.transform.rotation);
            }

            return podedestruir;
        }

        /// <summary>
        /// Overlapping hits each run their own coroutine; because each restores the cached values,
        /// the prop ends with its original look.
        /// </summary>
        IEnumerator efeitoDano()
        {
            skinned.material.mainTexture = null;
            skinned.material.color = Color.white;

            yield return new WaitForSeconds(0.05f);

            skinned.material.mainTexture = texturaNormal;
            skinned.material.color = corOriginal;
        }
    }
}
