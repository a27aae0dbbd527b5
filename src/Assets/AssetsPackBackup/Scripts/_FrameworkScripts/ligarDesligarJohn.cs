/*
 * Switches the scene between on-foot, driving, basketball and challenge states by toggling groups
 * of objects. ligarJohn activates the player, the three setoresNPCcorrida objects, the minimap,
 * HUD and vehicles, then re-registers the player with the minimap and re-runs controller setup
 * after delays. entrarCarro disables horses and trigger hits for physics queries. saircarro places
 * the player at an exit point, destroys a spawned driver clone, resets PlayerPrefs flags and
 * restores horses after one second.
 */
using UnityEngine;
using System.Collections;
using Invector;
using UnityEngine.SceneManagement;
using Invector.CharacterController;
using UnityEngine.UI;

namespace CompleteProject
{
    public class ligarDesligarJohn : MonoBehaviour
    {

        public GameObject john;
        public GameObject johnPlayer;
        public GameObject som;
        public GameObject setoresNPCcorrida01;
        public GameObject setoresNPCcorrida02;
        public GameObject setoresNPCcorrida03;
        public GameObject minimap;
        public atualizarUIhud hud;
        public GameObject johnCamera;
        public GameObject motorista;
        public GameObject somGeral;
        public GameObject somCarro;
        public GameObject interacaoDirigir;
        public GameObject carros;
        public GameObject bicicletas;
        public GameObject cavalos;
        public uGUIMinimap scriptminimap;
        public Rider3rdPerson scriptRider;

        /// <summary>
        /// habilitarMontaria disables and restarts all six controllers, so each field must be
        /// assigned.
        /// </summary>
        public HorseController cavalo1;
        public HorseController cavalo2;
        public HorseController cavalo3;
        public HorseController cavalo4;
        public HorseController cavalo5;
        public HorseController cavalo6;

        public GameObject[] partesJohn;
        public GameObject[] cages;

        public gerenciadorMapaMenu pauseMenu;

        public void ligarJohn()
        {
            Cursor.visible = false;
            john.SetActive(true);
            som.SetActive(true);
            setoresNPCcorrida01.SetActive(true);
            setoresNPCcorrida02.SetActive(true);
            setoresNPCcorrida03.SetActive(true);
            minimap.SetActive(true);
            hud.atualizarTudo();
            carros.SetActive(true);
            bicicletas.SetActive(true);
            cavalos.SetActive(true);
            johnPlayer.SetActive(true);
            // johnPlayer is activated here and again in the coroutine 2 seconds later.
            StartCoroutine(tempoLigarJohn());

        }

        IEnumerator tempoLigarJohn()
        {

            yield return new WaitForSeconds(2f);
            johnPlayer.SetActive(true);
            // Runs after the player is active, so the minimap is handed the live object.
            scriptminimap.ReiniciarPlayer(johnPlayer);

            yield return new WaitForSeconds(0.3f);
            // Calling Start and Init directly 0.3 seconds later re-runs the Invector controller
            // and melee setup on the reactivated player.
            johnPlayer.GetComponent<vThirdPersonController>().Start();
            johnPlayer.GetComponent<vMeleeManager>().Init();
        }

        public void desligarJohn()
        {
            Cursor.visible = false;
            john.SetActive(false);
        }


        public void liberarCorrer()
        {
            StartCoroutine("esperarTempoCorrer");
        }

        IEnumerator esperarTempoCorrer()
        {
            yield return new WaitForSeconds(1f);
            // Resets "iniciou_corrida" to "false" one second after liberarCorrer is called.
            PlayerPrefs.SetString("iniciou_corrida", "false");
        }

        #region carroCalvo

        public void entrarCarro()
        {
            cavalos.SetActive(false);
            Cursor.visible = false;
            // With queriesHitTriggers false, raycasts and other physics queries ignore trigger
            // colliders while driving; saircarro turns it back on.
            Physics.queriesHitTriggers = false;
            somGeral.SetActive(false);
            somCarro.SetActive(true);
            interacaoDirigir.SetActive(false);
            // Horses are deactivated immediately above and reactivated one second later by
            // ligarCavalos.
            StartCoroutine(ligarCavalos());
        }

