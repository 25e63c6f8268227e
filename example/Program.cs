// The host's part for one scene of the game: builds the scene in code, as its scene file would, steps
// its frames on the Unity engine stand-in, moves the car and sends the messages that the stand-in
// cannot compute. Everything that it prints, the scripts compute.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Each call makes a new object with one component; a component that needs another on the same
// object gets it through AddComponent on that object's gameObject.
static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
static void Say(string line) => Console.WriteLine($"{Time.time,5:0.0} s  {line}");

// HUD
var clockText = Add<Text>("countdown");
// countdown reads the Text on its own object in Start, so it must share an object with clockText.
var clock = clockText.gameObject.AddComponent<countdown>();
clock.im = Add<Image>("countdown image");
clock.countDownSeconds = 70;
var livesText = Add<Text>("leben");
livesText.gameObject.AddComponent<leben>().im = Add<Image>("leben image");
var car = new GameObject("car");
var scoreText = Add<Text>("score");
// score takes the car's first child as the body with the Rigidbody, so body must be the first
// child parented under car.
scoreText.gameObject.AddComponent<score>().carrid = car;
Add<gameover>("gameover").txt = Add<Text>("gameover text");

// Player car: a root with its body
var body = Add<Rigidbody>("body");
body.transform.parent = car.transform;
body.gameObject.tag = "Player";
body.velocity = new Vector3(50, 0, 0);
var carBox = body.gameObject.AddComponent<BoxCollider>();
var bounds = body.gameObject.AddComponent<maincaruntergrenze>();
bounds.untergrenze = -10;
bounds.carmat = new Material();
bounds.carmat2 = new Material();
// Two entries each, enough for spiel.colorcar 0 or 1, since Start indexes both arrays with it.
bounds.tex = new Texture[] { new(), new() };
bounds.tex2 = new Texture[] { new(), new() };
var z = body.gameObject.AddComponent<z_mullhaufen>();
var star = Add<Renderer>("star");
star.enabled = false;
z.star = star.gameObject;
var fake = body.gameObject.AddComponent<carfakewechsel>();
fake.ausen = new GameObject("ausen");
fake.innen = new GameObject("innen");
// Chained assignment: innen is parented to body first, then ausen gets the same parent.
fake.ausen.transform.parent = fake.innen.transform.parent = body.transform;
var gear = Add<geardestroy>("gear");

// World: tiles 1 2 3 on top (highest x), 1 4 7 on the left (lowest z), below the road
var world = new GameObject("world");
world.transform.position = new Vector3(0, -5, 0);
var tiles = new GameObject[9];
for (int k = 0; k < 9; k++)
{
    // Tiles are named "1" to "9", which GameObject.Find("6") below depends on.
    tiles[k] = Add<BoxCollider>((k + 1).ToString()).gameObject;
    tiles[k].transform.parent = world.transform;
    // k / 3 picks the row and k % 3 the column: tile 6 (k 5) sits at x 1, z 2.
    tiles[k].transform.localPosition = new Vector3(2 - k / 3, 0, k % 3);
}
var pointer = Add<infworldpointer>("pointer");
pointer.truck = body.transform;
pointer.gameObject.AddComponent<g>().map = tiles;

// Traffic, heading along x
var traffic = new List<caraix>();
foreach (float x in new[] { 60f, -600f })
{
    var parent = new GameObject("traffic");
    parent.transform.position = new Vector3(x, 0, 0);
    // A 90 degree turn about y maps local forward (0, 0, 1) to +x, the road direction.
    parent.transform.rotation = Quaternion.Euler(0, 90, 0);
    var ai = Add<caraix>("traffic car");
    ai.transform.parent = parent.transform;
    ai.gameObject.tag = "Car";
    ai.gameObject.AddComponent<BoxCollider>();
    ai.play = body.transform;
    traffic.Add(ai);
}
var horn = Add<AudioSource>("audio2");

// Water, a walker and a power-up beside the road
var water = Add<ShowOnlyOneWaterObject>("water");
var nearWater = Add<Renderer>("near water");
var farWater = Add<Renderer>("far water");
water.nearWaterObject = nearWater.gameObject;
water.farWaterObject = farWater.gameObject;
var walker = Add<FPSWalker>("walker");
Input.axes["Vertical"] = 1;
var powerup = Add<BoxCollider>("powerup");
powerup.gameObject.AddComponent<Renderer>();
powerup.transform.position = new Vector3(0, 0, 20);

