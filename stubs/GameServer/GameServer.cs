// Stand-in for the game servers that the scripts call. State in memory, accounts read from a CSV
// file (id,password,balance). Draws run on one clock for every game; each game draws its own result
// at random for each draw that has closed. A ticket belongs to the game whose host saved it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public class GameServer
{
    class Account { public string password; public float balance; }
    class Ticket { public string number, user; public long draw; public Dictionary<int, float> bets = new(); public float total; public bool deleted, claimed; public DateTime claimedAt; }

    // The Sorat screen's host and the menu's Sorat host are one game.
    static readonly Dictionary<string, string> sameGame = new() { ["gameapi.example"] = "sorat-api.example" };
    static readonly string[] twelveNumberGames = { "sorat-api.example", "twelve-api.example" };

    public readonly int drawSeconds;
    public readonly float payout;
    readonly Dictionary<string, Account> accounts = new();
    readonly Dictionary<(string game, long draw), int> results = new();
    readonly Dictionary<(string game, string number), Ticket> tickets = new();
    readonly Random random = new();
    long lastTicketNumber = DateTimeOffset.UtcNow.ToUnixTimeSeconds() * 100;
    HttpListener listener;

    public GameServer(string usersFile, int drawSeconds = 300, float payout = 10)
    {
        this.drawSeconds = drawSeconds;
        this.payout = payout;
        foreach (var line in File.ReadLines(usersFile).Skip(1).Where(l => l.Trim() != ""))
        {
            var cells = line.Split(',');
            accounts[cells[0].Trim()] = new Account { password = cells[1].Trim(), balance = float.Parse(cells[2], CultureInfo.InvariantCulture) };
        }
    }

    public void Start(int port)
    {
        // Any host name must match, so the prefix takes them all; requests from other machines are refused.
        listener = new HttpListener();
        listener.Prefixes.Add($"http://*:{port}/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Respond(context); }
                catch (Exception e) { Console.WriteLine("Game server stand-in: " + e); }
            }
        });
    }

    public void Stop() => listener.Close();

    void Respond(HttpListenerContext context)
    {
        var request = context.Request;
        string answer = null;
        if (IPAddress.IsLoopback(request.RemoteEndPoint.Address))
        {
            var fields = request.QueryString;
            if (request.HttpMethod == "POST")
                using (var reader = new StreamReader(request.InputStream))
                    fields = HttpUtility.ParseQueryString(reader.ReadToEnd());
            string host = request.UserHostName.Split(':')[0];
            lock (accounts) answer = Answer(sameGame.GetValueOrDefault(host, host), request.Url.AbsolutePath.Trim('/').Split('/').Last(), fields);
        }
        context.Response.StatusCode = answer == null ? 404 : 200;
        var body = Encoding.UTF8.GetBytes(answer ?? "{}");
        context.Response.ContentType = "application/json";
        context.Response.KeepAlive = false;
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }

    static string Json(object value) => JsonSerializer.Serialize(value);
    static string Time(long seconds) => DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
    long OpenDraw() => DateTimeOffset.UtcNow.ToUnixTimeSeconds() / drawSeconds;
    long CloseTime(long draw) => (draw + 1) * drawSeconds;

    int Result(string game, long draw)
    {
        if (!results.TryGetValue((game, draw), out var result))
            results[(game, draw)] = result = random.Next(twelveNumberGames.Contains(game) ? 12 : 10);
        return result;
    }

    /// <summary>What a ticket wins: the points on its draw's result times the payout, once the draw has closed.</summary>
    float Win(string game, Ticket ticket, long open) => ticket.draw < open ? ticket.bets.GetValueOrDefault(Result(game, ticket.draw)) * payout : 0;

    float Balance(string user) => accounts.TryGetValue(user ?? "", out var account) ? account.balance : 0;

    string Answer(string game, string endpoint, NameValueCollection q)
    {
        Account account;
        Ticket ticket;
        long open = OpenDraw();
        switch (endpoint)
        {
            case "LoginClient":
                bool loggedIn = accounts.TryGetValue(q["username"] ?? "", out account) && account.password == q["password"];
                return Json(new { LoginClient_Result = new[] { new { Status = loggedIn, BALANCE_POINTS = loggedIn ? account.balance : 0, recievedPoints = 0f, sentPoints = 0f, Message = loggedIn ? "Login successful" : "Invalid username or password" } } });
            case "Fun_Change_Password":
                bool changed = accounts.TryGetValue(q["retailerid"] ?? "", out account) && account.password == q["oldpassword"];
                if (changed) account.password = q["newpassword"];
                return Json(new { api_result = new[] { new { Column1 = changed ? "Password updated." : "Old password is wrong." } } });
            case "Fun_sp_last5result":
                return Json(new
                {
                    api_result = Enumerable.Range(1, 12).Select(back => open - back).Select(draw => new
                    {
                        ID = draw.ToString(), RESULT = Result(game, draw).ToString(), drawtime = Time(CloseTime(draw)),
                        drawtime1 = DateTimeOffset.FromUnixTimeSeconds(CloseTime(draw)).LocalDateTime.ToString("h:mm"), DrawID = draw.ToString(),
                        ServerTime = Time(DateTimeOffset.UtcNow.ToUnixTimeSeconds()), CURRENTDRAWID = open.ToString(), CURRENTDRAWTIME = Time(CloseTime(open)),
                    }).ToArray()
                });
            case "GetSP_GET_POINT_BALANCE":
                return Json(new { api_result = new[] { new { BALANCE_POINTS = Balance(q["username"]) } } });
            case "SaveTicket_Generatenew2":
                return Json(new { SaveTicket_Generatenew2_result = new[] { new { Ticket_Number = (++lastTicketNumber).ToString() } } });
            case "SaveTicket_advance10":
                float total = float.Parse(q["totalpoints"] ?? "0", CultureInfo.InvariantCulture);
                bool saved = accounts.TryGetValue(q["retailerid"] ?? "", out account) && q["drawid"] == open.ToString()
                    && total > 0 && total <= account.balance && q["ticketnumber"] != null && !tickets.ContainsKey((game, q["ticketnumber"]));
                if (saved)
                {
                    ticket = new Ticket { number = q["ticketnumber"], user = q["retailerid"], draw = open, total = total };
                    var numbers = (q["number"] ?? "").Split(',');
                    var quantities = (q["qty"] ?? "").Split(',');
                    for (int i = 0; i < Math.Min(numbers.Length, quantities.Length); i++)
                        if (int.TryParse(numbers[i], out var number) && float.TryParse(quantities[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var points) && points > 0)
                            ticket.bets[number] = ticket.bets.GetValueOrDefault(number) + points;
                    tickets[(game, ticket.number)] = ticket;
                    account.balance -= total;
                }
                return Json(new { api_result = new[] { new { Balance = Balance(q["retailerid"]), Status = saved ? "True" : "False" } } });
            case "Get_TICKETDETAILS":
                tickets.TryGetValue((game, q["TICKETNUMBER"] ?? ""), out ticket);
                float win = ticket == null ? 0 : Win(game, ticket, open);
                string narration = ticket == null ? "INVALID TICKET"
                    : ticket.user != q["username"] ? "INVALID COUNTER"
                    : ticket.deleted ? "DELETED"
                    : ticket.draw >= open ? "RESULT NOT DECLARED"
                    : ticket.claimed ? "ALREADY CLAIMED,Claimed " + win + " on " + ticket.claimedAt.ToString("yyyy-MM-dd HH:mm")
                    : win > 0 ? "YOU WIN," + Result(game, ticket.draw)
                    : "YOU LOSE";
                return Json(new { Get_TICKETDETAILS_Result = new[] { new { WINAMOUNT = narration.StartsWith("YOU WIN") ? win : 0, STATUS = narration.Split(',')[0], NARRATION = narration } } });
            case "Get_ClaimDetails":
                tickets.TryGetValue((game, q["TICKETNUMBER"] ?? ""), out ticket);
                float prize = ticket == null ? 0 : Win(game, ticket, open);
                bool paid = prize > 0 && ticket.user == q["username"] && !ticket.deleted && !ticket.claimed;
                if (paid)
                {
                    ticket.claimed = true;
                    ticket.claimedAt = DateTime.Now;
                    accounts[ticket.user].balance += prize;
                }
                return Json(new { Get_ClaimDetails_Result = new[] { new { Status = paid ? "True" : "False", BALANCE_POINTS = Balance(q["username"]) } } });
            case "Fun_delete_last_ticket":
                tickets.TryGetValue((game, q["drawid"] ?? ""), out ticket);
                bool cancelled = ticket != null && ticket.user == q["retailerid"] && !ticket.deleted && ticket.draw == open;
                if (cancelled)
                {
                    ticket.deleted = true;
                    accounts[ticket.user].balance += ticket.total;
                }
                return Json(new { api_result = new[] { new { Message = cancelled ? "Ticket deleted" : "Ticket can not be deleted", Balance = Balance(q["retailerid"]) } } });
            case "getStatus":
                // The maker's switch that turns this copy of the game off: the stand-in always says off.
                return Json(new { games = new[] { new { gameStatus = false, gameName = "SixOnePC" } } });
        }
        return null;
    }
}
