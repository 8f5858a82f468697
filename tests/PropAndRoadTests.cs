/*
 * Exercises prop counts, PK road setup and the box-fever begin item by calling the logic objects
 * directly after a start, with no clicks.
 */
using System;
using System.Linq;
using GameLogicNew.ItemLogic;
using Xunit;

public class PropAndRoadTests
{
    [Fact]
    public void PropsAreGainedAndUsedWithTheirCountSaved()
    {
        Boot.Start();
        var prop = new PropDoubleCoin();
        int reported = -1;
        prop.OnPropNumChange = n => reported = n;
        // With zero held, use fails; after gaining 2 and using 1, the count, the callback and the
        // saved DOUBLE_COIN value all read 1.
        Assert.False(prop.UseProp());
        Assert.True(prop.GetProp(2));
        Assert.True(prop.UseProp());
        Assert.Equal(1, prop.m_PropNum);
        Assert.Equal(1, reported);
        Assert.Equal(1, LocalInfoLogic.m_pIns.GetInt("DOUBLE_COIN", 0));
    }

    [Fact]
    public void PKRunSetsItsDistanceAndRoadCountAndRestoresTheCount()
    {
        Boot.Start();
        int before = SceneBuilder.RoadNumberToChange;
        PKRunningLogic.m_pIns.Init(new PKProgressInfo { CurModelID = 1, CurThemeID = 2, CurTurnID = 1 });
        // Model 1, theme 2 and turn 1 put the end point at 2750.
        Assert.Equal(2750f, PKRunningLogic.m_pIns.EndPointDis);
        PKRunningLogic.m_pIns.SetRoadNum2Change();
        PKRunningLogic.m_pIns.SetRoadNum2Change();
        // After two calls the count is 8, and a single restore returns the value from before both
        // calls.
        Assert.Equal(8, SceneBuilder.RoadNumberToChange);
        PKRunningLogic.m_pIns.RestoreRoadNum2Change();
        Assert.Equal(before, SceneBuilder.RoadNumberToChange);
        // The same arguments give the same road id, so the pick is repeatable.
        Assert.Equal(PKRunningLogic.m_pIns.RndRoadID(5, RoadShapeType.TURN).ToString(), PKRunningLogic.m_pIns.RndRoadID(5, RoadShapeType.TURN).ToString());
    }

    [Fact]
    public void BoxFeverGrantsOneOrTwoOfABeginItemChosenAtRandom()
    {
        Boot.Start();
        int[] types = { ItemType.IBDash, ItemType.IBMoreHP, ItemType.IBPlane };
        Func<int> total = () => types.Sum(ItemClassManager.m_pIns.GetItemSurplusNumber);
        // Opens up to 60 fever boxes, stopping once all three begin items are held; each box must
        // add 1 or 2 items in total.
        for (int i = 0; i < 60 && types.Any(t => ItemClassManager.m_pIns.GetItemSurplusNumber(t) == 0); i++)
        {
            int before = total();
            new ICPBoxFever(1f).BeginItem();
            Assert.InRange(total() - before, 1, 2);
        }
        Assert.All(types, t => Assert.NotEqual(0, ItemClassManager.m_pIns.GetItemSurplusNumber(t)));
    }
}
