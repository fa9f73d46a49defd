using System.Diagnostics;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
    loginID Login => host.Script<loginID>();

    void LogIn(string id, string password)
    {
        host.Execute("type loginID.logId " + id);
        host.Execute("type loginID.passwordId " + password);
        host.Execute("click loginID.EnterFunc");
    }

    [Fact]
    public void StartFillsTheLastPlayerShowsTheNetworkErrorAndQuitsASecondCopy()
    {
        PlayerPrefs.SetString("playerName", "1002");
        loginID.networkError = "No network";
        Application.isQuitting = false;
        Load(0);
        host.Step();
        Assert.Equal("1002", Login.logId.text);
        Assert.Equal("No network", Login.networkErrortext.text);
        Assert.True(menuPanel.authenticate);
        Assert.Equal(Process.GetProcesses().Count(p => p.ProcessName == Application.productName) > 1, Application.isQuitting);
    }

    [Fact]
    public void RightPasswordSetsTheBalanceRemembersThePlayerAndOpensTheMenuAfterASecond()
    {
        LogIn("1002", "5678");
        Assert.True(host.RunUntil(() => PlayerPrefs.GetString("playerName") == "1002", 5));
        Assert.Equal(5000, buttonLogic.mainMoney);
        Assert.Equal(0, host.scene);
        Assert.True(host.RunUntil(() => host.scene == 1, 3));
    }

    [Fact]
    public void ANewPlayerDeletesTheTicketPdfsAndTheSamePlayerKeepsThem()
    {
        var ticket = Path.Combine(assets, "printHistory", "sorat", "1(2_05(10(.pdf");
        File.WriteAllText(ticket, "");
        PlayerPrefs.SetString("playerName", "1001");
        LogIn("1001", "1234");
        Assert.True(host.RunUntil(() => host.scene == 1, 5));
        Assert.True(File.Exists(ticket));

        Load(0);
        LogIn("1002", "5678");
        Assert.True(host.RunUntil(() => host.scene == 1, 5));
        Assert.False(File.Exists(ticket));
    }

    [Fact]
    public void WrongPasswordShowsExclamAndEmptyFieldsSendNothing()
    {
        Assert.False(Login.exclam.activeSelf);
        LogIn("1001", "wrong");
        Assert.True(host.RunUntil(() => Login.exclam.activeSelf, 5));
        host.RunUntil(() => false, 1.5);
        Assert.Equal(0, host.scene);

        Login.exclam.SetActive(true);
        LogIn("1001", "");
        Assert.False(Login.exclam.activeSelf);
        Assert.False(host.RunUntil(() => Login.exclam.activeSelf || host.scene != 0, 1.5));
    }

    [Fact]
    public void ThePasswordTravelsInThePostedFormNotInTheAddress()
    {
        var sent = FailingServer();
        LogIn("1001", "1234");
        Assert.True(host.RunUntil(() => sent.Count > 0, 5));
        Assert.Equal("/Home/LoginClient/", sent[0].address);
        Assert.Contains("password=1234", sent[0].body);
    }

    [Fact]
    public void ReportExitAndNumberKeyboard()
    {
        host.Execute("click loginID.report");
        host.Step();
        Assert.Equal(0, host.scene);
        host.Execute("click loginID.numKeyboard");
        Assert.Equal(TouchScreenKeyboardType.NumberPad, Login.logId.keyboardType);
        Application.isQuitting = false;
        host.Execute("click loginID.exitFunc");
        Assert.True(Application.isQuitting);
    }
}

public class PasswordTests : GameTest
{
    readonly passwordChange Panel;

    // The status check sends the menu back to scene 0 at once, so its jobs run on the panel that the start built.
    void Change(string old, string fresh, string confirm)
    {
        Panel.oldPassword.text = old;
        Panel.newPassword.text = fresh;
        Panel.confirmPassword.text = confirm;
        Panel.updatePassword();
    }

    public PasswordTests()
    {
        LoggedIn("1002", 5000);
        Load(1);
        Panel = host.Script<passwordChange>();
    }

    [Fact]
    public void RightOldPasswordUpdatesItAndTheNewOneLogsIn()
    {
        Change("5678", "9999", "9999");
        Assert.True(host.RunUntil(() => Panel.passResult.text == "Password Updated", 5));
        Assert.True(Panel.passwordChanged.activeSelf);

        Load(0);
        host.Execute("type loginID.logId 1002");
        host.Execute("type loginID.passwordId 9999");
        host.Execute("click loginID.EnterFunc");
        Assert.True(host.RunUntil(() => host.scene == 1, 5));
    }

    [Fact]
    public void MismatchSendsNothingAndAWrongOldPasswordIsInvalid()
    {
        Change("5678", "9999", "9998");
        Assert.Equal("New Passwords do not match", Panel.passResult.text);

        Change("0000", "9999", "9999");
        Assert.True(host.RunUntil(() => Panel.passResult.text == "Invalid Password", 5));
        Assert.False(Panel.passwordChanged.activeSelf);

        Panel.resetPassword();
        Assert.All(new[] { Panel.oldPassword, Panel.newPassword, Panel.confirmPassword }, field => Assert.Equal(" ", field.text));
    }

    [Fact]
    public void ThePasswordsTravelInThePostedFormAndAServerErrorIsShown()
    {
        var sent = FailingServer();
        Change("5678", "9999", "9999");
        Assert.True(host.RunUntil(() => Panel.passResult.text == "HTTP/1.1 500 Internal Server Error", 5));
        Assert.False(Panel.passwordChanged.activeSelf);
        var request = sent.Single(r => r.address.Contains("Fun_Change_Password"));
        Assert.DoesNotContain("password", request.address);
        Assert.Contains("oldpassword=5678&newpassword=9999", request.body);
    }
}
