using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScreenTests {
	/// <summary>
	/// A port that was free when the class loaded and was released at once, so connecting to it is
	/// expected to fail and the news request ends with an error.
	/// </summary>
	static readonly int closedPort = FreePort();

	static int FreePort() {
		// Port 0 lets the system pick an unused port; stopping the listener frees it again without
		// reserving it.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// Runs the player as its command line does, with the news request sent to a proxy on a
	// loopback port, and returns what it printed.
	static string Run(int proxyPort, params string[] args) {
		// Set before Main, because WWW builds a new HttpClient per request, and that client takes
		// the proxy in force when the request starts.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Player.Main(args);
		return output.ToString();
	}

	static string LastFrame(string output) {
		// The last piece is the final frame printed, without its leading "frame ", unless only one
		// frame was printed.
		return output.Split("\nframe ").Last();
	}

	[Fact]
	public void HelpScreenFadesInToTheOverview() {
		string output = Run(closedPort, "instructionsGUI", "1024x768");
		string[] frames = output.Split("\nframe ");
		Assert.StartsWith("frame 1 (0.00 s):", output);
		Assert.EndsWith("GUI.Box (0, 0, 1024, 768) \"\" style=black alpha=0.97", frames.First());
		string settled = frames.Last();
		// The settled frame's time is (n - 1) / 60 seconds; for example, frame 31 prints 0.50 s,
		// within the 0.40 to 0.59 range asserted here.
		Assert.Matches(@"^\d+ \(0\.[45]\d s\)", settled);
		Assert.DoesNotContain("style=black", settled);
		Assert.DoesNotContain("alpha=", settled);
		Assert.Contains("instructions overview.\" style=header", settled);
		Assert.Contains("content=(0, 0, 632, 568)", settled);
	}

	[Fact]
	public void EachTabShowsItsOwnContentAndHeight() {
		string[] frames = Run(closedPort, "instructionsGUI", "800x600", "Game Modes", "Game Options", "Support").Split("\nframe ");
		// Each click prints its own frames, so the assertions look for some frame holding each
		// tab's header, subheader and content height.
		Assert.Contains(frames, frame => frame.Contains("\"Game Play Modes\" style=header") && frame.Contains("\"Just Go Crazy\" style=sheader") && frame.Contains("content=(0, 0, 482, 1100)"));
		Assert.Contains(frames, frame => frame.Contains("\"Steering Controls\" style=header") && frame.Contains("\"Steering Return\" style=sheader") && frame.Contains("content=(0, 0, 482, 1200)"));
		Assert.Contains(frames, frame => frame.Contains("\"System Details\" style=header") && frame.Contains("\"Graphics Vendor:\t") && frame.Contains("content=(0, 0, 482, 400)"));
	}

	[Fact]
	public void FourthTabIsShortenedBelow900Pixels() {
		Assert.Contains("GUI.Toolbar (0, 0, 390, 30) [Overview | Game Modes | Game Options | Support] selected=0", Run(closedPort, "instructionsGUI", "899x768"));
		// \w+ matches the fourth tab's first word, whatever it is, so only its shape is checked.
		Assert.Matches(@"GUI\.Toolbar \(0, 0, 520, 30\) \[Overview \| Game Modes \| Game Options \| \w+ News & Support\]", Run(closedPort, "instructionsGUI", "900x768"));
	}

	[Fact]
	public void BackToMenuLoadsTheTitleOnlyOnceTheScreenIsCovered() {
		string output = Run(closedPort, "instructionsGUI", "1024x768", "Back To Menu");
		int click = output.IndexOf("\"Back To Menu\" clicked");
		int load = output.IndexOf("Application.LoadLevel _title");
		Assert.InRange(click, 0, load);
		Assert.Contains("style=black alpha=0.03", output.Substring(click, load - click));
		// The box has no alpha suffix because Draw adds one only below 1, so the last line drawn
		// is the fully opaque cover.
		Assert.EndsWith("GUI.Box (0, 0, 1024, 768) \"\" style=black\n", output);
		Assert.Equal("_title", Application.loadedLevelName);

		// Clicked while the fade-in still runs, the fade-out takes over from it and loads the title.
		Application.loadedLevelName = null;
		instructionsGUI help = new instructionsGUI { mySkin = new GUISkin() };
		help.Start();
		// Drives the script without Player: each frame draws first and then resumes coroutines,
		// with a click at frame 10 and a limit of 60 frames.
		for (int frame = 1; frame <= 60 && Application.loadedLevelName == null; frame++) {
			GUI.BeginPass(frame == 10 ? "Back To Menu" : null);
			help.OnGUI();
			help.ResumeCoroutines();
		}
		Assert.Equal("_title", Application.loadedLevelName);
	}

	[Fact]
	public void DemoButtonsOpenTheWebsiteAndLoadTheTitle() {
		Run(closedPort, "demo", "Example Studio Website", "Lets Go!");
		Assert.Equal("http://www.studio.example/", Application.openedURL);
		Assert.Equal("_Title", Application.loadedLevelName);
	}

	[Fact]
	public void FourthTabShowsTheNewsServersText() {
		int port = FreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://+:" + port + "/");
		server.Start();
		// Answers one request on a background thread; GetContext blocks until the proxied news
		// request arrives.
		Task.Run(() => {
			HttpListenerContext context = server.GetContext();
			context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("News sent on loopback"));
			context.Response.Close();
		});
		string output = Run(port, "instructionsGUI", "800x600", "Support");
		server.Stop();
		Assert.Contains("GUILayout.Label \"News sent on loopback\" width=482", LastFrame(output));
	}

	[Fact]
	public void FourthTabShowsTheFailureMessageWhenNothingAnswers() {
		Assert.Contains("GUILayout.Label \"Unable to connect to the ", LastFrame(Run(closedPort, "instructionsGUI", "800x600", "Support")));
	}
}
