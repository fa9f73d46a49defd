using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The Sorat screen (scene 2) as the start builds it, for player 1001; with the server's usual draws it is started at once.</summary>
public abstract class SoratTest : GameTest
{
    protected wheelRotation wheel;

    protected SoratTest(int drawSeconds = 300) : base(drawSeconds)
    {
        LoggedIn();
        host.allVal.lastsorat = "998877665544";
        if (drawSeconds == 300) StartScreen();
    }

    protected void StartScreen()
    {
        Load(2);
        wheel = host.Script<wheelRotation>();
        Assert.True(host.RunUntil(() => wheel.currentdrawid.text != "" && wheel.mainMoneytext.text == "10000", 5));
    }

    protected void Bet(int number, string chip = null)
    {
        if (chip != null) host.Execute("click wheelRotation." + chip);
        host.Execute($"click wheelRotation.assignMoney wheelRotation.moneyclass[{number}]");
    }

    protected string SaveTicket()
    {
        host.Execute("key F6");
        Assert.True(host.RunUntil(() => wheel.saveButton.interactable && Pdfs("sorat").Length > 0, 5));
        return wheel.prevTransaction.text;
    }

    protected float[] Money => wheel.moneyclass.Select(m => m.money).ToArray();
}

public class SoratTests : SoratTest
{
    [Fact]
    public void StartShowsBalanceLastResultsNextDrawTheLastTicketAndTheTenChip()
    {
        Assert.True(host.RunUntil(() => wheel.Info.image[11].sprite?.name == "soratRef" + wheel.splitArray[11], 5));
        Assert.Equal("soratRef" + wheel.splitArray[0], wheel.Info.image[0].sprite.name);
        Assert.Matches(@"^\d{1,2}:\d\d$", wheel.currentdrawid.text);
        Assert.Equal("998877665544", wheel.prevTransaction.text);
        Assert.Equal(12, wheel.ticketNumLength);
        Assert.Equal(10, wheel.chipMoney);
        Assert.True(wheel.coinmHighlights[0].activeSelf);
    }

    [Fact]
    public void ChipsSetTheChipMoneyAndLightTheirHighlight()
    {
        foreach (var (chip, money, light) in new[] { ("fiveCoins", 5, 0), ("fifityCoins", 50, 1), ("hundredCoins", 100, 2), ("fiveHundredCoins", 500, 3),
            ("thousandCoins", 1000, 4), ("twoThousandCoins", 2000, 6), ("tenCoins", 10, 0), ("oneCoins", 1, 0) })
        {
            host.Execute("click wheelRotation." + chip);
            Assert.Equal(money, wheel.chipMoney);
            Assert.Equal(new[] { light }, Enumerable.Range(0, 12).Where(i => wheel.coinmHighlights[i].activeSelf));
        }
    }

    [Fact]
    public void ANumberTakesAtMost5000()
    {
        Bet(0, "twoThousandCoins");
        Bet(0);
        Bet(0);
        Assert.Equal(4000, wheel.moneyclass[0].money);
        Bet(0, "thousandCoins");
        Bet(0);
        Assert.Equal(5000, wheel.moneyclass[0].money);
        Assert.Equal("5000", wheel.moneyclass[0].moneyText.text);
        Assert.Equal("5000", wheel.mainMoneytext.text);
        Assert.Equal("5000", wheel.betText.text);
    }

