/*
 * Checks the hero side of the game after a fresh start. It covers the handover from the menu scene
 * to the game scene, switching and caching hero models with their suit textures, and animation
 * states with their sound and end callback. It also covers camera modes, skill rows, the heal
 * skill and UI effects that advance over frames.
 */
using System.Linq;
using GameLogicNew;
using UnityEngine;
using Xunit;

public class HeroTests
{
    [Fact]
    public void MainMenuLoadsTheGameScene()
    {
        Boot.Start();
        // Boot runs two frames after loading the menu; by then the menu object is gone and the
        // game's config is loaded.
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.NotNull(InitPanelLogic.m_pIns.Config);
    }

    [Fact]
    public void SwitchingHeroesCachesAndReusesModelsWithTheirSuitTexture()
    {
        Boot.Start();
        ModelLogic model = RoleRunLogic.m_pIns.ModelLogicObj;
        GameObject son = model.CurrentModel;
        // Hero 5 is built as 5(Clone) in its first suit, and the running son is hidden rather than
        // destroyed.
        Boot.Click("Hero", "InitRoleModel", "5");
        GameObject iron = model.CurrentModel;
        Assert.Equal("5(Clone)", iron.name);
        Assert.Equal("IronFaceMan_Suit1", iron.GetComponent<Renderer>().material.mainTexture.name);
        Assert.False(son.activeSelf);
        Boot.Click("Hero", "InitRoleModel", "1");
        // Going back to hero 1 reuses the cached son object, and the animation and speed renderers
        // follow it.
        Assert.Same(son, model.CurrentModel);
        Assert.True(son.activeSelf && !iron.activeSelf);
        Assert.Same(son.GetComponent<RoleAnimEvent>().CurAnimDynamic, RoleControl.m_pIns.m_animation);
        Assert.Same(son.GetComponent<Renderer>(), SpeedManager.m_pIns.HeroRenderers.Single());
        Boot.Click("1(Clone)", "ChangeSuit", "THIRD");
        Boot.Click("Hero", "SetHeroRender");
        Assert.Equal("BHSon_Suit3", son.GetComponent<Renderer>().material.mainTexture.name);
        // Each model registered once, under its first texture, and not again when reused (the son
        // twice: running, and on the character panel in the suit the start dressed).
        OptimizeMeshRenderManager meshes = Singleton<OptimizeMeshRenderManager>.Instance;
        Assert.Equal(2, meshes.GetComponents("1(Clone)").Count(c => c is DynamicSkinnedMeshRender));
        Assert.IsType<DynamicMeshRender>(meshes.GetComponents("5(Clone)").Single());
        Assert.Empty(Player.Exceptions);
    }

