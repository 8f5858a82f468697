// Stand-in for the game server: answers the game's account, mail, PK wheel and spin, rank,
// activity-centre, gift code, entity and server-time requests in the "opcode|json" shape the
// game's callers parse, built from the request's opcode and values. Devices, players and the codes
// they redeemed are kept in memory while it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Servers
{
    public sealed class GameServer : StandIn
    {
        readonly Dictionary<string, string> deviceUids = new Dictionary<string, string>();
        readonly Dictionary<string, string> names = new Dictionary<string, string>();
        readonly Dictionary<string, List<string>> mails = new Dictionary<string, List<string>>();
        static readonly (int id, string name, int lantern)[] entities = { (1, "Panda doll", 200), (2, "Lantern lamp", 600) };
        // Each ticket wheel's prizes, in the game's award form: coins, gems, an item and the cloth it gives.
        static readonly Dictionary<string, string[]> wheelPrizes = new Dictionary<string, string[]>
        {
            { "Cu", new[] { "Coin:500;", "Gem:5;", "IPDash:1;", "SonCloth_S:1;" } },
            { "Ag", new[] { "Coin:2000;", "Gem:10;", "IPShield:1;", "BHFatherCloth_B:1;" } },
            { "Au", new[] { "Coin:5000;", "Gem:30;", "IPHealHP:1;", "IronFaceManCloth_A:1;" } }
        };
        // The gift codes with their awards, each given once per player.
        static readonly Dictionary<string, string> giftCodes = new Dictionary<string, string> { { "RUNNER2026", "Coin:1000;Gem:20;" }, { "LANTERN", "Lantern:100;" } };
        readonly HashSet<string> redeemed = new HashSet<string>();
        int lastUid = 10000;

        /// <summary>Added to this machine's clock to give the server's time.</summary>
        public TimeSpan ClockOffset { get; set; }

        public GameServer(int port) : base(port) { }

        DateTime Now { get { return DateTime.Now + ClockOffset; } }

        static string Time(DateTime t) { return t.ToString("yyyy-MM-dd HH:mm:ss"); }

        object Season(int id) { return new { id, begin_time = Time(Now.Date.AddDays(-7)), end_time = Time(Now.Date.AddDays(7)) }; }

        protected override string Answer(string path, Dictionary<string, string> form)
        {
            Console.WriteLine("game server: " + path + (form.Count > 0 ? " opc " + form["opc"] + " " + form["data"] : ""));
            if (path.EndsWith("/server_time.php")) return Time(Now);
            int opc = int.Parse(form["opc"]);
            var data = JsonSerializer.Deserialize<Dictionary<string, string>>(form["data"]);
            string uid = data.GetValueOrDefault("uid") ?? "";
            object reply;
            lock (deviceUids)
            {
                switch (opc)
                {
                    case 101: // REGIST: a name and icon for the player (a new one when no uid is given)
                        if (uid == "") uid = NewUid();
                        names[uid] = data["name"];
                        reply = new { u_id = uid, u_name = data["name"], u_icon = data["icon"], key = Key(uid) };
                        break;
                    case 103: // REGIST_DEVICE: the same uid for the same device
                        if (!deviceUids.TryGetValue(data["device"], out uid)) deviceUids[data["device"]] = uid = NewUid();
                        if (!names.ContainsKey(uid)) names[uid] = "Player" + uid;
                        reply = new { u_id = uid, key = Key(uid), name = names[uid] };
                        break;
                    case 200: // GET_MAIL: a welcome mail for a known player, then the things sent to them
                        reply = new { mail_list = names.ContainsKey(uid) ? new[] { "Welcome, " + names[uid] }.Concat(mails.GetValueOrDefault(uid) ?? new List<string>()).Select((t, i) => (object)new { id = i + 1, title = t }).ToArray() : new object[0] };
                        break;
                    case 300: // PK_SLOT: a prize of the ticket type's wheel, drawn at random
                        string[] prizes = wheelPrizes[data["ticket_type"]];
                        reply = new { award = prizes[Random.Shared.Next(prizes.Length)] };
                        break;
                    case 301: // GET_PKINFO: the three ticket wheels and the PK season
                        reply = new { pk_award = new[] { Wheel("Cu", 3), Wheel("Ag", 2), Wheel("Au", 1) }, pk_season = Season(1) };
                        break;
                    case 402: reply = Season(2); break; // GET_RANKINFO
                    case 602: reply = Season(3); break; // GET_FUNNY_RANKINFO
                    case 500: // GET_ACTIVITYCONFIG
                        reply = new { activity_list = new[] { Season(4) }, lantern_url = "http://game-api.example/lantern.html" };
                        break;
                    case 501: // REDEEM_GIFT: a known code's award, once per player
                        string code = data["code"];
                        if (!giftCodes.ContainsKey(code)) reply = new { error = "Error: unknown code " + code };
                        else if (!redeemed.Add(uid + " " + code)) reply = new { error = "Error: code already used" };
                        else reply = new { award = giftCodes[code] };
                        break;
                    case 700: // ENTITY_LST: the entity exchange's switch, week and things
                        reply = new { enable = true, season = Season(5), entity_list = entities.Select(e => new { e.id, e.name, e.lantern }) };
                        break;
                    case 701: // EXCHANGE_ENTITY: a known player's order, answered with a mail that sends the thing
                        string thing = entities[int.Parse(data["id"]) - 1].name;
                        if (!names.ContainsKey(uid)) throw new ArgumentException("unknown player " + uid);
                        if (!mails.ContainsKey(uid)) mails[uid] = new List<string>();
                        mails[uid].Add("Your " + thing + " is on its way");
                        reply = new { id = int.Parse(data["id"]), name = thing };
                        break;
                    default: throw new ArgumentException("unknown opc " + opc);
                }
            }
            return opc + "|" + JsonSerializer.Serialize(reply);
        }

        static object Wheel(string ticket, int maxDaily) { return new { ticket_type = ticket, max_daily = maxDaily }; }

        string NewUid() { return (++lastUid).ToString(); }

        static string Key(string uid) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("key" + uid))).Substring(0, 8).ToLower(); }
    }
}
