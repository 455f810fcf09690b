/*
 * Starts the built ScoreServer as a separate dotnet process on a free loopback port and makes it
 * the default HTTP proxy for the process. It then tests how the score board is built, how filter
 * toggles store and reload, the registration flow and the licence checks. Each test starts from
 * Scene.Fresh, seeds the prefs file and builds objects. It then drives clicks with SendMessage and
 * advances time with Engine.Run or Engine.Frame, and checks the resulting GUIText and level name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The score server's stand-in on a free loopback port, reached through the default proxy as HTTP_PROXY would.
/// </summary>
public class ScoreServerFixture : IDisposable
{
	readonly Process server;

	public ScoreServerFixture()
	{
		// Port 0 lets the OS choose a free port. The listener is stopped at once, so the server
		// can bind that port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		string dir = AppContext.BaseDirectory;
		// From a base directory such as …/bin/Debug/net10.0/, five steps up reach the repository
		// root, and the parent folder name (Debug here) picks the matching server build.
		string dll = Path.Combine(dir, "../../../../../stubs/ScoreServer/bin", new DirectoryInfo(dir).Parent.Name, "net10.0/ScoreServer.dll");
		server = Process.Start("dotnet", $"\"{Path.GetFullPath(dll)}\" --urls http://127.0.0.1:{port}");
		// Retries every 100 ms. Attempts 0 to 299 swallow SocketException; the 301st lets it
		// escape, so the fixture fails after about 30 seconds.
		for (int i = 0; ; i++)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Dispose();
				break;
			}
			catch (SocketException) when (i < 300)
			{
				Thread.Sleep(100);
			}
		}
		// A process-wide setting, so every HttpClient request goes to this server whatever host it
		// names; Dispose leaves it set.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	public void Dispose()
	{
		// Waiting after Kill makes sure the process is gone before its handle is disposed.
		server.Kill();
		server.WaitForExit();
		server.Dispose();
	}
}

public class ScoreTests : IClassFixture<ScoreServerFixture>
{
	static score_manager Scores(string userid, string posted)
	{
		Scene.Fresh();
		// Writes the prefs file directly; the assert confirms PlayerPrefs reads the file that
		// Fresh named.
		File.WriteAllText(Scene.Prefs, "userid=" + userid + "\n");
		Assert.Equal(userid, PlayerPrefs.GetString("userid"));
		// Set before the manager exists, so it is in place when the manager first runs.
		linked_high_scores_ls.high_scores = posted;
		score_manager manager = Scene.Add<score_manager>("_Scores");
		manager.HighScores = Scene.Add<GUIText>("HighScores", manager.transform).transform;
		manager.Ranks = Scene.Add<GUIText>("Ranks", manager.transform).transform;
		// A Renderer is added so the test can check the material colour.
		manager.lastscore = Scene.Add<GUIText>("lastscore", manager.transform).With<Renderer>().transform;
		return manager;
	}

	[Fact]
	public void HighScores()
	{
		score_manager manager = Scores("ace", ":Zed:99999:7|:Zoe:9000:8|");
		GameManager.gameMode = "timed";
		GameManager.last_name = "Zed";
		string log = Scene.Output(() => Engine.Run(25));
		string[] rows = manager.HighScores.guiText.text.Split('\n');
		// The text begins with a newline, so 11 pieces are an empty leading piece plus ten board
		// rows.
		Assert.Equal(11, rows.Length);
		// Score, clean grabs and clean spins, with no colour tags on rows that are not the player's own.
		Assert.Equal("Zed9999900", rows[1]);
		Assert.Equal("Zoe900000", rows[2]);
		Assert.All(rows.Skip(3), row => Assert.Equal("000", row));
		// Ranks of the player's own rows in the mode's whole table, one a line in place of the fixed numbers.
		Assert.Contains("\n<color=#FFFFFF>1</color>\n<color=#FFFFFF>5</color>\n\n", log);
		Assert.Equal("<color=#FFFFFF>99999</color>\n<color=#FFFFFF>9000</color>\n", manager.Ranks.guiText.text);
		Assert.Equal("Zed", manager.lastscore.guiText.text);
		Assert.Equal(Color.red, manager.lastscore.renderer.material.color);
		// Another player posting back the same list stores nothing new: a board with no rows.
		manager = Scores("bo", linked_high_scores_ls.high_scores);
		Engine.Run(25);
		Assert.All(manager.HighScores.guiText.text.Split('\n').Skip(1), row => Assert.Equal("000", row));
		Assert.Equal("", manager.Ranks.guiText.text);
	}

	[Fact]
	public void FiltersToggleStoreAndReload()
	{
		score_manager manager = Scores("fay", ":Fay:3333:5|");
		filterScores byUser = Scene.Add<filterScores>("filterHS");
		filterGames byGame = Scene.Add<filterGames>("filterGS");
		byUser.With<GUITexture>();
		byGame.With<GUITexture>();
		byUser.scores = byGame.scores = manager.transform;
		Engine.Run(2);
		// SendMessage calls the handler as a click would.
		byUser.gameObject.SendMessage("OnMouseUp");
		Engine.Run(0.1f);
		// Default 1 makes a missing key fail the assert instead of reading as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("filterHS", 1));
		// Ace and Blitz were never posted, so these rows come from the server's reply.
		Assert.StartsWith("\nAce9200\nBlitz8450", manager.HighScores.guiText.text);
		Assert.Contains("\nFay3333\n", manager.HighScores.guiText.text);
		byUser.gameObject.SendMessage("OnMouseUp");
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("filterHS"));
		Assert.StartsWith("\nFay3333", manager.HighScores.guiText.text);
		Assert.DoesNotContain("Ace", manager.HighScores.guiText.text);
		byGame.gameObject.SendMessage("OnMouseUp");
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("filterGS"));
		// With the game filter on, the board's first row is empty.
		Assert.StartsWith("\n000\n", manager.HighScores.guiText.text);
	}
}

public class RegisterTests
{
	/// <summary>
	/// Two distinct objects, so Assert.Same can tell the on texture from the off one.
	/// </summary>
	readonly Texture2D on = new Texture2D(1, 1), off = new Texture2D(1, 1);

	register_messages messages;

	SendHS send;

	GUITexture emailBox, nameBox;

	/// <summary>
	/// Check builds a GameManager, runs one frame, adds CheckHS and runs another. It returns the
	/// level loaded from the given prefs; empty prefs lead to _Register.
	/// </summary>
	static string Check(string prefs)
	{
		Scene.Fresh();
		File.WriteAllText(Scene.Prefs, prefs);
		GameManager manager = Scene.Add<GameManager>("GameManager");
		manager.audioclip = Scene.Add<AudioSource>("music").transform;
		Engine.Frame();
		Scene.Add<CheckHS>("check");
		Engine.Frame();
		return Application.loadedLevelName;
	}

	void Register()
	{
		messages = Scene.Add<register_messages>("messages");
		messages.message1 = Scene.Add<GUIText>("message1");
		send = Scene.Add<SendHS>("send");
		send.email = Scene.Add<GUIText>("email");
		send.lname = Scene.Add<GUIText>("lname");
		send.Feedback2 = Scene.Add<GUIText>("Feedback2");
		send.email.text = "Click here to enter your email";
		send.lname.text = "Click here to enter your name";
		emailBox = Scene.Add<GUITexture>("emailBox");
		nameBox = Scene.Add<GUITexture>("nameBox");
		// The email box takes focus through SetFocus on itself, while the name field uses
		// SetFocusAndType on the text object.
		SetFocus focus = emailBox.With<SetFocus>();
		focus.who = "email";
		focus.textbox = send.email.transform;
		focus.textbox_mine = emailBox.transform;
		focus.textbox_other = nameBox.transform;
		SetFocusAndType type = send.lname.With<SetFocusAndType>();
		type.who = "name";
		type.textbox_mine = nameBox.transform;
		type.textbox_other = emailBox.transform;
		focus.text_box_on = type.text_box_on = on;
		focus.text_box_off = type.text_box_off = off;
		Engine.Frame();
	}

	[Fact]
	public void Registration()
	{
		Assert.Equal("_Register", Check(""));
		Register();
		Assert.Contains("We require you to activate this copy now", messages.message1.text);
		// Focusing clears the placeholder text and swaps the on and off textures.
		emailBox.gameObject.SendMessage("OnMouseDown");
		Assert.True(Typing.CanIType("email"));
		Assert.Equal("", send.email.text);
		Assert.Same(on, emailBox.texture);
		Assert.Same(off, nameBox.texture);
		send.email.text = "a@b.c";
		send.lname.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("name", Typing.whichField);
		Assert.Equal("", send.lname.text);
		Assert.Same(off, emailBox.texture);
		Assert.Same(on, nameBox.texture);
		send.lname.text = "Ace";
		send.gameObject.SendMessage("OnMouseDown");
		// No level loads after 4.9, but one has loaded by 5.1.
		Engine.Run(4.9f);
		Assert.Equal("_Register", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("_Title", Application.loadedLevelName);
	}

	[Fact]
	public void FocusKeepsTypedTextAndClears()
	{
		Scene.Fresh();
		Register();
		send.email.text = "a@b.c";
		// Text already typed survives focus; only the placeholder is cleared.
		emailBox.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("a@b.c", send.email.text);
		Assert.False(Typing.CanIType("name"));
		Typing.ClearTypingFocus();
		Assert.False(Typing.CanIType("email"));
	}

	[Fact]
	public void SendRefusesEmptyOrUnfilledFields()
	{
		Scene.Fresh();
		Register();
		send.email.text = "a@b.c";
		send.gameObject.SendMessage("OnMouseDown");
		// The name is still its placeholder, so the send is refused with red feedback.
		Assert.StartsWith("Please enter a valid email", send.Feedback2.text);
		Assert.Equal(Color.red, send.Feedback2.material.color);
		send.Feedback2.text = "";
		send.lname.text = "";
		send.gameObject.SendMessage("OnMouseDown");
		Assert.StartsWith("Please enter a valid email", send.Feedback2.text);
		Engine.Run(6);
		// Empty name is refused too, and after 6 no level has been loaded since Fresh.
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void LicenceRefusesHere()
	{
		Assert.Equal("cba", DHS.rev("abc"));
		// getMac returns 0 for these serials of 45 and 62 characters and for the dashed one below.
		Assert.Equal(0, DHS.getMac(new string('1', 45), "0a1b2c3d4e5f", "a@b.c"));
		Assert.Equal(0, DHS.getMac(new string('1', 62), "0a1b2c3d4e5f", "a@b.c"));
		string serial = string.Join("-", Enumerable.Repeat("0601", 12));
		Assert.Equal(0, DHS.getMac(serial, "0a1b2c3d4e5f", "a@b.c"));
		// With that serial stored, Check still sends the player to registration.
		Assert.Equal("_Register", Check("userid=" + serial + "\nemail=a@b.c\n"));
	}
}
