using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu as the start builds it. Its status check (the maker's licence switch) always refuses, so the
/// start goes back to scene 0 as soon as the answer comes; the menu's jobs then run on the menu that the start built.
/// </summary>
public abstract class MenuTest : GameTest
{
    protected menuCombine menu;

    protected MenuTest(int drawSeconds = 300) : base(drawSeconds) { }

    protected void StartMenu()
    {
        LoggedIn();
        Load(1);
        menu = host.Script<menuCombine>();
        Assert.True(host.RunUntil(() => host.scene == 0, 5));
        Assert.True(host.RunUntil(() => !menu.apiTouchDisable.activeSelf, 5));
    }

    protected string LpPrint(int qty)
    {
        menu.lpToggle();
        Assert.True(host.RunUntil(() => menu.lpPlaybutton.interactable, 5));
        menu.qty.text = qty.ToString();
        menu.ticketLocalButton();
        Assert.True(host.RunUntil(() => !menu.touchDisable.activeSelf, 10));
        return PlayerPrefs.GetString("lastTic");
    }

    protected void Scan(string localTicket)
    {
        menu.scanNum.text = localTicket;
        menu.localScanButton();
        host.RunUntil(() => menu.scanNum.text == "", 10);
    }
}

public class MenuTests : MenuTest
{
    public MenuTests() => StartMenu();

    [Fact]
    public void StartShowsThePlayerTheSixLastResultsAndTheNextDrawAndTheStatusCheckSendsBackToLogin()
    {
        Assert.Equal("1001", menu.id.text);
        Assert.Equal("10000", menu.balance.text);
        foreach (var (picture, pictures) in new[] { (menu.sor, "soratRef"), (menu.hor, "horseRef"), (menu.atw, "ATwoRef"), (menu.whee, "WheelRef"), (menu.twel, "TwelveRef"), (menu.die, "diceRef") })
            Assert.Matches("^" + pictures + @"\d+$", picture.sprite.name);
        Assert.Matches(@"^\d{1,2}:\d\d$", menu.nextDrawTime.text);
        Assert.InRange(menu.timer, 0, 300);
        Assert.Equal(0, host.scene);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsLocksLpUnder20AndFetchesAgainAtZero()
    {
        menu.timer = 605.5;
        CallPrivate(menu, "Update");
        Assert.Equal("10:05", menu.timetext.text);
        menu.timer = 25.5;
        menu.qty.text = "3";
        CallPrivate(menu, "Update");
        Assert.Equal("00:25", menu.timetext.text);
        Assert.Equal("3", menu.qty.text);
        menu.lpTouchDisable.SetActive(false);
        menu.timer = 15;
        CallPrivate(menu, "Update");
        Assert.Equal("", menu.qty.text);
        Assert.True(menu.lpTouchDisable.activeSelf);
        menu.timer = -0.1;
        menu.nextDrawTime.text = "";
        CallPrivate(menu, "Update");
        Assert.Equal(300, menu.timer);
        Assert.True(host.RunUntil(() => menu.nextDrawTime.text != "" && menu.timer < 300, 5));
    }

    [Fact]
    public void GameChoiceSetsThePreviewAndTheSceneThatPlayLoads()
    {
        var sceneLoad = typeof(menuCombine).GetField("sceneLoad", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        foreach (var (choice, scene) in new[] { ("diceScene", 3), ("abScene", 4), ("wheelScene", 5), ("tweleveScene", 6), ("HorseScene", 7), ("soratScene", 2) })
        {
            CallPrivate(menu, choice);
            Assert.Equal(scene, sceneLoad.GetValue(menu));
            Assert.Same(menu.previews[scene - 2], menu.prevIm.sprite);
        }
        menu.wheelScene();
        menu.playButton();
        host.Step();
        Assert.Equal(5, host.scene);
        menu.reportButton();
        host.Step();
        Assert.Equal(5, host.scene);

        host.allVal.lastsorat = host.allVal.lastwheel = "123";
        menu.exitFunc();
        host.Step();
        Assert.Equal(0, host.scene);
        Assert.Equal("", host.allVal.lastsorat + host.allVal.lastwheel);
    }

    [Fact]
    public void LpOnTakesSixTicketNumbersUnderANewLocalTicketAndLpOffGivesBackThePictures()
    {
        PlayerPrefs.SetString("lastTic", "41");
        menu.lpToggle();
        Assert.False(menu.playBut.interactable);
        Assert.Same(menu.highlightIm[0], menu.imageRef[0].sprite);
        Assert.True(host.RunUntil(() => menu.lpPlaybutton.interactable && menu.scanButton.interactable, 5));
        Assert.Equal("42", PlayerPrefs.GetString("lastTic"));
        var numbers = menu.ticketNumbers.Take(6).ToArray();
        Assert.Equal(6, numbers.Distinct().Count(n => n.Length > 4));
        Assert.Equal(string.Join(",", numbers) + ",", PlayerPrefs.GetString("42"));

        menu.lpToggle();
        Assert.True(menu.playBut.interactable);
        Assert.Same(menu.normalIm[0], menu.imageRef[0].sprite);

        // On again: the new local ticket keeps only its own six numbers.
        menu.lpToggle();
        Assert.True(host.RunUntil(() => menu.lpPlaybutton.interactable, 5));
        Assert.Equal(string.Join(",", menu.ticketNumbers.Take(6)) + ",", PlayerPrefs.GetString("43"));
    }

    [Fact]
    public void AnLpTicketThatTheServerRefusesIsNotPrintedAndTheMenuStartsAgain()
    {
        // 1002 has 5000 points on the server: the sixth game's 900 are refused.
        loginID.logedId = "1002";
        menu.lpToggle();
        Assert.True(host.RunUntil(() => menu.lpPlaybutton.interactable, 5));
        menu.qty.text = "90";
        menu.ticketLocalButton();
        Assert.True(host.RunUntil(() => host.scene == 1, 10));
        Assert.Equal("500", menu.balance.text);
    }

    [Fact]
    public void AServerErrorEndsTheScanAndTheClaim()
    {
        FailingServer();
        PlayerPrefs.SetString("900", "1,2,3,4,5,6,");
        Scan("900");
        Assert.Equal("", menu.scanNum.text);

        menu.winScans[0] = "179700000001";
        menu.anim.SetActive(true);
        menu.clam();
        Assert.True(host.RunUntil(() => !menu.anim.activeSelf, 5));
        Assert.Equal(" ", menu.winScans[0]);
        Assert.Equal("10000", menu.balance.text);
    }

    [Fact]
    public void LpPrintSavesSixTicketsWithinTheBalanceIntoOnePdf()
    {
        menu.qty.text = "2";
        menu.textValChange();
        Assert.Equal("120", menu.totalmult.text);
        string local = LpPrint(2);
        Assert.Equal("9880", menu.balance.text);
        var text = PdfText(Path.Combine(assets, "printlp.pdf"));
        foreach (var line in new[] { "(ID : 1001)", "(Ticket Number  : " + local + ")", "(Game  :      Sorat)", "(Game  :      Horse Game)", "( Game  :       A2B2)",
            "(Game  :      Wheel Game)", "(Game  :      Twelve Numbers)", "(Game  :     Dice)", "(Points  : 120)" })
            Assert.Contains(line, text);

        foreach (var qty in new[] { "0", "20000" })
        {
            menu.qty.text = qty;
            menu.ticketLocalButton();
            Assert.False(menu.touchDisable.activeSelf);
        }
        host.RunUntil(() => false, 0.5);
        Assert.Equal("9880", menu.balance.text);
    }

    [Fact]
    public void ScanShowsNotDeclaredInvalidAndDeletedTicketsAndIgnoresUnknownNumbers()
    {
        string local = LpPrint(1);
        Scan(local);
        Assert.All(Enumerable.Range(0, 6), i => Assert.Same(menu.notDeclared, menu.scanEmote[i].sprite));
        Assert.All(Enumerable.Range(0, 6), i => Assert.Same(menu.notDecText, menu.scanTextIm[i].sprite));

        PlayerPrefs.SetString("900", "1,2,3,4,5,6,");
        Scan("900");
        Assert.All(Enumerable.Range(0, 6), i => Assert.Same(menu.invalid, menu.scanEmote[i].sprite));

        menu.scanNum.text = "901";
        menu.localScanButton();
        Assert.Same(menu.invalid, menu.scanEmote[0].sprite);
        Assert.Equal("901", menu.scanNum.text);

        Load(2);
        var wheel = host.Script<wheelRotation>();
        Assert.True(host.RunUntil(() => wheel.mainMoneytext.text == "9940", 5));
        host.Execute("click wheelRotation.assignMoney wheelRotation.moneyclass[1]");
        host.Execute("click wheelRotation.showList");
        Assert.True(host.RunUntil(() => Pdfs("sorat").Length == 1, 5));
        host.Execute("click wheelRotation.cancelBetfromServer");
        Assert.True(host.RunUntil(() => !wheel.deleteButton.interactable, 5));
        PlayerPrefs.SetString("902", wheel.prevTransaction.text + ",2,3,4,5,6,");
        StartMenu();
        Scan("902");
        Assert.Same(menu.deleted, menu.scanEmote[0].sprite);
        Assert.Same(menu.deleteText, menu.scanTextIm[0].sprite);
    }
}

public class MenuDrawTests : MenuTest
{
    public MenuDrawTests() : base(15) { }

    [Fact]
    public void AfterTheDrawScanShowsWinsAndLossesAndClaimPaysEachWinOnce()
    {
        WaitForDrawWithSecondsLeft(12);
        StartMenu();
        string local = LpPrint(1);
        Assert.Equal("9940", menu.balance.text);
        WaitForDrawWithSecondsLeft(15);
        Scan(local);
        var wins = Enumerable.Range(0, 6).Where(i => menu.scanTextIm[i].sprite == menu.winImtext).ToArray();
        float total = 100 * wins.Length;
        for (int i = 0; i < 6; i++)
        {
            if (wins.Contains(i))
            {
                Assert.Equal("Win Points : 100", menu.scanTextAc[i].text);
                Assert.Equal(menu.ticketNumbers[i], menu.winScans[i]);
            }
            else
            {
                Assert.Same(menu.lostText, menu.scanTextIm[i].sprite);
                Assert.Same(menu.lost, menu.scanEmote[i].sprite);
            }
        }
        Assert.Equal(total.ToString(), menu.totalWIntxt.text);

        menu.clam();
        Assert.True(host.RunUntil(() => menu.winScans.Take(6).All(w => w == " "), 5));
        Assert.Equal((9940 + total).ToString(), menu.balance.text);
        Scan(local);
        Assert.All(Enumerable.Range(0, 6), i => Assert.Same(wins.Contains(i) ? menu.alreadyText : menu.lostText, menu.scanTextIm[i].sprite));
        menu.clam();
        host.RunUntil(() => false, 1);
        Assert.Equal((9940 + total).ToString(), menu.balance.text);
    }
}
