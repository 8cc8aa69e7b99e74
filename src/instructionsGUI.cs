/*
 * Shows a four-tab instructions screen in the right two thirds of the window, with a back button
 * and a full-screen black overlay that fades. Start launches two coroutines: GetNews fills txtNews
 * for the last tab, and doFader fades the overlay in. OnGUI runs on every GUI event. It draws the
 * toolbar, then the selected tab's labels inside a scroll view whose content height the drawn tab
 * writes back into scrollHeight, then the overlay with alpha taken from fader. The back button
 * restarts doFader in the "OUT" direction, which darkens the screen and then loads the title
 * scene, so fader is the state shared by drawing and fading.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class instructionsGUI : MonoBehaviour {
	
	/// <summary>
	/// Assigned in the Inspector and installed as GUI.skin at the top of OnGUI, so it must supply
	/// the "header", "sheader" and "black" styles that the labels and overlay look up by name.
	/// </summary>
	public GUISkin mySkin;

	/// <summary>
	/// Alpha of the black overlay, where 1 is fully black; starting at 1 keeps the screen covered
	/// until the fade-in lowers it, and OnGUI skips the overlay once it drops to 0 or below.
	/// </summary>
	private float fader = 1.0f;
	
	/// <summary>
	/// Kept across calls so the scroll offset survives between frames; it is not reset when the tab
	/// changes, so a newly selected tab opens at the previous offset.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Height in pixels of the scroll view's content rect; each tab overwrites it after drawing, so
	/// BeginScrollView always uses the value left by the previous call.
	/// </summary>
	private int scrollHeight = Screen.height;
	
	private string txtOverview = "";
	private string txtGamemodes = "";
	private string txtSupport = "";
	/// <summary>
	/// Filled by GetNews and shown under the support header of tab 3; it stays empty until the
	/// download finishes or fails.
	/// </summary>
	private string txtNews = "";
	
	/// <summary>
	/// Index of the selected tab, 0 to 3, matching both the toolbarStrings order and the switch
	/// cases in OnGUI.
	/// </summary>
	private int toolbarInt = 0;
	private string[] toolbarStrings = new string[4] { "Overview", "Game Modes", "Game Options", "S3 News & Support" };
	
	public void Start() {
		// The download runs alongside the fade; if tab 3 is opened before it completes, its text
		// label simply shows an empty string.
		StartCoroutine(GetNews());
		// Below 900 px wide, OnGUI draws the toolbar only 390 px wide, so the last caption is
		// shortened to fit; this width check runs once here, while OnGUI repeats it on every call.
		if (Screen.width < 900) toolbarStrings = new string[4] { "Overview", "Game Modes", "Game Options", "Support" };
		// Started by name because Unity's StopCoroutine(string), used by the back button, only
		// stops coroutines that were started by name.
		StartCoroutine("doFader", "IN");
	}
	
	/// <summary>
	/// Runs the full-screen fade. "IN" ramps the overlay alpha from 1 down to 0, and "OUT" ramps it
	/// from 0 up to 1 and then loads "_title". Any other string does nothing. At 2 units per second
	/// each direction takes about half a second at the normal time scale.
	/// </summary>
	public IEnumerator doFader(string dir) {
		if (dir == "IN") {
			fader = 1.0f;
			while (fader > 0.0f) {
				// The last step usually overshoots below zero, e.g. 0.02 - 0.016 * 2 = -0.012,
				// which ends the loop; OnGUI's fader > 0 test then stops drawing the overlay.
				fader -= Time.deltaTime * 2;
				yield return null;
			}
		} else if (dir == "OUT") {
			fader = 0.0f;
			while (fader < 1.0f) {
				// Likewise overshoots slightly past 1 on the final step before the loop ends.
				fader += Time.deltaTime * 2;
				yield return null;
			}
			// Runs only after the overlay is fully opaque, so the scene switch happens behind a
			// black screen.
			Application.LoadLevel("_title");
		}
	}
	
	/// <summary>
	/// Unity calls this several times per frame (layout and repaint events), so every rect is
	/// recomputed from the current Screen size on each call.
	/// </summary>
	public void OnGUI() {
		GUI.skin = mySkin;
		// Group coordinates use integer division: at 1000 px wide the group starts at x = 333 and
		// is 1000 / 3 * 2 - 10 = 656 px wide; the toolbar, box and scroll view below are
		// positioned relative to this group.
		GUI.BeginGroup(new Rect(Screen.width / 3, 10, Screen.width / 3 * 2 - 10, Screen.height - 10));
		if (Screen.width < 900) {
			// The toolbar is 30 px tall, which is why the box and scroll view below start at y =
			// 35.
			toolbarInt = GUI.Toolbar(new Rect(0, 0, 390, 30), toolbarInt, toolbarStrings);
		} else {
			toolbarInt = GUI.Toolbar(new Rect(0, 0, 520, 30), toolbarInt, toolbarStrings);
		}
		
		// Draws an empty skinned panel behind the scroll view, using the same rect, so the text
		// sits on a background.
		GUI.Box (new Rect(0, 35, Screen.width / 3 * 2 - 10, Screen.height - 100), string.Empty);
		// The content rect is 40 px narrower than the viewport, and its height comes from
		// scrollHeight; a vertical scrollbar appears only when that height exceeds the viewport
		// height of Screen.height - 100.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 35, Screen.width / 3 * 2 - 10, Screen.height - 100), scrollPosition, new Rect(0, 0, Screen.width / 3 * 2 - 50, scrollHeight));
		// Each case lays out its labels with GUILayout inside the scroll view, and then sets
		// scrollHeight for the next call.
		switch (toolbarInt) {
		case 0:
			GUILayout.BeginVertical();
			// The second argument names a style from mySkin; plain text labels instead get an
			// explicit width so they wrap inside the content area.
			GUILayout.Label("Welcome to the StuntMANIA! instructions overview.", "header");
			GUILayout.Label("StuntMANIA! is a very easy game to play and a fun challenge to master. It will thoroughly entertain you with it’s many game play modes, including the new challenge modes released in version 2.5.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("What’s in StuntMANIA!pro?", "sheader");
			GUILayout.Label("StunMANIA!pro now has 10 amazing levels to explore and preform crazy stunts in. It also has 8 awesome cars to drive, each with differing driving styles due to the nature of their design.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("StunMANIA!pro also has night time driving modes for all levels and cool driving obsatcles like crates and witches hats for you to drive into, push around and use to help you achieve mega stunts!", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("The cars in StuntMANIA are controlled with either your keyboard or a gamepad. The controls for the keyboard are visible on the left of this screen. We have tried to make this game as compatible with as many gamepads as we could get our hands on, but recommend the Logitech range of gamepads.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Please be sure to look over the Game Options settings as they offer you a large range of tweak-ability in game visuals that may make the game look better when turned on. Please keep in mind that these settings may also dramatically decrease performance of the game if your computer is not fast enough to use them.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("What’s new in version 2.5?", "sheader");
				GUILayout.Label("- New Challenge Game - Air Speed Freak", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- New Challenge Game - Bonus Roundup", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- New Wheelies Trick", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- New Gravity Power-Up", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- Additional rankings", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- New graphics effects and improvements", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- Improved driving performance", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- Improved scoring system", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("- Bug fixed and improvements", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.EndVertical();
			// The content is shorter than the viewport, e.g. at 768 px high it is 568 against a
			// 668 px viewport, so this tab does not scroll.
			scrollHeight = Screen.height - 200;
			break;
		case 1:
			GUILayout.BeginVertical();
			GUILayout.Label("Game Play Modes", "header");
				GUILayout.Label("Just Go Crazy", "sheader");
				// Descriptions in this tab are laid out 20 px wider than in the other tabs.
				GUILayout.Label("You aim here is to have fun, muck around, explore each level, try new tricks and well, just go crazy! You will also earn scores in this mode, that will be saved on the high scores server as well as your ranks being effected, so try to accumulate as high a score as possible, or just much around. To finish this game play mode, simply hit ESC to go to the high scores list.", GUILayout.Width(Screen.width / 3 * 2 - 30));
				GUILayout.Label("Timed Games", "sheader");
				GUILayout.Label("You aim in Timed games is to accumulate as high a score as you can in your chosen time period. Your final score will be calculated by adding your all of your bonuses, tricks, hang times and wheelies to your spinout score, and rated against the number of seconds you played for. You have a choice of 4 time periods. 60, 120, 180 and 360 seconds. You can press ESC at ay time during the Timed games to exit back to the menu.", GUILayout.Width(Screen.width / 3 * 2 - 30));
				GUILayout.Label("Bubble Bonus (Challenge Game)", "sheader");
				GUILayout.Label("Your aim in this challenge game is to drive around and collect the 21 numbered bonuses in the correct order as quick as you can. For each bonus collected in the correct order you gain 1000 points, for each incorrect bonus you lose 500 points. The placement of each bonuses is random for each game, but you have a blue arrow on top of your car that will always point to the next bubble! You must collect all 21 bubbles to finish the game. You can press ESC at ay time during the game to go back to the menu.", GUILayout.Width(Screen.width / 3 * 2 - 30));
				GUILayout.Label("Trick Master (Challenge Game)", "sheader");
				GUILayout.Label("The aim of this challenge game is to become the ultimate trick master! To pass this challenge you must perform 20 superspins, 30 hangtimes, 10 awesome hangtimes and 5 insane hangtimes as quick as possible. Your score is based on how quickly you can complete the range of tricks. You must perform all tricks to finish the game. You can press ESC at ay time during the game to go back to the menu.", GUILayout.Width(Screen.width / 3 * 2 - 30));
				GUILayout.Label("Air Speed Freak (Challenge Game)", "sheader");
				GUILayout.Label("The aim of this challenge game is to earn 1,000,000 points as quickly as possible. You accomplish this by traveling as fast as you can while you are airborne. Drive of ramps, jumps, hills and platforms as fast as you can and watch your air time score go up. Use your power-ups to help you achieve the most airtime. You must reach 1,000,000 to finish the game. You can press ESC at ay time during the game to go back to the menu.", GUILayout.Width(Screen.width / 3 * 2 - 30));
				GUILayout.Label("Bonus Roundup (Challenge Game)", "sheader");
				GUILayout.Label("The aim of this challenge game is to collect all of the green, yellow and pink bonuses in the level as quickly as possible. You must collect all of the bonuses to finish the game. You can press ESC at ay time during the game to go back to the menu.", GUILayout.Width(Screen.width / 3 * 2 - 30));
			GUILayout.Label("How do I earn higher scores?", "sheader");
			GUILayout.Label("There are two ways of earning scores in StuntMANIA!pro. Collecting bonuses is the obvious way, but you can also perform tricks by spinning your car as fast as you can and staying airborne as long as you can. Spin my car? Yes, your spinout score will accumulate faster when your car is spinning faster, so you are encouraged to slam your car into things, jump off things and experiment a lot, but most importantly, just have fun!", GUILayout.Width(Screen.width / 3 * 2 - 30));
			GUILayout.Label("You can also now spin your car mid-air using the SHIFT + ARROW keys while your car is off the ground!", GUILayout.Width(Screen.width / 3 * 2 - 30));
			GUILayout.Label("In StuntMANIA!Pro 2.5 we have also added some cool new scoring features. You can now do wheelies and score points for them. Simply press SHIFT + UP ARROW while on the ground to get your car doing a wheelie.", GUILayout.Width(Screen.width / 3 * 2 - 30));
			GUILayout.Label("There are also some new additional ways of earning bonus points that we want you to find for yourself. They are worth a lot of points and some but not all can be performed in most levels.", GUILayout.Width(Screen.width / 3 * 2 - 30));
			GUILayout.Label("Bonuses", "header");
				GUILayout.Label("GRAVITY", "sheader");
				GUILayout.Label("Collect this powerup and then use your [ and ] keys to adjust gravity! Turning gravity down will give you more airtime and allow you to perform great tricks!", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("MIRROR", "sheader");
				GUILayout.Label("Instantly flip your cars direction 180 degrees... great for bonus pickups!", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("NITRO", "sheader");
				GUILayout.Label("Increase your speed for a limited time to gain extra lift off ramps and jumps. Your Nitro ability automatically replenishes over time so you never run out.", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("SUPERJUMP", "sheader");
				GUILayout.Label("Greatly increase your stunt cars jumping height to give you more airtime and further reach.", GUILayout.Width(Screen.width / 3 * 2 - 50));
				GUILayout.Label("TELEPORT", "sheader");
				GUILayout.Label("Instantly teleport to the most difficult part of each level. You only get three Teleports, so use them wisely.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.EndVertical();
			// Narrower screens wrap text onto more lines, so the height grows as the width
			// shrinks: 1024 x 768 gives 768 + 276 = 1044, while 1920 x 1080 gives 1080 - 620 =
			// 460.
			scrollHeight = Screen.height + (1300 - Screen.width);
			break;
		case 2:
			GUILayout.BeginVertical();
			GUILayout.Label("Steering Controls", "header");
			GUILayout.Label("If you find that your vehicle is not handling quite the way you like it you can change the steering sensitivity and the steering return", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Steering Sensitivity", "sheader");
			GUILayout.Label("Increasing the steering sensitivity will make your vehicle turn sharper and faster.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Steering Return", "sheader");
			GUILayout.Label("Increasing this option will make your vehicle straighten back up faster and snappier.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Sound & Music Controls", "header");
			GUILayout.Label("Under sound settings you have a choice of hearing just music, just sound, music and sound, or no sound at all. You also have a choice of 4 different music tracks.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Sound Settings", "sheader");
			GUILayout.Label("Allows you to change between hearing just music, just sound, music and sound or no sound at all.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Music Selection", "sheader");
			GUILayout.Label("Gives you a choice of 4 different music tracks.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Master Volume", "sheader");
			GUILayout.Label("Change the volume of sound in game.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Additional Sound Options", "header");
			GUILayout.Label("Turn Off Car Bump Sound", "sheader");
			GUILayout.Label("This will stop the bouncing sound you hear when the car goes over a bump or crashes into something.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Game Display Options", "header");
			GUILayout.Label("Rear View Mirror", "sheader");
			GUILayout.Label("Turning this option on will display a little window which will allow you to see behind you.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Speedometer", "sheader");
			GUILayout.Label("Turning this option on will bring up a gauge telling you how fast you are going.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("FPS Counter", "sheader");
			GUILayout.Label("This will show you how many frames per second your graphics card is achieving. If it falls below 40 frames per second try turning OFF some of these options:\nReal Shadows, Camera Motionblur, Camera Glow, Rear View Mirror.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Include Bonuses", "sheader");
			GUILayout.Label("Includes 100, 500 and 5000 point bonuses in levels for you to collect to increase your score.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Include Powerups", "sheader");
			GUILayout.Label("Includes nitro, mirror, superjump and teleport powerups in levels to help you achieve mega stunts.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Include Driving Obstacles", "sheader");
			GUILayout.Label("Includes obstacles like crates and witches hats in levels that you can drive into and push around.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Default Camera View", "sheader");
			GUILayout.Label("Selects the starting camera view when you start a game.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Camera Rotation Dampening", "sheader");
			GUILayout.Label("Selects wether to snap the main camera back quickly behind the car (dampening off) or keep the camera fairly loose as it travels around you (On - Default way the camera usually works).", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Saving Options", "header");
			GUILayout.Label("Save Scores on S3 Server", "sheader");
			GUILayout.Label("Turning this option on will save your scores to Quamelin’s global server, allowing you to compare your rank to other players around the world. You must have an active internet connection at the time of saving for this option to work. If this option is off, your scoreswill not be saved.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Game Visual Quality", "header");
			GUILayout.Label("Use Real Shadows", "sheader");
			GUILayout.Label("Calculates real-time shadows, this option can cause the game to perform slower.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Camera Motionblur", "sheader");
			GUILayout.Label("This option adds a nice motionblur effect, turning this option on may cause the game to perform slower.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Camera Glow", "sheader");
			GUILayout.Label("Turning this option on gives a nice glow effect, this option may also cause the game to perform slower.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Optimum Night Time Visuals", "sheader");
			GUILayout.Label("Turning this option on will override your other visual settings to give you optimal visuals and game-play for night mode.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Low Quality Lights", "sheader");
			GUILayout.Label("Will lower the visual quality of the lights in each level, but will improve speed performance in game.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Force Low Quality", "sheader");
			GUILayout.Label("This option is useful for older hardware, it lowers the visual quality in game but will improve speed performance in game.", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.EndVertical();
			// Same formula with a larger base for the longer options list: 1024 x 768 gives 768 +
			// 376 = 1144.
			scrollHeight = Screen.height + (1400 - Screen.width);
			break;
		case 3:
			GUILayout.BeginVertical();
			GUILayout.Label("System Details", "header");
			// SystemInfo values are read on every call rather than cached; they describe the
			// graphics hardware the game is running on.
			GUILayout.Label("Graphics Vendor:\t" + SystemInfo.graphicsDeviceVendor, "sheader", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Graphics Device:\t\t" + SystemInfo.graphicsDeviceName, "sheader", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("Graphics Version:\t" + SystemInfo.graphicsDeviceVersion, "sheader", GUILayout.Width(Screen.width / 3 * 2 - 50));
			// graphicsMemorySize is reported in megabytes, hence the "mb" suffix.
			GUILayout.Label("Graphics Memory:\t" + SystemInfo.graphicsMemorySize + "mb", "sheader", GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.Label("\nQuamelin Games Support Server", "header");
			// Shows either the downloaded response text or the connection failure message set by
			// GetNews.
			GUILayout.Label(txtNews, GUILayout.Width(Screen.width / 3 * 2 - 50));
			GUILayout.EndVertical();
			// Uses the same fixed height as tab 0, so long downloaded text beyond that height
			// cannot be scrolled into view.
			scrollHeight = Screen.height - 200;
			break;
		}
		// The scroll view must close before the group it was opened in.
		GUI.EndScrollView();
		GUI.EndGroup();
		
		// Drawn outside the group, so its position is in screen coordinates: 112 px from the right
		// edge and 45 px from the bottom.
		if (GUI.Button(new Rect(Screen.width - 112, Screen.height - 45, 100, 30), "Back To Menu")) {
			// Stops the fade-in, or an earlier fade-out, so that only one fade changes fader.
			StopCoroutine("doFader");
			// While the fade-out runs, the button can be pressed again, which restarts the
			// fade-out from 0.
			StartCoroutine("doFader", "OUT");
		}
		
		// Drawn last, so the overlay covers everything, including the back button, while it is
		// visible.
		if (fader > 0.0f) {
			Color gFade = GUI.color;
			// Only the alpha of the current GUI color changes, which tints the "black" style box
			// drawn next.
			gFade.a = fader;
			GUI.color = gFade;
			GUI.Box (new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
	}
	
	/// <summary>
	/// Makes one request when Start runs; the result is not refreshed while the screen stays open.
	/// </summary>
	public IEnumerator GetNews() {
		WWW www = new WWW("http://news.example/stuntmania/get_news.asp");
		// Suspends the coroutine until the request completes or fails, without blocking the frame
		// loop.
		yield return www;
		// A non-null error string means the request failed; a fixed message then replaces the news
		// text.
		if (www.error != null) {
			txtNews = "Unable to connect to the Quamelin News Server";
		} else {
			// data returns the response body as a string, and it is shown as is in tab 3.
			txtNews = www.data;
		}
		www = null;
	}
}
