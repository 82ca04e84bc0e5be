/*
 * Drives the example's scene through Program.Handle lines and checks either the printed snapshot
 * or the objects directly. The constructor clears Host, zeroes the static counters on item_store
 * and Tool_select and rebuilds the scene, so every test starts from the same state. Parallel runs
 * are turned off because that state is static and shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's own scene through its event lines.</summary>
public class ScriptTests {

    public ScriptTests() {
        Host.Clear();
        // These statics outlive Host.Clear, so one test's crafting would otherwise carry into the
        // next.
        item_store.tool02 = item_store.tool03 = item_store.tool04 = item_store.tool05 = item_store.tool06 = item_store.tool07 = 0;
        Tool_select.numTool = 0;
        Program.Build();
    }

    /// <summary>
    /// Returns only the last line's snapshot.
    /// </summary>
    static string Play(params string[] lines) {
        string shown = null;
        foreach (string line in lines) shown = Program.Handle(line);
        return shown;
    }

    [Fact]
    public void ArrowFacesItsVelocityAndOnlyANonPlayerHitTurnsItIntoAnEffect() {
        // The push gives velocity (0, -10, 10), which is the force times 0.02 on a mass of 1. A
        // frame later the arrow faces along it, with forward y at -0.707 and z at 0.707. The hit
        // on Player then leaves no effect.
        Play("push arrow 0 -500 500", "wait 0.02", "arrow OnCollisionEnter Player");
        Vector3 forward = GameObject.Find("arrow").transform.forward;
        Assert.Equal(-0.707, forward.y, 3);
        Assert.Equal(0.707, forward.z, 3);
        Assert.Null(GameObject.FindGameObjectWithTag("effect"));
        // A ground hit removes the arrow and shows the effect where the arrow stood, at (0, 1, 5).
        Assert.Contains("arrow gone effect (0.00, 1.00, 5.00)", Play("arrow OnCollisionEnter ground"));
        Assert.Equal(1, GameObject.FindGameObjectWithTag("effect").transform.forward.x, 3);
    }

    [Fact]
    public void EffectRemovesItselfTwoSecondsAfterItsStart() {
        // 1.98 s is 99 frames, one short of 2 s; 0.04 s more adds two frames, so the check falls
        // on both sides of the mark.
        Play("arrow OnCollisionEnter ground", "wait 1.98");
        Assert.NotNull(GameObject.FindGameObjectWithTag("effect"));
        Play("wait 0.04");
        Assert.Null(GameObject.FindGameObjectWithTag("effect"));
    }

    [Fact]
    public void DayGoesThroughDuskNightAndDawnBackToDay() {
        // The clock after each wait reads 1, 210, 225, 240, 250, 450 and 465 s.
        Assert.Matches("light 1.00 sky RGBA.0.992, 0.914, 0.816, 1.000.* dial -20.0", Play("wait 1"));
        Assert.Contains("light 0.80", Play("wait 209"));
        Assert.Contains("light 0.50", Play("wait 15"));
        Assert.Contains("light 0.20 sky RGBA(0.196, 0.118, 0.078, 1.000) fog RGBA(0.137, 0.137, 0.039, 1.000) ambient RGBA(0.200, 0.200, 0.200, 1.000) audio off", Play("wait 15"));
        Assert.Contains("light 0.00 sky RGBA(0.000, 0.000, 0.000, 1.000) fog RGBA(0.000, 0.000, 0.000, 1.000) ambient RGBA(0.000, 0.000, 0.000, 1.000) audio on", Play("wait 10"));
        Assert.Contains("light 0.50", Play("wait 200"));
        Assert.Contains("light 1.00", Play("wait 15"));
    }

    [Fact]
    public void EnemyFallsAtDaybreakOnDemandAndDayPlusOneTimesTheFirstNight() {
        // 400 up and 3000 out, only a ray cast straight down meets the ground within 500.
        GameObject.Find("Player").transform.position = new Vector3(3000, 400, 0);
        Play("wait 1");
        GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
        Assert.InRange(enemy.transform.position.x, 2701, 3299);
        Assert.Equal(250, enemy.transform.position.y);
        Assert.Equal(-1, enemy.transform.forward.y, 3);
        Assert.Equal(-10, enemy.GetComponent<Rigidbody>().velocity.y, 3);
        Assert.Equal(1, enemy.GetComponent<ETFXProjectileScript>().impactNormal.y);
        Assert.Contains("enemies 2", Play("world creMon", "wait 1"));
        // The three waits bring the clock to 300 s.
        Assert.Matches("day 7 light 0.00 .* enemies 10 ", Play("wait 298"));
    }

    [Fact]
    public void ToolIsCraftedThenEquippedAndFireToggles() {
        // From 120 wood, crafting tool 2 costs 50 and leaves 70, and it turns the second craft
        // image off; the tool is equipped only on the next press.
        Assert.Matches("wood 70 .* wsf \"wood:50\" tool 0 fire off craft 1011111", Play("prefs wood 120", "wait 0.02", "UI btnTool02", "wait 0.02"));
        Assert.Contains("tool 1", Play("UI btnTool02"));
        Assert.Null(GameObject.Find("tool01"));
        Assert.NotNull(GameObject.Find("tool02"));
        Assert.Contains("wsf \"use\" tool 0", Play("UI btnTool01"));
        Assert.Null(GameObject.Find("tool02"));
        Assert.Contains("fire on", Play("UI btnTool08"));
        Assert.Contains("fire off", Play("UI btnTool08"));
    }

    [Fact]
    public void CraftNeedsEveryCostAndAnUnownedToolIsNotEquipped() {
        // With no stone, the 100 wood and 50 stone that tool 3 needs can't be met: nothing is
        // spent, the second press equips nothing, and tool stays 0.
        Play("prefs wood 100", "prefs stone 0", "wait 0.02");
        Assert.Contains("wood 100 stone 0 food 0 wsf \"wood:100 stone:50\" tool 0 fire off craft 1111111", Play("UI btnTool03", "UI btnTool03", "wait 0.02"));
    }

    [Fact]
    public void CountersLoadFromPrefsAndFollowChanges() {
        Assert.Contains("wood 7 stone 3 food 0", Play("prefs wood 7", "prefs stone 3", "wait 0.02"));
        item_store.food = 4;
        Assert.Contains("wood 7 stone 3 food 4", Play("wait 0.02"));
    }

    [Fact]
    public void TouchingTheCampfireShowsTheEatButtonAndLeavingHidesIt() {
        Assert.Contains("btnEat on", Play("wait 0.02", "Player OnCollisionEnter camfire"));
        Assert.Contains("btnEat off", Play("Player OnTriggerExit camfire"));
        Assert.Contains("btnEat on", Play("Player OnTriggerStay camfire"));
    }

    [Fact]
    public void OnlyWaterRaisesWaterAndItStopsAt150() {
        Assert.Contains("water 0", Play("wait 0.02", "Player OnTriggerStay camfire"));
        // Two hundred water contacts in all leave the value at 150, not above.
        for (int step = 0; step < 199; step++) Play("Player OnTriggerStay water");
        Assert.Contains("water 150", Play("Player OnTriggerStay water"));
    }

    [Fact]
    public void RateOpensTheStorePageOfThePlatform() {
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        // The stub's OpenURL prints the address, so console output is captured to read the four
        // URLs in the order of the presses.
        Console.SetOut(output);
        Play("platform Android", "UI btnRate", "platform IPhonePlayer", "UI btnRate", "platform OSXWebPlayer", "UI btnRate", "platform LinuxPlayer", "UI btnRate");
        Console.SetOut(stdout);
        string[] urls = output.ToString().Split(Environment.NewLine);
        Assert.EndsWith("id=com.example.survivaldesert", urls[0]);
        Assert.Contains("viewSoftware?id=APP_STORE_ID", urls[1]);
        // OSXWebPlayer opens the same page as IPhonePlayer.
        Assert.Equal(urls[1], urls[2]);
        Assert.EndsWith("id=com.example.coinholiday", urls[3]);
    }
}
