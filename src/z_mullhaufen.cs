/*
 * A Unity component that holds tuning values, score and menu state and GUI textures for a game.
 * Its shown logic covers a jump that sets upward speed and global gravity by a static mode, a
 * coroutine that turns that mode on for a timed span with a per-second countdown, and two helpers
 * that draw vertical and horizontal progress bars. The static fields are shared by every instance,
 * so a mode set in one place is seen by all.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class z_mullhaufen : MonoBehaviour {
    public LensFlare flare;
    public LensFlare flare2;
    private float rotSpeed;
    private float rotOffset;
    private float maxIntensity;
    public string twitterurl;
    public string facebookurl;
    public int gamehighscore;
    public int gamecoins;
    public int lastscore;
    public int scoresumme_level;
    public int gamesplayed;
    public AudioClip coinSound;
    private float normalizedSpeed;
    private Vector3 euler;
    public float turnSpeed;
    public float maxTurnLean;
    public float maxTilt;
    public float sensitivity;
    public int speed_camera;
    public int geradegestarten;
    public GameObject autoflugl;
    public Transform autoschatten;
    public Transform camerapointer;
    /// <summary>
    /// Static and not serialized, so it is never saved with the object; jump only acts while this
    /// is 0 and sets it to 1 on every call.
    /// </summary>
    [NonSerialized]
    public static int springsperre;
    [NonSerialized]
    public static int pausebutton;
    private int maxspeed;
    public float punkte;
    public float punktex;
    public Camera cam1play;
    public Camera cam2menu;
    [NonSerialized]
    public static int extramodus;
    public int extramodusdauer1;
    public GameObject sirene;
    public GameObject bgsound;
    public int zeigerating;
    public string cointext;
    public int adscounter;
    public DateTime epochStart;
    public double timestamp;
    public int interadscounter;
    public int lastpos;
    public float nextActionTime;
    public float nextActionTime2;
    public float nextwarte;
    public float nextwarte2;
    public float xmouseposDOWN1;
    public float ymouseposDOWN1;
    public float xmouseposDIFF1;
    public float ymouseposDIFF1;
    public int druckgenauigkeit;
    [NonSerialized]
    public static float fps;
    [NonSerialized]
    public static int coins;
    public GameObject star;
    public int extratime;
    public Texture2D icon;
    public GUIStyle customGuiStyle;
    public GUIStyle customGuiStyle2;
    public GUIStyle labelStyle;
    public GUIStyle highscoreStyle;
    public GUIStyle realhighscoreStyle;
    public Texture2D logo;
    public Texture2D twitter;
    public Texture2D fb;
    public Texture2D rategame;
    public Texture progressBackground;
    public Texture progressForground;
    public Texture progressBackgroundH;
    public Texture progressForgroundH;
    public float level;
    /// <summary>
    /// These defaults apply when the object is built; Unity then overwrites any serialized field
    /// that has a saved value.
    /// </summary>
    public z_mullhaufen() {
        rotSpeed = 13f;
        rotOffset = 30f;
        maxIntensity = 7.5f;
        twitterurl = string.Empty;
        facebookurl = string.Empty;
        normalizedSpeed = 0.2f;
        euler = Vector3.zero;
        turnSpeed = 10f;
        maxTurnLean = 50f;
        maxTilt = 50f;
        sensitivity = 10f;
        speed_camera = 95;
        maxspeed = 28;
        extramodusdauer1 = 20;
        cointext = string.Empty;
        // Since the epoch is 08:00 UTC on 1970-01-01, timestamp is Unix time minus 28800 seconds,
        // taken once at construction.
        epochStart = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        timestamp = (DateTime.UtcNow - epochStart).TotalSeconds;
        nextwarte = 5;
        nextwarte2 = 5;
        druckgenauigkeit = 5;
        level = 0.01f;
    }
    [NonSerialized]
    public static int coinrandom = 3;
    [NonSerialized]
    public static int mainmenu = 1;
    public virtual void Awake() {
    }
    public virtual void hideads() {
    }
    public virtual void showads() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    public virtual void jump() {
        if (springsperre == 0) {
            // The height is reset to 1.1 before any upward speed is given, so each jump starts
            // from the same height.
            Vector3 position = transform.localPosition;
            position.y = 1.1f;
            transform.localPosition = position;
            // Physics.gravity is global and affects every rigidbody. Mode 1 gives 11.5 up with
            // gravity -17, a higher and floatier jump than the 7.5 and -19 of modes 0 and 2. Any
            // other mode only resets the height.
            if (extramodus == 1) {
                Vector3 velocity = transform.rigidbody.velocity;
                velocity.y = 11.5f;
                transform.rigidbody.velocity = velocity;
                Physics.gravity = new Vector3(0f, -17f, 0f);
            }
            if (extramodus == 0 || extramodus == 2) {
                Vector3 velocity = transform.rigidbody.velocity;
                velocity.y = 7.5f;
                transform.rigidbody.velocity = velocity;
                Physics.gravity = new Vector3(0f, -19f, 0f);
            }
            lastpos = (int)Input.mousePosition.x;
        }
        springsperre = 1;
    }
    /// <summary>
    /// With extramodusdauer1 at 20: the star shows for 0.1 s, the touched object comes back 1 s
    /// later, then extratime counts 19 down to 1, one step per second, about 20.1 s in all. A
    /// duration of 1 or less skips the countdown.
    /// </summary>
    public virtual IEnumerator extramod(Collider other, int mod) {
        other.renderer.enabled = false;
        star.renderer.enabled = true;
        extramodus = mod;
        yield return new WaitForSeconds(0.1f);
        star.renderer.enabled = false;
        yield return new WaitForSeconds(1f);
        other.renderer.enabled = true;
        int i = extramodusdauer1 - 1;
        while (i > 0) {
            yield return new WaitForSeconds(1f);
            extratime = i;
            i--;
        }
        // The mode is read again at the end, so a change made by another call during the wait
        // decides whether gradstart runs.
        if (extramodus != 1) {
            StartCoroutine_Auto(gradstart());
        }
        extramodus = 0;
    }
    /// <summary>
    /// The fill is moved 15 down and 15 shorter. With size.y 100 and progress 0.5 it is 35 tall.
    /// </summary>
    public virtual void DrawProgress(Vector2 location, Vector2 size, float progress) {
        GUI.DrawTexture(new Rect(location.x, location.y, size.x, size.y), progressBackground);
        GUI.DrawTexture(new Rect(location.x, location.y + 15f, size.x, size.y * progress - 15f), progressForground);
    }
    public virtual void DrawProgressH(Vector2 location, Vector2 size, float progress) {
        // With size.x 200 and progress 0.5 the fill is 80 wide, inset 10 from the left and 2 from
        // top and bottom. Progress 0 gives -20, which becomes 0.01.
        float fillWidth = size.x * progress - 20f;
        // The negated test also catches NaN, which also gets the 0.01 width.
        if (!(fillWidth >= 0f)) {
            fillWidth = 0.01f;
        }
        GUI.DrawTexture(new Rect(location.x, location.y, size.x, size.y), progressBackgroundH);
        GUI.DrawTexture(new Rect(location.x + 10f, location.y + 2f, fillWidth, size.y - 4f), progressForgroundH);
    }
    public virtual void OnGUI() {
    }
    public virtual IEnumerator gradstart() {
        yield break;
    }
    public virtual IEnumerator PauseWaitResume(int pauseDelay) {
        yield break;
    }
    public virtual void Main() {
    }
}