    [Fact]
    public void AnimationStatePlaysItsSoundOnceAndRunsItsEndCallback()
    {
        Boot.Start();
        AnimaController anima = RoleRunLogic.m_pIns.GetComponent<AnimaController>();
        AudioSource sound = SoundController.m_pIns.SoundSource;
        Boot.Click("Hero", "ChangeState", "AnimaStateJump");
        Assert.Equal("AnimaStateJump", sound.clip.name);
        int ended = 0;
        anima.CurAnimaState.SetEndCallback(() => ended++);
        // The clip is cleared so the check after the second jump shows that jump did not play the
        // sound again.
        sound.clip = null;
        Boot.Click("Hero", "ChangeState", "AnimaStateJump");
        // Over 1.1 seconds of frames the jump ends: the state falls back to Move and the callback
        // runs once.
        Player.Run(1.1f);
        Assert.Null(sound.clip);
        Assert.Equal(AnimaStateType.AnimaStateMove, anima.CurAnimaState.AnimaStateType);
        Assert.Equal(1, ended);
        Boot.Click("Hero", "ChangeState", "AnimaStateDie");
        Assert.False(anima.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void CameraModesSetDepthViewAndPosition()
    {
        Boot.Start();
        Camera main = CameraController.m_pIns.MainCamera;
        Boot.Click("CameraController", "MainPanelRoleSetCamera");
        Assert.Equal((0f, 1f, 0.3f, 60f), (main.depth, CameraController.m_pIns.UICamera.depth, main.nearClipPlane, main.farClipPlane));
        Boot.Click("CameraController", "CharacterPanelRoleSetCamera");
        // The character-panel camera is orthographic at x -44.7; the reset brings x back to 0 and
        // keeps y and z.
        Assert.Equal((true, -3f, 10f), (main.orthographic, main.nearClipPlane, main.farClipPlane));
        Assert.Equal(new Vector3(-44.7f, 0.072f, -2f), main.transform.localPosition);
        Boot.Click("CameraController", "CharacterPanelRoleResetCamera");
        Assert.Equal(new Vector3(0f, 0.072f, -2f), main.transform.localPosition);
    }

    [Fact]
    public void SkillRowsShowDescriptionAndLockAndHideAnEmptyRow()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        var screen = Player.Render();
        Assert.Contains("UI Root/CHARACTER_PANEL/SkillItem0/skillDesc: 每跑1米恢复1点生命", screen);
        Assert.Contains("UI Root/CHARACTER_PANEL/SkillItem0/lockDesc: [ffffff]已 解 锁[-]", screen);
        Assert.Contains("UI Root/CHARACTER_PANEL/SkillItem1/lockDesc: [ffff00]Lv5解锁[-]", screen);
        // The third skill row has nothing to show, and Find no longer reaches it.
        Assert.Null(GameObject.Find("SkillItem2"));
    }

    [Fact]
    public void HealSkillHealsOncePerNewLengthStep()
    {
        Boot.Start();
        // The repeated length 3 must not heal a second time; the final HP of 2 fixes how many of
        // the four steps healed.
        foreach (int length in new[] { 3, 3, 2, 4 })
            Boot.Click("Hero", "UseSuitHealHPSkill", length);
        Assert.Equal(2, RoleRunLogic.m_pIns.CurHP);
    }

    [Fact]
    public void SweepLightGearsAndFireworksAnimateOverFrames()
    {
        Boot.Start();
        Boot.Click("UI Root", "BringIn", "CHARACTER_PANEL");
        // After 1.15 seconds the first light shows its first frame; 0.1 seconds later the second
        // light shows the next frame.
        Player.Run(1.15f);
        Assert.Contains("UI Root/CHARACTER_PANEL/CharPanelSweepLight/Light0 [SweepLight_1]", Player.Render());
        Player.Run(0.1f);
        Assert.Contains("UI Root/CHARACTER_PANEL/CharPanelSweepLight/Light1 [SweepLight_2]", Player.Render());
        Boot.Click("UI_RotateGear", "StartRotate");
        // Just after starting, the small gear is partway through a turn, between 1 and 119
        // degrees.
        Assert.InRange(UI_RotateGear.m_pIns.m_GearSmall.transform.localRotation.angle, 1f, 119f);
        Player.Run(0.5f);
        Boot.Click("UI_RotateGear", "StartRotate");
        Player.Run(0.5f);
        // Two starts, each run for half a second, leave the large gear at -240 degrees, 120 per
        // start.
        Assert.Equal(-240f, UI_RotateGear.m_pIns.m_GearLarge.transform.localRotation.angle);
        Boot.Click("FireworkEffect4PK", "ShowEffect", false);
        Boot.Click("FireworkEffect4QZ", "ShowEffect", false);
        Player.Run(0.1f);
        // Both effects start, yet after 0.1 seconds only QinZi's down effect is drawn, on frame 2;
        // half a second later neither is drawn.
        Assert.Equal(new[] { "UI Root/FireworkEffect4QZ/DownEffect [firework_2]" }, Player.Render().Where(l => l.Contains("firework")));
        Player.Run(0.5f);
        Assert.DoesNotContain(Player.Render(), l => l.Contains("firework"));
    }
}
