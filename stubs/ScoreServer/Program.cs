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
				foreach (var row in Rows(hs))
				{
					// A row the server holds already, or a row with no id (0), is no new entry.
					if (row.Id == 0 || entries.Any(e => e.Id == row.Id))
						continue;
					entries.Add(row with { Mode = gm, User = user });
					kept++;
				}
				return Results.Text(kept.ToString(), "text/plain");
			case "get_score_10.asp":
				string userId = q["userid"].ToString();
				var mine = Best(gm).Where(e => userId == "" || e.User == userId).Take(10).ToList();
				// Only the rows held: a new board has fewer than ten.
				foreach (var e in mine)
					sb.Append($"{e.Name}:{e.Score}:{e.Id}|");
				return Results.Text(sb.ToString(), "text/plain");
			case "get_allscore_10.asp":
				// One row for each posted row, in its order: its rank in the mode's whole table and its owner.
				foreach (var row in Rows(q["hs"].ToString()))
				{
					var held = row.Id == 0 ? null : entries.FirstOrDefault(e => e.Id == row.Id);
					if (held == null)
						sb.Append("0:-:-:0|");
					else
						sb.Append($"{1 + entries.Count(e => e.Mode == gm && e.Score > row.Score)}:{held.User}:{row.Name}:{row.Score}|");
				}
				return Results.Text(sb.ToString(), "text/plain");
			default:
				return Results.NotFound();
		}
	}
});

app.Run();

// Rows of "name:score:id|" (a leading ':' allowed), as the game sends them back.
IEnumerable<Entry> Rows(string hs)
{
	foreach (var piece in hs.Split('|', StringSplitOptions.RemoveEmptyEntries))
	{
		var f = (piece.StartsWith(':') ? piece[1..] : piece).Split(':');
		if (f.Length >= 3 && int.TryParse(f[1], out var score) && int.TryParse(f[2], out var id))
			yield return new Entry(0, f[0], score, id, "");
	}
}

IEnumerable<Entry> Best(int mode) => entries.Where(e => e.Mode == mode).OrderByDescending(e => e.Score);

record Entry(int Mode, string Name, int Score, int Id, string User);
