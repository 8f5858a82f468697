/*
 * Starts the game and checks the built scene, the project config values, and the language saved
 * across a restart.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartBuildsTheSceneAndReadsTheProjectConfig()
    {
        Boot.Start();
        Assert.Empty(Player.Exceptions);
        Assert.NotNull(UILogic.m_pIns);
        IProjectConfigInfo config = Singleton<ProjectConfigInfoControl>.Instance;
        Assert.Equal("_1.4", config.CollectVersion);
        Assert.False(config.EnableSSL);
        Assert.True(config.IsAdChannel);
    }

    [Fact]
    public void LanguageIsSavedAndReadAtTheNextStart()
    {
        Boot.Start();
        // The language is Chinese at a first start, and the English set here must be read back
        // after the restart.
        Assert.Equal(LANGUAGE_TYPE.CHINESE, InitPanelLogic.m_pIns.Config.LanguageType);
        InitPanelLogic.m_pIns.Config.SetLanguageType(LANGUAGE_TYPE.ENGLISH);
        Boot.Restart();
        Assert.Equal(LANGUAGE_TYPE.ENGLISH, InitPanelLogic.m_pIns.Config.LanguageType);
    }
}
