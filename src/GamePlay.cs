/*
 * Runs the in-game HUD and menus through Unity's immediate-mode OnGUI: a health bar, a pause
 * button, a pause dialog, a game-over screen and a full-screen damage flash. The player's health
 * lives in the static playerHealth, which the enemy scripts lower directly. Each GUI pass turns
 * that value into a bar width and, once it reaches zero or below, switches to the game-over screen
 * and saves the best score. Pausing takes two steps: DrawGamePlayGUI sets isPause and stops time,
 * then later passes draw DrawPauseDialog until one of its buttons restores time.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Full health is 10000; OnGUI treats exactly this value as untouched and sizes the bar from
    /// currentHealth instead.
    /// </summary>
    public static float playerHealth = 10000;
    public static bool isGameOver = true;
    public Texture commando;
    public GameObject unityad;

    Texture damage;
    public static bool isGamePaused;
    public static bool isgameovers;
    public static int score;
    public Texture gameLevel;
    private int bestScore;
    public static bool isPause;
    public static bool isHideCrossOver;
    public GameObject heliActive;
    public GUISkin guiSkin;
    private Texture texPause;
    private Texture clockBG;
    private Texture texScore;
    private Texture texBest;
    private Texture clockFG;
    private Texture texBG;
    private Texture gameOver;
    private Texture gamePause;
    public Texture shootTex;
    public Texture zoomTex;
    public Texture texLevel1;
    public Texture levelCleared;
    public static bool isSnipper;
    private int timeReload;
    public static bool isReadarShow;
    public Texture texSnipper;
    public Texture snipper;
    public static bool isTextureFireZoom;
    /// <summary>
    /// Read from the screen on each use, so the dialogs that use SW and SH follow a change in
    /// resolution.
    /// </summary>
    float SW { get { return Screen.width; } }
    float SH { get { return Screen.height; } }
    float clockFGMaxWidth;
    /// <summary>
    /// Starts at 100 on a 0-100 scale while health is full, then holds the raw playerHealth on the
    /// 0-10000 scale once health drops; OnGUI picks the divisor to match.
    /// </summary>
    float currentHealth;
    float btnHealthX;
    float btnHealthY;
    float btnHealthWidth;
    float btnHealthHeight;
    /// <summary>
    /// Recomputed each GUI pass; with SH 1080, btnHealthWidth is 358.56, so full health gives
    /// 358.56 / 1.23 ≈ 291.5 and playerHealth 5000 gives about 145.8.
    /// </summary>
    float newBarWidth;
    /// <summary>
    /// Per instance, so the death interstitial shows at most once per scene load.
    /// </summary>
    public bool isDeathAds = true;
    public static bool levelClearEscPressed = false;


    public static AndroidJavaClass pluginClassP;
    public static AndroidJavaObject jObjectP;

    public MarineTroopHitDownToRun marinetroop;

    public MSPFps fpsController;

    public static bool isRedarShowing;
    /// <summary>
    /// Makes the pause dialog request its full-screen ad once per pause; cleared again on resume
    /// and in Start.
    /// </summary>
    bool showAds;
    void Update()
    {
    }
    /// <summary>
    /// Static fields keep their values across Application.LoadLevel, so the shared flags, score and
    /// both enemy hit-down flags are reset on each scene start.
    /// </summary>
    void Start()
    {
        showAds = false;
        isRedarShowing = false;
        levelClearEscPressed = false;
        MarineTroopHitDownToRun.isEnemyHitDown = MarineTroopHitDownToRun1.isEnemyHitDown = false;
        score = 0;
        loadResources();
        playerHealth = 10000;
        loadResources();
        // Needs clockFG already loaded; Resources.Load returns null for a missing asset, and
        // reading width would then throw.
        clockFGMaxWidth = clockFG.width;
        currentHealth = 100;
        // Bar sizes scale with screen height only, so the bar keeps its shape on any aspect ratio.
        btnHealthWidth = SH * 0.332f;
        btnHealthHeight = SH * 0.043f;
        btnHealthX = SH * 0.01f;
        btnHealthY = SH * 0.048f;

        // A missing key reads as an empty string, so only a stored "False" mutes; any other value
        // is rewritten as "True".
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }
        isPause = false;
        isgameovers = false;
    }
    void loadResources()
    {
        texPause = Resources.Load("Pause") as Texture;
        clockBG = Resources.Load("clockBG") as Texture;
        clockFG = Resources.Load("clockFG") as Texture;
        texBG = Resources.Load("texBG") as Texture;
        gamePause = Resources.Load("paused") as Texture;
        gameOver = Resources.Load("gameover") as Texture;
        zoomTex = Resources.Load("texzoom") as Texture;
        damage = Resources.Load("dmages") as Texture;
    }
    void ShowAdds()
    {
        isDeathAds = false;
    }

    IEnumerator dalaydamage()
    {
        // OnGUI starts one of these on every pass while attack2 is set, so the first to finish
        // clears the flag; an attacking enemy sets it again each frame, keeping the flash on.
        yield return new WaitForSeconds(0.7f);
        MarineTroopHitDownToRun.attack2 = false;
    }
    void OnGUI()
    {
        GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.59f, Screen.width * 0.18f, Screen.height * 0.30f), string.Empty, guiSkin.customStyles[21]);
        GUI.skin = guiSkin;

        // Font sizes follow screen width: 1920 wide gives 48 for style 2 and 192 for style 3.
        guiSkin.customStyles[2].fontSize = Screen.width / 40;
        guiSkin.customStyles[3].fontSize = Screen.width / 10;
        if (MarineTroopHitDownToRun.attack2 && !isPause && !isgameovers)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), damage);
            StartCoroutine(dalaydamage());
        }

        // While paused or dead the play HUD and fire button are hidden; the pause dialog or
        // game-over screen takes their place.
        if (!isPause && playerHealth > 0)
        {
            GUI.depth = 0;
            DrawGamePlayGUI();
            if (!isTextureFireZoom)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
            }
        }


        if (isPause && playerHealth > 0)
        {
            DrawPauseDialog();
        }





        guiSkin.customStyles[1].fontSize = Screen.width / 30;
        if (playerHealth > 0)
        {
            // Exact float compare: only untouched full health takes this branch, using the 0-100
            // currentHealth set in Start.
            if (playerHealth == 10000f)
            {
                newBarWidth = (currentHealth / 100) * btnHealthWidth / 1.23f;

            }
            else
            {
                // From the first loss on, currentHealth holds the raw value, so the divisor
                // switches to 10000.
                currentHealth = playerHealth;

                newBarWidth = (currentHealth / 10000) * btnHealthWidth / 1.23f;

            }
        }

        // Runs on every GUI pass after death, so the best-score check and game-over drawing repeat
        // each pass; only the ad is guarded, by isDeathAds.
        if (playerHealth <= 0)
        {
            isgameovers = true;
            fpsController.enabled = false;
            if (isDeathAds)
            {
                Admanager.showHZpInterstitial();
                isDeathAds = false;
            }

            print("Player Health Down");
            // GetInt returns 0 for a missing key, so any positive first score is stored.
            if (score > PlayerPrefs.GetInt("bestScore"))
            {
                bestScore = score;
                PlayerPrefs.SetInt("bestScore", bestScore);
                PlayerPrefs.Save();

            }
            GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
            GUI.DrawTexture(new Rect(SW * 0.16f, SH * 0.2f, SW * 0.65f, SH * 0.6f), gameOver);


            if (GUI.Button(new Rect(SW * 0.55f, SH * 0.5f, SH * 0.16f, SH * 0.13f), string.Empty, guiSkin.customStyles[18]))
            {
                // Time.timeScale is global and survives a scene load, so it is reset before
                // reloading; a clock stopped by pause would otherwise carry over.
                Time.timeScale = 1;
                fpsController.enabled = true;
                Application.LoadLevel(Application.loadedLevel);
                isgameovers = false;
            }
            if (GUI.Button(new Rect(SW * 0.32f, SH * 0.5f, SH * 0.16f, SH * 0.13f), string.Empty, guiSkin.customStyles[19]))
            {
                Time.timeScale = 1;
                // Level 0 is the first scene in the build settings.
                Application.LoadLevel(0);
                fpsController.enabled = true;
                isgameovers = false;
            }

        }

        // Called on every pass; DrawHealthBar itself returns early while paused or dead.
        DrawHealthBar();

    }

    void DrawHealthBar()
    {
        if (isPause || playerHealth <= 0)
            return;

        // The fill is drawn before the frame texture, so the frame paints over it.
        GUI.DrawTexture(new Rect(SH * 0.051f, SH * 0.065f + SH * 0.065f * 0.3f, newBarWidth, btnHealthHeight - btnHealthHeight * 1.6f), clockFG);
        GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
    }

    /// <summary>
    /// Drawn on every GUI pass while paused, re-setting the pause flags and slider sizes each time.
    /// </summary>
    void DrawPauseDialog()
    {
        isGamePaused = true;
        isRedarShowing = true;
        isHideCrossOver = false;
        isReadarShow = true;
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
        GUI.DrawTexture(new Rect(SW * 0.16f, SH * 0.2f, SW * 0.65f, SH * 0.6f), gamePause);
        // Resume undoes what DrawGamePlayGUI set: time scale, controller and pause flags.
        if (isPause && GUI.Button(new Rect(SW * 0.44f, SH * 0.42f, SH * 0.16f, SH * 0.13f), string.Empty, guiSkin.customStyles[17]))
        {
            AudioListener.volume = 1;
            isReadarShow = false;
            isGamePaused = false;
            isPause = false;
            Time.timeScale = 1;
            isRedarShowing = false;
            fpsController.enabled = true;

            showAds = false;
            isHideCrossOver = false;

        }
        // Restart reloads the current scene, with the activity indicator started by Load showing
        // during the load.
        if (GUI.Button(new Rect(SW * 0.58f, SH * 0.42f, SH * 0.16f, SH * 0.13f), string.Empty, guiSkin.customStyles[18]))
        {
            Time.timeScale = 1;
            AudioListener.volume = 1;

            StartCoroutine(Load());
            isPause = false;
            print("Restart");
            isHideCrossOver = false;
            fpsController.enabled = true;
            Application.LoadLevel(Application.loadedLevel);
            unityad.SetActive(false);
        }
        if (GUI.Button(new Rect(SW * 0.29f, SH * 0.42f, SH * 0.16f, SH * 0.13f), string.Empty, guiSkin.customStyles[19]))
        {
            Time.timeScale = 1;
            isGamePaused = false;
            StartCoroutine(Load());
            Application.LoadLevel(0);
            fpsController.enabled = true;
            unityad.SetActive(false);
        }
        // Requests the full ad on the first pass of each pause only.
        if (showAds == false)
        {


            Admanager.ShowAdmobFull();

            Admanager.AdmobLoad();
            showAds = true;
        }



    }

    void DrawGamePlayGUI()
    {

        // The Escape key, which Unity also reports for the Android back key, acts like the button.
        if (GUI.Button(new Rect(SW * 0.85f, SH * 0.02f, SW * 0.12f, SH * 0.15f), string.Empty, guiSkin.customStyles[20]) || Input.GetKeyDown(KeyCode.Escape))
        {
            // Time scale 0 stops deltaTime-driven movement and WaitForSeconds coroutines, but
            // OnGUI keeps running, so the pause dialog still responds.
            Time.timeScale = 0;
            isPause = true;
            fpsController.enabled = false;
            isHideCrossOver = true;
        }
    }
    IEnumerator Load()
    {
        // Shows the handheld activity indicator for the scene load that follows; the zero-second
        // wait just lets the coroutine end.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