// Lerp from white to red lowers green by the blend factor, so 1 - g recovers it: green 0.4 prints
// "red 0.60".
string Tint(Graphic graphic) => graphic.color == Color.white ? "white" : $"red {1 - graphic.color.g:0.00}";
string Water() => $"near water shows {nearWater.enabled}, far water shows {farWater.enabled}";
var events = new List<(float time, Action act)>
{
    (0.5f, () => Say($"gear at y {gear.transform.position.y}; ausen {fake.ausen.activeSelf}, innen {fake.innen.activeSelf}; {Water()}")),
    (1, () => { z.jump(); Say($"jump: velocity y {body.velocity.y}, gravity {Physics.gravity.y}"); }),
    (4, () => { body.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Cube") }); Say("the car hits a Cube"); }),
    (5, () =>
    {
        // SendMessage reaches every script on pointer that declares OnTriggerStay.
        pointer.gameObject.SendMessage("OnTriggerStay", GameObject.Find("6").GetComponent<BoxCollider>());
        Say("pointer in tile 6, tiles now: " + string.Join(" ", Array.ConvertAll(tiles, t => $"{t.name}@{t.transform.localPosition.x},{t.transform.localPosition.z}")));
    }),
    (6, () => { water.gameObject.SendMessage("OnTriggerEnter", carBox); Say("the car enters the water: " + Water()); }),
    (8, () => { water.gameObject.SendMessage("OnTriggerExit", carBox); Say("the car leaves the water: " + Water()); }),
    (10, () => { fake.fakecar(); Say($"fakecar: ausen {fake.ausen.activeSelf}, innen {fake.innen.activeSelf}"); }),
    (12, () =>
    {
        // The coroutine runs up to its first wait at once, so the mode and the star are already
        // set when the line below prints.
        z.StartCoroutine(z.extramod(powerup, 1));
        Say($"the car drives through a power-up: mode {z_mullhaufen.extramodus}, star {star.enabled}, power-up shows {powerup.renderer.enabled}");
    }),
    (15, () =>
    {
        traffic[0].gameObject.SendMessage("OnCollisionEnter", new Collision
        {
            gameObject = body.gameObject,
            contacts = new[] { new ContactPoint(new Vector3(-1, 0, 0)) },
            relativeVelocity = new Vector3(-30, 0, 0),
        });
        Say($"a traffic car hits the car hard: velocity x {body.velocity.x:0.0}, audio2 playing {horn.isPlaying}");
    }),
};

// A jump of more than 100 in one frame counts as the car being put somewhere new, not as driving.
var lastX = traffic.ConvertAll(ai => ai.transform.position.x);
float hud = 0;
// countdown sets the flag once its truncated rest reaches 0, which with 70 seconds comes about 69
// seconds in.
while (!spiel.gameover)
{
    Engine.Step(1 / 60f);
    // The frame step simulates no physics, so the host moves the body by its x velocity.
    body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, 0, 0);
    // FindAll returns a separate list, so removing from events while looping over it is allowed.
    foreach (var e in events.FindAll(e => e.time <= Time.time)) { events.Remove(e); e.act(); }
    for (int i = 0; i < traffic.Count; i++)
    {
        float x = traffic[i].transform.position.x;
        if (Math.Abs(x - lastX[i]) > 100)
            Say($"traffic car {i + 1} put {(x > body.transform.position.x ? "ahead of" : "behind")} the car, at x {x:0}");
        lastX[i] = x;
    }
    // The first frame already passes 0, so the HUD prints at once and then every 10 seconds.
    if (Time.time >= hud)
    {
        Say($"{clockText.text} ({Tint(clockText)}) | lives {livesText.text} ({Tint(livesText)}) | {scoreText.text} | mode {z_mullhaufen.extramodus} | walker z {walker.transform.position.z:0}");
        hud += 10;
    }
}
Say($"game over, {scoreText.text}");

// Second scene: the highscore
Engine.Reset();
var high = Add<Text>("highscore");
high.gameObject.AddComponent<readhighscore>();
// One step runs Awake, Start and one Update for each new script.
Engine.Step(1 / 60f);
Console.WriteLine(high.text);