    [Fact]
    public void RandomSelectTwoTimesClearAndCancelLocal()
    {
        host.Execute("click wheelRotation.randomSelect wheelRotation.numPos[3]");
        Assert.Equal(3, Money.Count(m => m == 10));
        Assert.Equal(9, Money.Count(m => m == 0));
        Assert.Equal("9970", wheel.mainMoneytext.text);
        host.Execute("click wheelRotation.twoTimes");
        Assert.Equal(3, Money.Count(m => m == 20));
        Assert.Equal("60", wheel.betText.text);
        Assert.Equal("9940", wheel.mainMoneytext.text);
        host.Execute("click wheelRotation.clearMoney");
        Assert.All(Money, m => Assert.Equal(0, m));
        Assert.Equal("10000", wheel.mainMoneytext.text);

        Bet(4);
        host.Execute("click wheelRotation.cancelLocal");
        Assert.All(Money, m => Assert.Equal(0, m));
        Assert.Equal("0", wheel.betText.text);
        Assert.Equal("9990", wheel.mainMoneytext.text);

        // Twelve at random: every number gets a chip.
        EventSystem.current.SetSelectedGameObject(new GameObject("12"));
        var select = new System.Threading.Thread(wheel.randomSelect) { IsBackground = true };
        select.Start();
        Assert.True(select.Join(5000));
        Assert.All(Money, m => Assert.Equal(10, m));
    }

    [Fact]
    public void F6SavesTheTicketAsPdfAndRepeatBetsItAgain()
    {
        Bet(2);
        Bet(9, "fifityCoins");
        string ticket = SaveTicket();
        Assert.Equal(ticket, host.allVal.lastsorat);
        Assert.True(wheel.deleteButton.interactable);
        Assert.Equal("9940", wheel.mainMoneytext.text);
        var pdf = Pdfs("sorat").Single();
        Assert.Equal(ticket + "(" + wheel.dateValue5.ToString("h_mm") + "(60(.pdf", pdf);
        var text = PdfText(Path.Combine(assets, "printHistory", "sorat", pdf));
        Assert.Contains("(Ticket Number  : " + ticket + ")", text);
        Assert.Contains("(Retailer ID  : 1001)", text);
        Assert.Contains("(    10)", text);
        Assert.Contains("(    50)", text);
        Assert.Contains("(Points  : 60)", text);

        host.Execute("click wheelRotation.prevMoney");
        Assert.Equal(10, wheel.moneyclass[2].money);
        Assert.Equal(50, wheel.moneyclass[9].money);
        Assert.False(wheel.repeat.interactable);
    }

    [Fact]
    public void CancelRefundsTheOpenTicketAndMarksItsPdfDeleted()
    {
        Bet(6);
        SaveTicket();
        Assert.Equal("9990", wheel.mainMoneytext.text);
        host.Execute("click wheelRotation.cancelBetfromServer");
        Assert.True(host.RunUntil(() => Pdfs("sorat").Single().EndsWith("  deleted.pdf"), 5));
        Assert.Equal("10000", wheel.mainMoneytext.text);
        Assert.False(wheel.deleteButton.interactable);
    }

    [Fact]
    public void TheServerRefusesATicketOverTheBalance()
    {
        LoggedIn("1002", 5000);
        StartScreenAgain();
        Bet(0, "twoThousandCoins");
        Bet(0);
        Bet(1);
        host.Execute("click wheelRotation.showList");
        Assert.True(host.RunUntil(() => wheel.prevTransaction.text == "Ticket Not Saved", 5));
        Assert.True(wheel.saveButton.interactable);
        Assert.Empty(Pdfs("sorat"));
    }

    [Fact]
    public void AServerErrorAtTheStartLoadsScene4()
    {
        FailingServer();
        var output = ConsoleOutput();
        Load(2);
        Assert.True(host.RunUntil(() => output.ToString().Contains("Scene 4 is not part of this project."), 5));
    }

    void StartScreenAgain()
    {
        Load(0);
        Load(2);
        wheel = host.Script<wheelRotation>();
        Assert.True(host.RunUntil(() => wheel.mainMoneytext.text == "5000", 5));
    }

