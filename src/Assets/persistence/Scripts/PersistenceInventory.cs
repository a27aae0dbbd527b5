/// <summary>
/// Plain data filled by PersistenceManager. The counts are stored as PlayerPrefs ints and the tools
/// as the strings "true" or "false".
/// </summary>
public class PersistenceInventory
{
    public int madeiras;
    public int minerios;
    public int moedas;
    public bool martelo;
    public bool lockPick;
    public bool lanterna;
    public bool machado;
    public bool picareta;
    public bool pa;
}
