/*
 * Keeps game progress in PlayerPrefs: inventory counts and tool flags, each sector manager's death
 * count and situation, the skill values and the current mission. Start fills the key lists,
 * creates empty inventory and skills holders and calls Load. Load fills those holders, restores
 * the sector managers and, 0.1 seconds later, moves the player to defaultStartPosition. Save
 * writes inventory, sector managers, skills and mission back, and other code reads or changes
 * skill values through GetSkill and SetSkill, which map a skill key constant to a field of skills.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Invector.vCharacterController.vActions;

public class PersistenceManager : MonoBehaviour {
    
    private static PersistenceManager _instance;
    /// <summary>
    /// Lazy lookup: the first access, and any access after the cached object is destroyed, searches
    /// the scene; if there is no PersistenceManager, it returns null.
    /// </summary>
    public static PersistenceManager instance
    {
        get
        {
            if (!_instance)
            {
                // FindObjectOfType returns the first active instance it finds.
                _instance = FindObjectOfType<PersistenceManager>();
            }
            return _instance;
        }
    }
    //keys
    private static string START_POSITION_X_KEY = "Start.Position.X";
    private static string START_POSITION_Y_KEY = "Start.Position.Y";
    private static string START_POSITION_Z_KEY = "Start.Position.Z";


    /// <summary>
    /// Key names grouped by the PlayerPrefs type each is stored as, filled by InitKeys; tool flags
    /// go in the string list because they are stored as text.
    /// </summary>
    public string[] PlayerPrefsInt;
    public string[] PlayerPrefsString;
    public string[] PlayerPrefsFloat;

    public PersistenceInventory inventory;
    public PersistenceSkills skills;

    public int currentMission;

    public Transform defaultStartPosition;

    void Start () {
        
        InitKeys();

        // inventory and skills must exist before Load writes into them; they start at zero and
        // false and then take the saved values.
        inventory = new PersistenceInventory();
        skills = new PersistenceSkills();
        Load();
	}

    void InitKeys() {
        // These names must match the literal keys used in SaveInventory, LoadInventory,
        // SaveMission and LoadMission.
        PlayerPrefsInt = new string[]
        {
            "madeiras",
            "minerios",
            "moedas",
            "currentMission"
        };
        PlayerPrefsString = new string[]
        {
            "martelo",
            "lockPick",
            "lanterna",
            "machado",
            "picareta",
            "pa"
        };

        // The skill keys come from GerenciadorDeHabilidades constants, the same ones SaveSkills,
        // LoadSkills, GetSkill and SetSkill use.
        PlayerPrefsFloat = new string[]
        {
            GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY,
            GerenciadorDeHabilidades.SKILL_ESCALAR_KEY,
            GerenciadorDeHabilidades.SKILL_REPARAR_KEY,
            GerenciadorDeHabilidades.SKILL_BICICLETA_KEY,
            GerenciadorDeHabilidades.SKILL_PLANTAR_KEY,
            GerenciadorDeHabilidades.SKILL_BASQUETE_KEY,
            GerenciadorDeHabilidades.SKILL_PESCAR_KEY,
            GerenciadorDeHabilidades.SKILL_CAVALO_KEY,
            GerenciadorDeHabilidades.SKILL_ARCO_KEY,
            GerenciadorDeHabilidades.SKILL_CARRO_KEY,
            GerenciadorDeHabilidades.SKILL_PIANO_KEY,
            GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY
        };
    }

    public void Save() {

        // Each step writes its own keys, so their order does not change what is stored.
        SaveInventory();
        SaveSetoresManagers();        
        SaveSkills();        
        SaveMission();
    }

    public void Load() {
        LoadInventory();
        // LoadSetoresManager assigns Situacao on each manager, which flags that manager's sectors
        // so the loaded situation applies on the player's next entry.
        LoadSetoresManager();
        LoadSkills();  
        LoadPosition();   
        LoadMission();
    }

    void SavePosition(JohnGuardaRoupa johnGuardaRoupa) {
    }

    void LoadPosition() {

        // defaultStartPosition must be assigned; its position is copied component by component
        // into a new vector.
        Vector3 position = new Vector3(defaultStartPosition.position.x, defaultStartPosition.position.y, defaultStartPosition.position.z);
        StartCoroutine(SetPlayerPosition(position));
    }

    IEnumerator SetPlayerPosition(Vector3 position) {

        // The move happens 0.1 seconds after Load, so a position set by other code in that window
        // is overwritten.
        yield return new WaitForSeconds(0.1f);

        //teleporta o player
        Invector.vGameController.instance.currentPlayer.transform.position = position;

    }

    void SaveMission() {
        // Stored under the same literal key that LoadMission reads.
        PlayerPrefs.SetInt("currentMission", currentMission);
    }

    void LoadMission() {
        // Defaults to mission 1 when nothing has been saved.
        currentMission = PlayerPrefs.GetInt("currentMission", 1);
    }

    void SaveInventory() {

        // Counts are written as ints under the same keys that LoadInventory reads.
        PlayerPrefs.SetInt("madeiras", inventory.madeiras);
        PlayerPrefs.SetInt("minerios", inventory.minerios);
        PlayerPrefs.SetInt("moedas", inventory.moedas);

        // Bools are stored in lower case, so true becomes "true".
        PlayerPrefs.SetString("martelo", inventory.martelo.ToString().ToLower());
        PlayerPrefs.SetString("lockPick", inventory.lockPick.ToString().ToLower());
        PlayerPrefs.SetString("lanterna", inventory.lanterna.ToString().ToLower());
        PlayerPrefs.SetString("machado", inventory.machado.ToString().ToLower());
        PlayerPrefs.SetString("picareta", inventory.picareta.ToString().ToLower());
        PlayerPrefs.SetString("pa", inventory.pa.ToString().ToLower());
    }

    void LoadInventory() {
        // Missing keys load as 0, so a fresh game starts with nothing.
        inventory.madeiras = PlayerPrefs.GetInt("madeiras", 0);
        inventory.minerios = PlayerPrefs.GetInt("minerios", 0);
        inventory.moedas = PlayerPrefs.GetInt("moedas", 0);

        // bool.Parse ignores case, so the saved "true" or "false" and the "False" default all
        // parse; any other stored text makes it throw a FormatException.
        inventory.martelo = bool.Parse( PlayerPrefs.GetString("martelo", "False") );
        inventory.lockPick = bool.Parse(PlayerPrefs.GetString("lockPick", "False"));
        inventory.lanterna = bool.Parse(PlayerPrefs.GetString("lanterna", "False"));
        inventory.machado = bool.Parse(PlayerPrefs.GetString("machado", "False"));
        inventory.picareta = bool.Parse(PlayerPrefs.GetString("picareta", "False"));
        inventory.pa = bool.Parse(PlayerPrefs.GetString("pa", "False"));
    }

    void SaveSkills() {

        GameObject player = Invector.vGameController.instance.currentPlayer;
        GerenciadorDeHabilidades gerenciador = player.GetComponent<GerenciadorDeHabilidades>();

        // Values come from this.skills, so a change must reach it through SetSkill before Save to
        // be stored.
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY, this.skills.movimentacao);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_ESCALAR_KEY, this.skills.escalar);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_REPARAR_KEY, this.skills.reparar);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_BICICLETA_KEY, this.skills.bicicleta);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY, this.skills.plantar);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_BASQUETE_KEY, this.skills.basquete);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY, this.skills.pescar);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_CAVALO_KEY, this.skills.cavalo);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_ARCO_KEY, this.skills.arco);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_CARRO_KEY, this.skills.carro);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PIANO_KEY, this.skills.piano);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY, this.skills.caminhao);
    }

    public void LoadSkills() {
        // Each skill falls back to 0 when its key has never been saved.
        this.skills.movimentacao = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY, 0f);
        this.skills.escalar = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_ESCALAR_KEY, 0f);
        this.skills.reparar = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_REPARAR_KEY, 0f);
        this.skills.bicicleta = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BICICLETA_KEY, 0f);
        this.skills.plantar = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY, 0f);
        this.skills.basquete = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BASQUETE_KEY, 0f);
        this.skills.pescar = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY, 0f);
        this.skills.cavalo = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAVALO_KEY, 0f);
        this.skills.arco = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_ARCO_KEY, 0f);
        this.skills.carro = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CARRO_KEY, 0f);
        this.skills.piano = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PIANO_KEY, 0f);
        this.skills.caminhao = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY, 0f);

    }

    void SaveSetoresManagers() {

        // Managers come from the AttackManager on the game controller, so it must exist with a
        // filled setoresManagers array.
        SetoresManager[] setoresManagers = Invector.vGameController.instance.GetComponent<AttackManager>().setoresManagers;

        foreach (SetoresManager manager in setoresManagers) {
            string objName = manager.gameObject.name;
            int situacao = manager.Situacao;
            // Keys are built from the GameObject name, so a manager named Norte stores
            // SetoresManagers.Norte.Mortes and SetoresManagers.Norte.Situacao. Two managers with
            // the same name share and overwrite the same keys.
            string KEY = "SetoresManagers." + objName;
            string MORTES_KEY = KEY + ".Mortes";
            string SITUACAO_KEY = KEY + ".Situacao";

            PlayerPrefs.SetInt(MORTES_KEY, manager.numeroDeMortesAtual);
            PlayerPrefs.SetInt(SITUACAO_KEY, situacao);
        }
    }

    void LoadSetoresManager()
    {

        SetoresManager[] setoresManagers = Invector.vGameController.instance.GetComponent<AttackManager>().setoresManagers;

        // Runs from Start, so the game controller and its AttackManager must be set up by then.
        foreach (SetoresManager manager in setoresManagers) {
            string objName = manager.gameObject.name;            
            string KEY = "SetoresManagers." + objName;
            string MORTES_KEY = KEY + ".Mortes";
            string SITUACAO_KEY = KEY + ".Situacao";

            // The count is restored first so that RegistrarMorte continues from it. Situacao takes
            // the saved value, defaulting to 1, and is not derived again from the count.
            manager.numeroDeMortesAtual = PlayerPrefs.GetInt(MORTES_KEY, 0);
            manager.Situacao = PlayerPrefs.GetInt(SITUACAO_KEY, 1);
        }
    }

    /// <summary>
    /// Compares skill with each key constant in turn and returns the matching field; an unknown key
    /// returns 0, the same as a stored 0.
    /// </summary>
    public float GetSkill(string skill)
    {
        if (skill == GerenciadorDeHabilidades.SKILL_ARCO_KEY)
        {
            return skills.arco;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_BASQUETE_KEY)
        {
            return skills.basquete;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_BICICLETA_KEY)
        {
            return skills.bicicleta;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY)
        {
            return skills.caminhao;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CARRO_KEY)
        {
            return skills.carro;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CAVALO_KEY)
        {
            return skills.cavalo;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_ESCALAR_KEY)
        {
            return skills.escalar;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY)
        {
            return skills.movimentacao;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PESCAR_KEY)
        {
            return skills.pescar;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PLANTAR_KEY)
        {
            return skills.plantar;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_REPARAR_KEY)
        {
            return skills.reparar;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PIANO_KEY)
        {
            return skills.piano;
        }
        return 0;
    }

    /// <summary>
    /// Every condition is tested even after a match, and an unknown key changes nothing; values
    /// stay only in memory until Save writes them.
    /// </summary>
    public void SetSkill(string skill, float value)
    {
        if (skill == GerenciadorDeHabilidades.SKILL_ARCO_KEY)
        {
            skills.arco = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_BASQUETE_KEY)
        {
            skills.basquete = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_BICICLETA_KEY)
        {
            skills.bicicleta = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY)
        {
            skills.caminhao = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CARRO_KEY)
        {
            skills.carro = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_CAVALO_KEY)
        {
            skills.cavalo = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_ESCALAR_KEY)
        {
            skills.escalar = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY)
        {
            skills.movimentacao = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PESCAR_KEY)
        {
            skills.pescar = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PLANTAR_KEY)
        {
            skills.plantar = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_REPARAR_KEY)
        {
            skills.reparar = value;
        }
        if (skill == GerenciadorDeHabilidades.SKILL_PIANO_KEY)
        {
            skills.piano = value;
        }
    }
}
