using UnityEngine;

public class desligarCavalo : MonoBehaviour
{
    public GameObject cavalo;
    public bool montado;
    /// <summary>
    /// While montado is true, the proximity triggers leave cavalo untouched. mudarestadoMontado is
    /// the setter used from outside.
    /// </summary>
    private void OnTriggerEnter(Collider other) //Usado em um cenario para ativar o cavalo indivudual no cenario
    {
        if (other.CompareTag("Player") && !montado) //omente se montado for false, ou seja, se ele nao começou em cima do cavalo, eh q ve EXTERNAMENTE quais estao ligados
        {
            cavalo.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") && !montado) //para ativar NO ESTADO DE PROXIMIDADE, logo montado fica falso
        {
            cavalo.SetActive(false);
        }
    }
    public void mudarestadoMontado(bool estado) //funcao para ativar a possibilidade de estaar "montado" pelo asset
    {
        montado = estado;
    }
}
