/// <summary>
/// In-memory skill values, one float per skill key, loaded and saved by PersistenceManager and
/// defaulting to 0.
/// </summary>
public class PersistenceSkills
{
    public float movimentacao;
    public float escalar;
    public float reparar;
    public float bicicleta;
    public float plantar;
    public float basquete;
    public float pescar;
    public float cavalo;
    public float arco;
    public float carro;
    public float piano;
    public float caminhao;
}
