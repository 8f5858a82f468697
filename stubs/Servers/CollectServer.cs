// Stand-in for the collection server: takes each collection record the game posts (the form field
// "data", a JSON object of strings), records it in Records and writes it to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Servers
{
    public sealed class CollectServer : StandIn
    {
        readonly List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();

        public CollectServer(int port) : base(port) { }

        /// <summary>The records taken so far, oldest first.</summary>
        public List<Dictionary<string, string>> Records { get { lock (records) return new List<Dictionary<string, string>>(records); } }

        protected override string Answer(string path, Dictionary<string, string> form)
        {
            var record = JsonSerializer.Deserialize<Dictionary<string, string>>(form["data"]);
            lock (records) records.Add(record);
            Console.WriteLine("collection server: " + string.Join(", ", record.Select(f => f.Key + "=" + f.Value)));
            return "1|{}";
        }
    }
}
