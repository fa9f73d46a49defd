using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HorseTests : GameTest
{
    readonly raceMain race;

    public HorseTests()
    {
        LoggedIn();
        Load(7);
        race = host.Script<raceMain>();
    }

    [Fact]
    public void OneSecondAfterEnableTheHorsesRunAndAreOrderedFarthestFirst()
    {
        host.Step();
        Assert.False(race.horsespeed[0].startRace);
        Assert.False(race.OpenDoors.activeSelf);
        Assert.Equal(10, race.horsespeed.Length);
        Assert.True(host.RunUntil(() => race.horsespeed.All(h => h.startRace), 2));
        Assert.All(race.horsespeed, h => Assert.InRange(h.speed, 4.5f, 5.2f));
        Assert.True(race.OpenDoors.activeSelf);
        Assert.False(race.closedDoors.activeSelf);
        Assert.True(race.one.startRace);
        host.RunUntil(() => false, 0.5);
        var distances = race.horsespeed.Select(h => h.transform.position.sqrMagnitude).ToArray();
        Assert.True(distances[^1] > 0);
        Assert.Equal(distances.OrderByDescending(d => d), distances);
    }

    [Fact]
    public void CFlipsTheDroneCameraUntilTheRaceEndsAndTheResultShowsItsPicture()
    {
        host.Execute("key C");
        host.Step();
        Assert.True(race.cineCamera.activeSelf);
        Assert.False(race.cam.enabled);
        Assert.Equal("droneview", race.camShake.playing);
        host.Execute("key C");
        host.Step();
        Assert.False(race.cineCamera.activeSelf);
        Assert.True(race.cam.enabled);

        race.endRace = true;
        host.Execute("key C");
        host.Step();
        Assert.False(race.cineCamera.activeSelf);
        race.cineCamera.SetActive(true);
        race.cam.enabled = false;
        host.Execute("click raceMain.endRaceFunc");
        Assert.False(race.cineCamera.activeSelf);
        Assert.True(race.cam.enabled);

        host.Execute("type mainLogicATwo2.resultNum 4");
        host.Execute("click raceMain.imageResult");
        Assert.True(race.finalObj.activeSelf);
        Assert.Same(race.ims[4], race.finalImage.sprite);
    }

    [Fact]
    public void HorseTicketPdfAndReprint()
    {
        foreach (var line in new[] { "ticketNumprint 179700000001", "dateValue5 2026-12-14 10:05", "betMoneyTarget 30", "nextDrawText 10:05", "all[2].Money 10", "all[5].Money 20" })
            host.Execute("type mainLogicATwo2." + line);
        host.Execute("click print2.GenerateFile");
        Assert.Equal("179700000001(10_05(30(.pdf", Pdfs("horse").Single());
        var text = PdfText(Path.Combine(assets, "printHistory", "horse", Pdfs("horse").Single()));
        foreach (var expected in new[] { "(Draw Time :10:05", "(Ticket Number  : 179700000001)", "(Retailer ID  : 1001    Horse Game)",
            "(Comet                     10)", "(Spirit                   20)", "(Points  : 30)" })
            Assert.Contains(expected, text);
        Assert.DoesNotContain("(Thunder", text);

        for (int i = 2; i <= 9; i++) File.WriteAllText(Path.Combine(assets, "printHistory", "horse", $"17970000000{i}(10_05(30(.pdf"), "");
        var print = host.Script<print2>();
        host.Execute("click print2.reprint");
        Assert.Equal(8, Pdfs("horse").Length);
        Assert.StartsWith("179700000009", print.reprintObj[0].textName.text);
        Assert.StartsWith("179700000002", print.reprintObj[7].textName.text);
        host.Execute("click print2.pathSelect print2.reprintObj[1]");
        host.Execute("click print2.ReprintButton");
        // The print verb cannot start here, so the slot opens again for another try.
        Assert.True(print.reprintObj[1].button.interactable);
        host.Execute("click print2.closePrint");
        Assert.Null(print.CurrentDataPath);
        Assert.False(host.Script<mainLogicATwo2>().reprintObj.activeSelf);
    }
}

public class WheelTests : GameTest
{
    public WheelTests()
    {
        LoggedIn();
        Load(5);
    }

    [Fact]
    public void WheelTicketPdfHasTheBetsInTwoColumnsAndReprintListsIt()
    {
        foreach (var line in new[] { "ticketNumprint 179700000011", "dateValue5 2026-12-14 9:40", "betMoneyTarget 1210", "nextDrawText 9:40", "all[3].Money 10", "all[7].Money 200", "all[9].Money 1000" })
            host.Execute("type mainLogicATwoWheel1." + line);
        host.Execute("click printWheel1.GenerateFile");
        Assert.Equal("179700000011(9_40(1210(.pdf", Pdfs("wheel").Single());
        var text = PdfText(Path.Combine(assets, "printHistory", "wheel", Pdfs("wheel").Single()));
        foreach (var expected in new[] { "(Ticket Number  : 179700000011)", "(Retailer ID  : 1001    Wheel Game)", "(  3        10            7          200)", "( 9          1000)", "(Points  : 1210)" })
            Assert.Contains(expected, text);

        var print = host.Script<printWheel1>();
        host.Execute("click printWheel1.reprint");
        Assert.Equal("179700000011           9:40           1210", print.reprintObj[0].textName.text.Trim());
        host.Execute("click printWheel1.pathSelect printWheel1.reprintObj[0]");
        host.Execute("click printWheel1.ReprintButton");
        Assert.True(print.reprintObj[0].button.interactable);
        host.Execute("click printWheel1.closePrint");
        Assert.False(host.Script<mainLogicATwoWheel1>().reprintObj.activeSelf);
    }

    [Fact]
    public void TheNumberThePointerTouchesBecomesTheRoundsNumber()
    {
        host.Execute("click wheelHitbox1.OnTriggerEnter2D mainLogicATwoWheel1.all[6]");
        Assert.Same(host.Script<mainLogicATwoWheel1>().all[6].gameObject, host.Script<mainLogicATwoWheel1>().num);
    }
}
