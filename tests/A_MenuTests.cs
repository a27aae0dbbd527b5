/*
 * Checks the main menu's flow on a mounted menu: after the logos a key opens the save slots with
 * the camera blur, a new game wipes the coins and loads cenaIntro, and the campaign and simulator
 * buttons write the mode to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class A_MenuTests : TesteDeJogo
{
    /// <summary>
    /// The camera gets a disabled BlurOptimized so the test can see the menu turn it on; an empty
    /// objetosNovaUi gives the menu no extra UI objects.
    /// </summary>
    static menu MontarMenu() => Cena.Montar<menu>(m =>
    {
        m.cameraPrincipal.gameObject.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        m.objetosNovaUi = new GameObject[0];
    });

    [Fact]
    public void A1_logos_tecla_abre_slots_e_novo_jogo_apaga_o_save_e_carrega_cenaIntro()
    {
        // Coins start at 50 so that newGameConfirmar's reset to 0 shows both in PlayerPrefs and in
        // the profile text.
        PlayerPrefs.SetInt("moedas", 50);
        var m = MontarMenu();
        Engine.RunFor(20f);
        Assert.False(m.slots.activeSelf);
        Engine.RunFor(13f);
        Assert.True(m.UIInicial.activeSelf);

        Engine.Press(KeyCode.Space);
        Engine.RunFor(2.5f);
        Assert.True(m.slots.activeSelf);
        Assert.True(m.cameraPrincipal.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled);

        m.newGame();
        Assert.True(m.newGameDialogo.activeSelf);
        m.newGameConfirmar();
        Assert.Equal(0, PlayerPrefs.GetInt("moedas"));
        Assert.Equal("0", m.profile.moedas.text);
        Engine.RunFor(2.5f);
        Assert.True(m.loading.activeSelf);
        Assert.Equal("cenaIntro", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void A1_campanha_e_simulador_escrevem_o_modo()
    {
        var m = MontarMenu();
        m.campanha();
        Assert.Equal("story", PlayerPrefs.GetString("mode"));
        Assert.True(m.checkCampanha.activeSelf);
        m.simulador();
        Assert.Equal("simulation", PlayerPrefs.GetString("mode"));
        Assert.False(m.checkCampanha.activeSelf);
        m.selecionarModo();
        Engine.RunFor(2.1f);
        Assert.True(m.UImodoJogo.activeSelf);
        Assert.False(m.fadeOut3.activeSelf || m.slots.activeSelf);
    }
}
