// Stand-in for the game server: answers the game's account, mail, PK, rank, activity-centre,
// entity and server-time requests in the "opcode|json" shape the game's callers parse, built from
// the request's opcode and values. Devices and players are kept in memory while it runs.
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
                    case 200: // GET_MAIL: a welcome mail for a known player
                        reply = new { mail_list = names.ContainsKey(uid) ? new[] { new { id = 1, title = "Welcome, " + names[uid] } } : new object[0] };
                        break;
                    case 301: // GET_PKINFO: the three ticket wheels and the PK season
                        reply = new { pk_award = new[] { Wheel("Cu", 3), Wheel("Ag", 2), Wheel("Au", 1) }, pk_season = Season(1) };
                        break;
                    case 402: reply = Season(2); break; // GET_RANKINFO
                    case 602: reply = Season(3); break; // GET_FUNNY_RANKINFO
                    case 500: // GET_ACTIVITYCONFIG
                        reply = new { activity_list = new[] { Season(4) }, lantern_url = "http://game-api.example/lantern.html" };
                        break;
                    case 700: // ENTITY_LST
                        reply = new { entity_list = new[] { new { id = 1, name = "Panda doll", lantern = 200 } } };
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
