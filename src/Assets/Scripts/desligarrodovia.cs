using UnityEngine;

public class desligarrodovia : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) //essa funcao eh usada para desativar alguns lugares não utilizados no mapa
    //porem essa funcao desativava certa área ate que o player voltasse do mesmo lado, fazendo todo o caminho. Porem o professor queria que ele passasse
    //todos os metros do percurso 1 vez apenas para habilitar algo, para isso eu coloquei como uma funcao ligado onde toda vez que ele passa, ele desativa e ativa 
    //o que estiver na rota.
    {
        // Each Player entry flips rodovia. Starting with ligado true, the first pass hides it and
        // the second shows it. Only one of the two ifs runs per entry because ligado is flipped
        // after both. The inspector value of ligado decides the first action.
        if (other.CompareTag("Player")) //se ele colidir "enxergar o player"
        {
            if (ligado == true)
            {
                rodovia.SetActive(false); //Começo ele desliga a lugar indesejado
            }

            if (ligado == false) //Quando ele vai pra outra área, ele liga novamente
            {
                rodovia.SetActive(true); //Liga novamente, para n ter butracao este if teria que estar mais acima, naoi entendi o pq, mas se o ativar
                //estiver abaixo, fica bugado, mantendo sempre todas ligado em vez de ter al
            }
            ligado = !ligado; //depois, a variavel liga vira falsa/troca para não repetir o ciclo de "botracao"
        }
    }
    public GameObject rodovia;
    public bool ligado= true;

}