    [Fact]
    public void ReprintListsTheNewestEightNewestFirstAndReprintsTheChosenSlot()
    {
        var folder = Path.Combine(assets, "printHistory", "sorat");
        foreach (int i in new[] { 5, 0, 9, 3, 7, 1, 8, 2, 6, 4 })
            File.WriteAllText(Path.Combine(folder, $"1000000000{i}(2_05(10(" + (i == 8 ? "  reprinted" : i == 6 ? "  deleted" : "") + ".pdf"), "");
        host.Execute("click wheelRotation.Reprint");
        Assert.True(wheel.reprintObj.activeSelf);
        Assert.Equal(8, Pdfs("sorat").Length);
        var print = host.Script<printSorat>();
        Assert.Equal(Enumerable.Range(2, 8).Reverse().Select(i => $"1000000000{i}").ToArray(), print.reprintObj.Take(8).Select(s => s.textName.text.Split(' ')[0]));
        Assert.Equal(new[] { true, false, true, false, true, true, true, true }, print.reprintObj.Take(8).Select(s => s.button.interactable));

        host.Execute("click printSorat.pathSelect printSorat.reprintObj[0]");
        Assert.Equal(Path.Combine(folder, "10000000009(2_05(10(.pdf"), print.CurrentDataPath);
        host.Execute("click printSorat.ReprintButton");
        // The print verb cannot start here, so the slot opens again for another try.
        Assert.True(print.reprintObj[0].button.interactable);
        host.Execute("click printSorat.ViewFile");
        host.Execute("click printSorat.closePrint");
        Assert.Null(print.CurrentDataPath);
        Assert.False(wheel.reprintObj.activeSelf);
    }
}

public class SoratScreenTests : SoratTest
{
    [Fact]
    public void SoundLanguageAndPanels()
    {
        host.Execute("click wheelRotation.soundChange");
        Assert.All(wheel.audioSources, a => Assert.Equal(0, a.volume));
        host.Execute("click wheelRotation.soundChange");
        Assert.All(wheel.audioSources, a => Assert.Equal(1, a.volume));

        host.Execute("type wheelRotation.dropLang 1");
        host.Execute("click wheelRotation.langChangeFunc");
        Assert.Equal("English3", wheel.moneyclass[3].buttonImage.sprite.name);
        host.Execute("type wheelRotation.dropLang 0");
        host.Execute("click wheelRotation.langChangeFunc");
        Assert.Equal("hindi3", wheel.moneyclass[3].buttonImage.sprite.name);

        host.Execute("click wheelRotation.settingPanelOpen");
        Assert.True(wheel.settingPanel.activeSelf);
        host.Execute("click wheelRotation.settingPanelclose");
        host.Execute("click wheelRotation.okButton");
        host.Execute("click wheelRotation.no");
        host.Execute("click wheelRotation.disableRepeat");
        Assert.False(wheel.settingPanel.activeSelf || wheel.gifScreen.activeSelf || wheel.exitPrompt.activeSelf || wheel.repeat.interactable);
    }

    [Fact]
    public void F7AndPauseClearTheBetsAndResumeFetchesAgain()
    {
        Bet(1);
        host.Execute("key F7");
        host.Step();
        Assert.Equal(0, wheel.moneyclass[1].money);
        Bet(1);
        host.Execute("pause");
        Assert.Equal(0, wheel.moneyclass[1].money);
        Assert.Equal("10000", wheel.mainMoneytext.text);
        Assert.True(wheel.disableAll.activeSelf);
        host.Execute("resume");
        Assert.True(host.RunUntil(() => !wheel.disableAll.activeSelf, 5));
    }

    [Fact]
    public void LeavingTheScreen()
    {
        Bet(1);
        host.Execute("click wheelRotation.reportTab");
        host.Step();
        Assert.Equal(2, host.scene);
        host.Execute("click wheelRotation.loadOtherGame mainLogicATwo2");
        host.Execute("click wheelRotation.loadOtherGame wheelRotation.numPos[7]");
        host.Step();
        Assert.Equal(7, host.scene);
        Load(2);
        wheel = host.Script<wheelRotation>();
        Assert.True(host.RunUntil(() => wheel.mainMoneytext.text == "10000", 5));
        Bet(1);
        host.Execute("click wheelRotation.LogOut");
        Assert.Equal(10000, buttonLogic.mainMoney);
        host.Step();
        Assert.Equal(1, host.scene);
    }

