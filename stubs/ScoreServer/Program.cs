// Stand-in for the game's high-score server: keeps scores in memory, seeded from scores.txt.
using System.Text;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();

var entries = new List<Entry>();
var seedPath = Path.Combine(AppContext.BaseDirectory, "scores.txt");
if (File.Exists(seedPath))
{
	foreach (var line in File.ReadAllLines(seedPath))
	{
		if (line.StartsWith('#'))
			continue;
		var f = line.Trim().Split(':');
		if (f.Length == 4 && int.TryParse(f[0], out var mode) && int.TryParse(f[2], out var score) && int.TryParse(f[3], out var id))
			entries.Add(new Entry(mode, f[1], score, id, ""));
	}
}

app.MapGet("/{**path}", (string path, HttpRequest req) =>
{
	var q = req.Query;
	var page = (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? "";
	int.TryParse(q["gm"], out var gm);
	var sb = new StringBuilder();
	lock (entries)
	{
		switch (page.ToLowerInvariant())
		{
			case "register_score_10.asp":
				string user = q["u"].ToString(), hs = q["hs"].ToString();
				var kept = 0;
				foreach (var piece in hs.Split('|', StringSplitOptions.RemoveEmptyEntries))
				{
					var f = (piece.StartsWith(':') ? piece[1..] : piece).Split(':');
					if (f.Length < 3 || !int.TryParse(f[1], out var score) || !int.TryParse(f[2], out var id))
						continue;
					var e = new Entry(gm, f[0], score, id, user);
					if (entries.Contains(e))
						continue;
					entries.Add(e);
					kept++;
				}
				return Results.Text(kept.ToString(), "text/plain");
			case "get_score_10.asp":
				string userId = q["userid"].ToString();
				var mine = Best(gm).Where(e => userId == "" || e.User == userId).Take(10).ToList();
				foreach (var e in mine)
					sb.Append($"{e.Name}:{e.Score}:{e.Id}|");
				for (var i = mine.Count; i < 10; i++)
					sb.Append("-:0:0|");
				return Results.Text(sb.ToString(), "text/plain");
			case "get_allscore_10.asp":
				var all = Best(gm).Take(10).ToList();
				for (var i = 0; i < all.Count; i++)
					sb.Append($"{i + 1}:{all[i].User}:{all[i].Name}:{all[i].Score}|");
				for (var i = all.Count; i < 10; i++)
					sb.Append("0:-:-:0|");
				return Results.Text(sb.ToString(), "text/plain");
			default:
				return Results.NotFound();
		}
	}
});

app.Run();

IEnumerable<Entry> Best(int mode) => entries.Where(e => e.Mode == mode).OrderByDescending(e => e.Score);

record Entry(int Mode, string Name, int Score, int Id, string User);
