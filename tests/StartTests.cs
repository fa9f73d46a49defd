using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void ReadmeExampleLogsInIsSentBackByTheStatusCheckThenSavesASoratTicketAsPdf()
    {
        host.Execute("type loginID.logId 1001");
        host.Execute("type loginID.passwordId 1234");
        host.Execute("click loginID.EnterFunc");
        Assert.True(host.RunUntil(() => host.scene == 1, 5));
        Assert.True(host.RunUntil(() => host.scene == 0, 5));
        host.Execute("wait 3");

        Load(2);
        var wheel = host.Script<wheelRotation>();
        Assert.True(host.RunUntil(() => wheel.mainMoneytext.text == "10000", 5));
        host.Execute("click wheelRotation.assignMoney wheelRotation.moneyclass[5]");
        host.Execute("click wheelRotation.fifityCoins");
        host.Execute("click wheelRotation.assignMoney wheelRotation.moneyclass[7]");
        Assert.Equal("60", wheel.betText.text);
        host.Execute("click wheelRotation.showList");

        Assert.True(host.RunUntil(() => Pdfs("sorat").Length == 1, 5));
        Assert.StartsWith(wheel.prevTransaction.text + "(", Pdfs("sorat")[0]);
        Assert.EndsWith("(60(.pdf", Pdfs("sorat")[0]);
        Assert.Equal(wheel.prevTransaction.text, host.allVal.lastsorat);
        Assert.Equal("9940", wheel.mainMoneytext.text);
    }
}