        public void saircarro(GameObject posSair)
        {
            cavalos.SetActive(false);
            Cursor.visible = false;
            Physics.queriesHitTriggers = true;
            john.SetActive(true);
            // The player is moved to posSair before being reactivated, so it appears at the exit
            // point.
            johnPlayer.transform.position = posSair.transform.position;
            johnPlayer.SetActive(true);
            johnCamera.SetActive(true);
            motorista.SetActive(false);
            somGeral.SetActive(true);
            somCarro.SetActive(false);
            interacaoDirigir.SetActive(false);
            StartCoroutine("liberarEntrarcarro");

            scriptminimap.ReiniciarPlayer(johnPlayer);

            // "cavaloPause" is set back to "false" on every car exit.
            PlayerPrefs.SetString("cavaloPause", "false");
            StartCoroutine(ligarCavalos());
        }

        /// <summary>
        /// After 0.4 seconds, destroys the first active object named "JohnDriver(Clone)", if one
        /// exists. After 1.6 more seconds, it sets "entrouCarro" to "false" and hands the player to
        /// the minimap again.
        /// </summary>
        IEnumerator liberarEntrarcarro()
        {
            yield return new WaitForSeconds(0.4f);

            if (GameObject.Find("JohnDriver(Clone)"))
            {
                GameObject JohnfalsoDriver = GameObject.Find("JohnDriver(Clone)");
                Destroy(JohnfalsoDriver);
            }

            yield return new WaitForSeconds(1.6f);
            PlayerPrefs.SetString("entrouCarro", "false");
            scriptminimap.ReiniciarPlayer(johnPlayer);
        }

        /// <summary>
        /// Restarts the minimap 3 seconds and again 8 seconds after starting.
        /// </summary>
        IEnumerator procurarPlayerdenovo()
        {
            yield return new WaitForSeconds(3f);
            minimap.GetComponent<uGUIMinimap>().Reiniciar();
            yield return new WaitForSeconds(5f);
            minimap.GetComponent<uGUIMinimap>().Reiniciar();

        }

        #endregion

        IEnumerator ligarCavalos()
        {
            yield return new WaitForSeconds(1f);
            cavalos.SetActive(true);
            Cursor.visible = false;
        }


        #region cavalo

        public void desabilitarMontaria()
        {
            StartCoroutine(habilitarMontaria());
        }

        /// <summary>
        /// Disables all six HorseController components, waits 3 seconds, re-enables them and calls
        /// Start on each to reinitialize.
        /// </summary>
        IEnumerator habilitarMontaria()
        {
            cavalo1.enabled = false;
            cavalo2.enabled = false;
            cavalo3.enabled = false;
            cavalo4.enabled = false;
            cavalo5.enabled = false;
            cavalo6.enabled = false;

            yield return new WaitForSeconds(3f);
            cavalo1.enabled = true;
            cavalo2.enabled = true;
            cavalo3.enabled = true;
            cavalo4.enabled = true;
            cavalo5.enabled = true;
            cavalo6.enabled = true;

            cavalo1.Start();
            cavalo2.Start();
            cavalo3.Start();
            cavalo4.Start();
            cavalo5.Start();
            cavalo6.Start();
        }

        #endregion


        #region Basket

        /// <summary>
        /// Hides horses, cars and bicycles together; sairBasket re-enables the same three groups.
        /// </summary>
        public void entrarBasket()
        {
            cavalos.SetActive(false);
            carros.SetActive(false);
            bicicletas.SetActive(false);
        }

        public void sairBasket()
        {
            cavalos.SetActive(true);
            carros.SetActive(true);
            bicicletas.SetActive(true);
        }

        #endregion



        #region DESAFIOS ON / OFF

        public void entrarDesafios()
        {
        }

        /// <summary>
        /// Re-enables the pause menu component; entrarDesafios changes nothing.
        /// </summary>
        public void sairDesafios()
        {
            pauseMenu.enabled = true;
        }

        #endregion
    }
}
