/*
 * Checks the game scripts' rules for the three buttons and for the per-frame turn, through the
 * same scene that Main uses. Each test gets a fresh instance whose constructor resets the scripts'
 * static values and builds a new scene. Find searches the newest objects first, so Label reads the
 * new scene's text. Parallel runs are off because these values and the stub's object list are
 * shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly GameObject game;

    public GameTests()
    {
        NewBehaviourScript.money = 10000000;
        NewBehaviourScript.turnnumber = 0;
        NewBehaviourScript.numberOfTreatmentCenters = 0;
        NewBehaviourScript.peopleInfected = 1;
        NewBehaviourScript.percentDoneWithCure = 0;
        NewBehaviourScript.percentDoneWithVaccine = 0;
        NewBehaviourScript.treatmentCenterCost = 10000;
        NewBehaviourScript.researchVaccineCost = 150000;
        NewBehaviourScript.researchCureCost = 250000;
        game = Program.BuildScene();
        game.SendMessage("Awake");
        game.SendMessage("Start");
    }

    void Frame()
    {
        game.SendMessage("Update");
    }

    static string Label(string name)
    {
        return GameObject.Find(name).GetComponentInChildren<Text>().text;
    }

    [Fact]
    public void CureResearchSpendsItsCostAndStopsAt100()
    {
        // Money of 200000 is below the cure cost of 250000, so the click spends nothing; at
        // 10000000 it spends exactly 250000 and advances the cure by 2 to 5 percent.
        NewBehaviourScript.money = 200000;
        game.SendMessage("cureResearch");
        Assert.Equal(200000f, NewBehaviourScript.money);
        NewBehaviourScript.money = 10000000;
        game.SendMessage("cureResearch");
        Assert.Equal(9750000f, NewBehaviourScript.money);
        Assert.InRange(NewBehaviourScript.percentDoneWithCure, 2f, 5f);
        game.SendMessage("cureResearch");
        Assert.Equal(9750000f, NewBehaviourScript.money);
        Frame();
        Assert.Equal(NewBehaviourScript.percentDoneWithCure.ToString(), Label("PercentOfCureDone"));

        // From 99 a click caps progress at 100, and once a frame has passed, further clicks cost
        // nothing.
        NewBehaviourScript.percentDoneWithCure = 99;
        game.SendMessage("cureResearch");
        Assert.Equal(100f, NewBehaviourScript.percentDoneWithCure);
        Frame();
        float money = NewBehaviourScript.money;
        game.SendMessage("cureResearch");
        Assert.Equal(money, NewBehaviourScript.money);
    }

    [Fact]
    public void VaccineResearchNeedsOnlyItsOwnCostAndStopsAt100()
    {
        NewBehaviourScript.money = 200000;
        // The centre cost is raised above the money to show that vaccine research compares money
        // against its own cost alone: 200000 - 150000 = 50000.
        NewBehaviourScript.treatmentCenterCost = 1000000;
        NewBehaviourScript.peopleInfected = 1000;
        game.SendMessage("vaccineResearch");
        Assert.Equal(50000f, NewBehaviourScript.money);
        Assert.InRange(NewBehaviourScript.percentDoneWithVaccine, 10f, 14f);
        Frame();
        Assert.Equal(NewBehaviourScript.percentDoneWithVaccine.ToString(), Label("PercentOfVaccineDone"));

        NewBehaviourScript.money = 10000000;
        // From 95 progress caps at 100, and the next frame is expected to take 1000 infected to
        // 2255.
        NewBehaviourScript.percentDoneWithVaccine = 95;
        game.SendMessage("vaccineResearch");
        Assert.Equal(100f, NewBehaviourScript.percentDoneWithVaccine);
        Frame();
        Assert.Equal(2255f, NewBehaviourScript.peopleInfected);
        float money = NewBehaviourScript.money;
        game.SendMessage("vaccineResearch");
        Assert.Equal(money, NewBehaviourScript.money);
    }

    [Fact]
    public void TreatmentCentreNeedsMoneyAboveItsCostAndStopsAtFive()
    {
        // Five centres is the limit. Money equal to the 10000 cost is not enough, while 10000000
        // buys one and leaves 9990000.
        NewBehaviourScript.numberOfTreatmentCenters = 5;
        game.SendMessage("createResearchCenter");
        Assert.Equal(5, NewBehaviourScript.numberOfTreatmentCenters);
        NewBehaviourScript.numberOfTreatmentCenters = 0;
        NewBehaviourScript.money = 10000;
        game.SendMessage("createResearchCenter");
        Assert.Equal(10000f, NewBehaviourScript.money);
        NewBehaviourScript.money = 10000000;
        game.SendMessage("createResearchCenter");
        Assert.Equal(9990000f, NewBehaviourScript.money);
        Frame();
        Assert.Equal("1", Label("NumberOfCentersLabel"));
        Assert.Equal(1.93f, NewBehaviourScript.peopleInfected);
    }

    [Fact]
    public void ClickRunsOneTurnOnTheNextFrame()
    {
        // A click lets the next frame run one turn: 4000 infected become 8200, and the centre cost
        // becomes 182000, which the next purchase then spends.
        NewBehaviourScript.peopleInfected = 4000;
        game.SendMessage("cureResearch");
        Frame();
        Assert.Equal(1f, NewBehaviourScript.turnnumber);
        Assert.Equal(8200f, NewBehaviourScript.peopleInfected);
        Assert.Equal("182000", Label("TreatmentCenterCost"));
        Assert.Equal(NewBehaviourScript.money.ToString(), Label("MoneyValue"));
        float money = NewBehaviourScript.money;
        game.SendMessage("createResearchCenter");
        Assert.Equal(money - 182000, NewBehaviourScript.money);
    }

    [Fact]
    public void TurnRunsUnclickedOnlyWhenMoneyIsBelowAllCostsAndNeverAtWholePopulation()
    {
        // 20000 still covers the 10000 centre cost, so no turn runs and the money label stays
        // unwritten.
        NewBehaviourScript.money = 20000;
        Frame();
        Assert.Null(Label("MoneyValue"));
        // Below every cost, a turn still waits while infected stand at 2000000000, and it runs
        // once that drops to 1.
        NewBehaviourScript.money = 5000;
        NewBehaviourScript.peopleInfected = 2000000000;
        Frame();
        Assert.Null(Label("MoneyValue"));
        NewBehaviourScript.peopleInfected = 1;
        Frame();
        Assert.NotNull(Label("MoneyValue"));
    }

    [Fact]
    public void PictureDoublesAtOneHundredMillionInfectedOneFrameLate()
    {
        NewBehaviourScript.peopleInfected = 100000000;
        Frame();
        // A z of 0 rather than the stub's default 1 shows the scripts have already set the scale;
        // the doubling appears only one frame after the threshold.
        Assert.Equal(new Vector3(1f, 1f, 0f), GameObject.Find("Canvas/Panel/Image").transform.localScale);
        Frame();
        Assert.Equal(new Vector3(2f, 2f, 0f), GameObject.Find("Canvas/Panel/Image").transform.localScale);
    }
}
