using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this clears the statics that earlier tests
    /// leave set.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        spiel.gameover = false;
        spiel.leben = true;
        z_mullhaufen.springsperre = z_mullhaufen.extramodus = 0;
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static void Steps(float seconds)
    {
        // Runs whole 60 Hz frames, e.g. Steps(0.1f) is 6 frames and Steps(9.8f) is 588. The
        // rounding keeps float products such as 0.1f * 60 from losing a frame.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step(1 / 60f);
    }

    [Fact]
    public void WalkerMovesAndJumpsOnTheGroundAndKeepsItsCourseInTheAir()
    {
        var walker = Add<FPSWalker>("walker");
        Engine.Step(1 / 60f);
        Input.axes["Horizontal"] = 1;
        Steps(1);
        // Axis 1 for 60 frames means 6 units per second on the ground.
        Assert.Equal(6, walker.transform.position.x, 2);
        Input.buttons.Add("Jump");
        Engine.Step(1 / 60f);
        Assert.True(walker.transform.position.y > 0);
        // The input is reversed while airborne, yet x still grows by 6 * 0.1 = 0.6, so the course
        // taken at the jump is kept.
        Input.axes["Horizontal"] = -1;
        float x = walker.transform.position.x;
        Steps(0.1f);
        Assert.Equal(x + 0.6f, walker.transform.position.x, 2);
    }

    [Fact]
    public void WaterShowsTheNearObjectOnlyWhileInsideTheTrigger()
    {
        var water = Add<ShowOnlyOneWaterObject>("water");
        var near = Add<Renderer>("near");
        var far = Add<Renderer>("far");
        water.nearWaterObject = near.gameObject;
        water.farWaterObject = far.gameObject;
        Engine.Step(1 / 60f);
        Assert.Equal((false, true), (near.enabled, far.enabled));
        water.gameObject.SendMessage("OnTriggerEnter", null);
        Assert.Equal((true, false), (near.enabled, far.enabled));
        water.gameObject.SendMessage("OnTriggerExit", null);
        Assert.Equal((false, true), (near.enabled, far.enabled));
    }

    static caraix Traffic(float x, Component player)
    {
        var parent = new GameObject("traffic");
        parent.transform.position = new Vector3(x, 0, 0);
        // A yaw of 90 degrees turns the car's forward direction onto +x, which is the axis Drive
        // measures.
        parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        var car = Add<caraix>("traffic car");
        car.transform.parent = parent.transform;
        car.gameObject.AddComponent<BoxCollider>();
        car.gameObject.tag = "Car";
        car.play = player.transform;
        car.subwayextraspeed = 5;
        return car;
    }

    static float Drive(caraix car)
    {
        float x = car.transform.position.x;
        Engine.Step(1 / 60f);
        // The x change over one frame times 60 gives units per second.
        return (car.transform.position.x - x) * 60;
    }

    [Fact]
    public void TrafficDrivesAndStopsOnlyBehindAnObstacle()
    {
        var player = Add<Rigidbody>("player");
        player.transform.position = new Vector3(0, 0, 50);
        var car = Traffic(0, player);
        var wall = Add<BoxCollider>("wall");
        wall.transform.position = new Vector3(12, 0, 0);
        Assert.InRange(Drive(car), 19.99f, 34.01f);
        // A wall 8 units ahead stops the car, while at 12 units it only sets the speed somewhere
        // in 20..34.
        wall.transform.position = car.transform.position + new Vector3(8, 0, 0);
        Assert.Equal(0, Drive(car));
        // Objects named "collider" or "checkpoint", or tagged "Car", are not treated as obstacles.
        wall.gameObject.name = "collider";
        Assert.Equal(20, Drive(car), 1);
        wall.gameObject.name = "checkpoint";
        Assert.Equal(20, Drive(car), 1);
        wall.gameObject.name = "wall";
        wall.gameObject.tag = "Car";
        Assert.Equal(20, Drive(car), 1);
    }

    [Fact]
    public void TrafficFarBehindThePlayerIsPutAheadOfIt()
    {
        var player = Add<Rigidbody>("player");
        player.transform.position = new Vector3(1000, 0, 0);
        var car = Traffic(400, player);
        Engine.Step(1 / 60f);
        // The car starts at 400, 600 units behind the player at 1000, and is expected to be moved
        // to 1400.
        Assert.Equal(1400, car.transform.position.x);
    }

    [Fact]
    public void OnlyAHardHitFromThePlayerPushesItBackAndPlaysTheSound()
    {
        var horn = Add<AudioSource>("audio2");
        var player = Add<Rigidbody>("player");
        player.gameObject.tag = "Player";
        player.transform.position = new Vector3(0, 0, 50);
        player.velocity = new Vector3(50, 0, 0);
        var car = Traffic(0, player);
        Engine.Step(1 / 60f);
        Collision Hit(float speed) => new Collision
        {
            gameObject = player.gameObject,
            contacts = new[] { new ContactPoint(new Vector3(-1, 0, 0)) },
            relativeVelocity = new Vector3(-speed, 0, 0),
        };
        // A relative speed of 20 changes nothing. At 30, the player's x velocity is halved from 50
        // to 25 and the sound starts.
        car.gameObject.SendMessage("OnCollisionEnter", Hit(20));
        Assert.Equal((50f, false), (player.velocity.x, horn.isPlaying));
        car.gameObject.SendMessage("OnCollisionEnter", Hit(30));
        Assert.Equal(25, player.velocity.x, 3);
        Assert.True(horn.isPlaying);
        // After the hit the car drives at 5 until about 10 s have passed, then at 35.
        Assert.Equal(5, Drive(car), 1);
        Steps(9.8f);
        Assert.Equal(5, Drive(car), 1);
        Steps(0.2f);
        Assert.Equal(35, Drive(car), 1);
    }

    [Fact]
    public void FakeCarShowsInnenFirstThenSwitches()
    {
        var car = Add<carfakewechsel>("car");
        car.ausen = new GameObject("ausen");
        car.innen = new GameObject("innen");
        car.innen.SetActiveRecursively(false);
        Steps(0.1f);
        Assert.Equal((false, true), (car.ausen.activeSelf, car.innen.activeSelf));
        car.fakecar();
        Assert.Equal((true, false), (car.ausen.activeSelf, car.innen.activeSelf));
        car.fakecar();
        Assert.Equal((false, true), (car.ausen.activeSelf, car.innen.activeSelf));
    }

    [Fact]
    public void CountdownShowsTheRestBlinksInTheLastMinuteAndEndsTheGame()
    {
        var text = Add<Text>("countdown");
        var clock = text.gameObject.AddComponent<countdown>();
        clock.im = Add<Image>("image");
        clock.countDownSeconds = 70;
        Engine.Step(1 / 60f);
        // 70 seconds are shown as minutes and seconds. After 10.5 s the display reads "00:59", and
        // below a minute the colour turns red-ish and the image takes the same colour.
        Assert.Equal(("01:10", Color.white), (text.text, text.color));
        Steps(10.5f);
        Assert.Equal("00:59", text.text);
        Assert.True(text.color.g < 1 && text.color.r == 1);
        Assert.Equal(text.color, clock.im.color);
        Assert.False(spiel.gameover);
        Steps(59);
        Assert.True(spiel.gameover);
    }

    [Fact]
    public void GridMovesTheFarColumnOrRowAndKeepsMapInNameOrder()
    {
        var tiles = new GameObject[9];
        for (int k = 0; k < 9; k++)
        {
            tiles[k] = Add<BoxCollider>((k + 1).ToString()).gameObject;
            // Tile k is named k+1 and placed at x = 2 - k/3, z = k%3. For example, "4" sits at
            // (1,0,0) and "9" at (0,0,2).
            tiles[k].transform.localPosition = new Vector3(2 - k / 3, 0, k % 3);
        }
        var grid = Add<g>("pointer");
        grid.map = tiles;
        Engine.Step(1 / 60f);
        void Expect(float dx, float dz)
        {
            for (int k = 0; k < 9; k++)
            {
                // Index order must still match the names after tiles are moved.
                Assert.Equal((k + 1).ToString(), grid.map[k].name);
                Assert.Equal(new Vector3(2 - k / 3 + dx, 0, k % 3 + dz), grid.map[k].transform.localPosition);
            }
        }
        grid.gameObject.SendMessage("OnTriggerStay", GameObject.Find("4").GetComponent<BoxCollider>());
        Expect(0, -1);
        grid.gameObject.SendMessage("OnTriggerStay", GameObject.Find("9").GetComponent<BoxCollider>());
        Expect(-1, 0);
    }

    [Fact]
    public void GearIsLiftedWithTransmis()
    {
        var gear = Add<geardestroy>("gear");
        Engine.Step(1 / 60f);
        Assert.Equal(2, gear.transform.position.y);
    }

    [Fact]
    public void PointerFollowsTheTruckOnXAndZ()
    {
        var truck = new GameObject("truck");
        truck.transform.position = new Vector3(5, 3, 7);
        var pointer = Add<infworldpointer>("pointer");
        pointer.truck = truck.transform;
        pointer.transform.position = new Vector3(0, 1, 0);
        Engine.Step(1 / 60f);
        // Only x and z are copied from the truck; the pointer keeps its own y of 1.
        Assert.Equal(new Vector3(5, 1, 7), pointer.transform.position);
    }

    [Fact]
    public void CrashCostsOneLifeAfterTheFirstSecondsAndTheLastEndsTheGame()
    {
        var text = Add<Text>("leben");
        var lives = text.gameObject.AddComponent<leben>();
        lives.im = Add<Image>("image");
        lives.zeitdauerlebenrot = 2;
        // A crash within the first second is ignored: the count stays at 3 and the flag is set
        // back.
        spiel.leben = false;
        Steps(1);
        Assert.Equal((3, true), (lives.v, spiel.leben));
        Steps(2.5f);
        spiel.leben = false;
        Steps(1);
        Assert.Equal((2, false), (lives.v, spiel.leben));
        // The text stays coloured for zeitdauerlebenrot (2 s) after a loss, then returns to white.
        Assert.NotEqual(Color.white, text.color);
        Steps(1.1f);
        Assert.Equal((2, true, Color.white), (lives.v, spiel.leben, text.color));
        lives.v = 1;
        spiel.leben = false;
        Steps(0.05f);
        Assert.True(spiel.gameover);
    }

    [Fact]
    public void CarTakesItsColourIsPutBackAboveTheLimitAndCrashesOnACube()
    {
        spiel.colorcar = 1;
        var car = Add<maincaruntergrenze>("car");
        car.untergrenze = -10;
        car.carmat = new Material();
        car.carmat2 = new Material();
        car.tex = new Texture[] { new(), new() };
        car.tex2 = new Texture[] { new(), new() };
        car.transform.position = new Vector3(3, -11, 4);
        car.transform.rotation = Quaternion.Euler(30, 90, 10);
        Engine.Step(1 / 60f);
        Assert.Same(car.tex[1], car.carmat.mainTexture);
        Assert.Same(car.tex2[1], car.carmat2.mainTexture);
        // Falling below untergrenze (-10) puts the car back at y -8 and keeps only its yaw.
        Assert.Equal((new Vector3(3, -8, 4), Quaternion.Euler(0, 90, 0)), (car.transform.position, car.transform.rotation));
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Road") });
        Assert.True(spiel.leben);
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Cube") });
        Assert.False(spiel.leben);
    }

    static Text Run(float speed, int frames)
    {
        // Each run starts from an empty engine, so score objects from earlier runs are gone.
        Engine.Reset();
        var car = new GameObject("car");
        var body = Add<Rigidbody>("body");
        body.transform.parent = car.transform;
        body.velocity = new Vector3(speed, 0, 0);
        var text = Add<Text>("score");
        text.gameObject.AddComponent<score>().carrid = car;
        Steps(frames / 60f);
        return text;
    }

    static string Highscore()
    {
        Engine.Reset();
        var text = Add<Text>("highscore");
        text.gameObject.AddComponent<readhighscore>();
        Engine.Step(1 / 60f);
        return text.text;
    }

    [Fact]
    public void ScoreGrowsWithSpeedAndOnlyABetterOneIsShownAsHighscore()
    {
        // The stored highscore starts below the score reached, so it should be replaced by 9. The
        // later weaker run with speed 10 must not lower it.
        PlayerPrefs.SetInt("highscore", 3);
        var text = Run(50, 10);
        Assert.Equal(("Score: 5", 5), (text.text, spiel.score));
        text.GetComponent<score>().carrid.transform.GetChild(0).rigidbody.velocity = new Vector3(80, 0, 0);
        Engine.Step(1 / 60f);
        Assert.Equal(("Score: 9", 9), (text.text, spiel.score));
        // With timeScale 0 the score does not change.
        Time.timeScale = 0;
        Engine.Step(1 / 60f);
        Assert.Equal(("Score: 9", 9), (text.text, spiel.score));
        Assert.Equal("Highscore: 9", Highscore());
        Run(10, 10);
        Assert.Equal("Highscore: 9", Highscore());
    }

    [Fact]
    public void JumpLaunchesByModeOnceUntilTheLockIsCleared()
    {
        var car = Add<Rigidbody>("car");
        var z = car.gameObject.AddComponent<z_mullhaufen>();
        z.jump();
        Assert.Equal((1.1f, 7.5f, -19f), (car.transform.localPosition.y, car.velocity.y, Physics.gravity.y));
        car.velocity = Vector3.zero;
        // springsperre is still set from the first jump, so this jump is ignored.
        z.jump();
        Assert.Equal(0, car.velocity.y);
        z_mullhaufen.springsperre = 0;
        z_mullhaufen.extramodus = 1;
        z.jump();
        Assert.Equal((11.5f, -17f), (car.velocity.y, Physics.gravity.y));
    }

    [Fact]
    public void ExtraModeHidesTheItemFlashesTheStarAndEndsAfterItsCountdown()
    {
        var z = Add<z_mullhaufen>("car");
        var star = Add<Renderer>("star");
        star.enabled = false;
        z.star = star.gameObject;
        z.extramodusdauer1 = 3;
        var item = Add<BoxCollider>("item");
        var shown = item.gameObject.AddComponent<Renderer>();
        z.StartCoroutine(z.extramod(item, 1));
        Assert.Equal((false, true, 1), (shown.enabled, star.enabled, z_mullhaufen.extramodus));
        Steps(0.15f);
        // The star is on at the start and off 0.15 s later. The item stays hidden for just over a
        // second, and extramodus only returns to 0 after extramodusdauer1 (3 s).
        Assert.Equal((false, false), (shown.enabled, star.enabled));
        Steps(1);
        Assert.Equal((true, 1), (shown.enabled, z_mullhaufen.extramodus));
        Steps(2);
        Assert.Equal((0, 1), (z_mullhaufen.extramodus, z.extratime));
    }

    [Fact]
    public void ProgressBarsDrawTheirRects()
    {
        var z = Add<z_mullhaufen>("hud");
        z.progressBackground = new Texture();
        z.progressForground = new Texture();
        z.progressBackgroundH = new Texture();
        z.progressForgroundH = new Texture();
        z.DrawProgress(new Vector2(10, 20), new Vector2(100, 200), 0.5f);
        z.DrawProgressH(new Vector2(10, 20), new Vector2(200, 30), 0.5f);
        z.DrawProgressH(new Vector2(10, 20), new Vector2(200, 30), 0.05f);
        Assert.Equal(new[]
        {
            (new Rect(10, 20, 100, 200), z.progressBackground), (new Rect(10, 35, 100, 85), z.progressForground),
            (new Rect(10, 20, 200, 30), z.progressBackgroundH), (new Rect(20, 22, 80, 26), z.progressForgroundH),
            (new Rect(10, 20, 200, 30), z.progressBackgroundH), (new Rect(20, 22, 0.01f, 26), z.progressForgroundH),
        }, GUI.drawn);
    }
}