    [Fact]
    public void ButtonGlowAnimatorAndFrameRate()
    {
        host.Execute("click buttonSprite.OnPointerDown");
        Assert.True(host.Script<buttonSprite>().glow.activeSelf);
        host.Execute("click buttonSprite.OnPointerUp");
        Assert.False(host.Script<buttonSprite>().glow.activeSelf);
        host.Execute("click animDisable.disableAnimator");
        Assert.False(host.Script<animDisable>().anim.enabled);
        host.Execute("click frameRateOptiScript.frameRateOpti");
        Assert.Equal(50, Application.targetFrameRate);
        host.Execute("click frameRateOptiScript.frameRateOptitwo");
        Assert.Equal(24, Application.targetFrameRate);
    }
}

public class SoratDrawTests : SoratTest
{
    public SoratDrawTests() : base(20) { }

    [Fact]
    public void TheDrawGlowsClearsTheBetsSpinsAndStopsOnTheDrawnNumber()
    {
        WaitForDrawWithSecondsLeft(18);
        StartScreen();
        Bet(4);
        Assert.True(host.RunUntil(() => wheel.glow.bools.GetValueOrDefault("glowTrig"), 10));
        // At 10 seconds the glow goes off and touch is locked, both at once.
        Assert.True(host.RunUntil(() => !wheel.glow.bools["glowTrig"], 8));
        Assert.True(wheel.touchDisable.activeSelf);
        Assert.Equal(0, wheel.moneyclass[4].money);
        Assert.Equal("10000", wheel.mainMoneytext.text);

        Assert.True(host.RunUntil(() => wheel.rotate, 12));
        Assert.True(host.RunUntil(() => !wheel.resetOpti && !wheel.rotate && wheel.speed == 0 && !wheel.touchDisable.activeSelf, 25));
        int drawn = int.Parse(wheel.splitArray[0]);
        Assert.Equal(drawn, wheel.resultNum);
        Assert.True(wheel.glowImage[drawn].startBlink);
        Assert.Equal(1, wheel.glowImage.Count(g => g.startBlink));
        Assert.Equal(wheel.rotateHelp[drawn], wheel.marble.transform.rotation.eulerAngles.z);
        Assert.Equal("soratRef" + drawn, wheel.Info.image[0].sprite.name);
    }

    [Fact]
    public void ScanShowsTheStateAClosedDrawKeepsItsTicketAndAWinIsClaimedOnce()
    {
        WaitForDrawWithSecondsLeft(15);
        StartScreen();
        for (int i = 0; i < 12; i++) Bet(i);
        string ticket = SaveTicket();
        host.Execute("type info.scanNum " + ticket);
        host.Execute("click wheelRotation.scanAuto");
        Assert.True(host.RunUntil(() => wheel.Info.scanText.text == "RESULT NOT DECLARED", 5));

        Assert.True(host.RunUntil(() => wheel.rotate, 20));
        host.Execute("click wheelRotation.cancelBetfromServer");
        Assert.True(host.RunUntil(() => Pdfs("sorat").Single().EndsWith("deleted.pdf"), 5));
        Assert.Equal("9880", wheel.mainMoneytext.text);

        host.Execute("click wheelRotation.scanAuto");
        Assert.True(host.RunUntil(() => wheel.Info.scanText.text.StartsWith("YOU WIN"), 5));
        Assert.Equal("YOU WIN," + wheel.splitArray[0] + "\nWin Points : 100", wheel.Info.scanText.text);
        host.Execute("click wheelRotation.claimPointFunc");
        Assert.True(host.RunUntil(() => wheel.mainMoneytext.text == "9980", 5));
        Assert.Equal("", wheel.Info.scanNum.text);

        host.Execute("type info.scanNum " + ticket);
        host.Execute("click wheelRotation.claimPointFunc");
        host.Execute("type info.scanNum " + ticket);
        host.Execute("click wheelRotation.scanAuto");
        Assert.True(host.RunUntil(() => wheel.Info.scanText.text.StartsWith("ALREADY CLAIMED"), 5));
        Assert.Equal("9980", wheel.mainMoneytext.text);
    }
}
