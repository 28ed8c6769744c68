// The start: plays the level's scene on the engine stand-in for 30 s, doing the player's shots and DF-GUI's clicks.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The GameObject constructor adds the object to Engine.objects, so from here on it takes part in
// frames, Find and GetComponentsInChildren; every object sits at y 0.
GameObject Make(string name, float x = 0, float z = 0)
{
    var o = new GameObject(name);
    o.transform.position = new Vector3(x, 0, z);
    return o;
}
// A soldier, its firing disabled in the scene.
GameObject Soldier(string name, float x, float z)
{
    var o = Make(name, x, z);
    o.AddComponent<NavMeshAgent>();
    o.AddComponent<Animation>();
    o.AddComponent<AudioSource>();
    // Engine.Frame skips disabled scripts, so enemyfires, which keeps replaying the gunshot, runs
    // only once something sets enabled back to true.
    o.AddComponent<enemyfires>().enabled = false;
    return o;
}

var bear = Make("Bear");
bear.AddComponent<Bear>();
// Both parts are parented to the bear, so bear.GetComponentsInChildren<Animation>() at frame 1
// returns just these two, because the bear itself has no Animation.
foreach (var part in new[] { "Head", "Body" }) Make(part).AddComponent<Animation>().transform.parent = bear.transform;

var truck = Make("PickUp", 0, -20);
truck.AddComponent<NavMeshAgent>();
var wheels = truck.AddComponent<Animation>();
// WheelsAnim is playing before the first frame, so the loop can report the first frame in which it
// is no longer playing.
wheels.Play("WheelsAnim");
var load = Make("Cube");
load.transform.parent = truck.transform;
load.active = false;
var pickUp = truck.AddComponent<PickUpMovement>();
pickUp.pickOrigin = Make("PickOrigin", 0, -13).transform;
pickUp.pickDest = Make("PickDest", 14, -13).transform;

// The level 4 soldiers 2-6, each with its post 7 units ahead.
var lvl4 = Enumerable.Range(2, 5).Select(n => Soldier("Lvl4Soldier" + n, n * 10, 20)).ToArray();
// Soldier n stands at (n*10, 20) and its post at (n*10, 27), for example soldier 3 at (30, 20)
// with its post at (30, 27).
Transform Post(int n) => Make("SoldiersDest" + n, n * 10, 27).transform;
lvl4[0].AddComponent<Soldier2Lvl4>().SoldiersDest = Post(2);
lvl4[1].AddComponent<Soldier3Lvl4>().SoldiersDest = Post(3);
lvl4[2].AddComponent<Soldier4Lvl4>().SoldiersDest = Post(4);
lvl4[3].AddComponent<Soldier5Lvl44>().SoldiersDest = Post(5);
lvl4[4].AddComponent<Soldier6Lvl44>().SoldiersDest = Post(6);

// The alert group: soldiers 1-6 and the player.
var alert = Enumerable.Range(0, 7).Select(n => n == 0 ? null : Soldier("Soldier" + n, n * 3, 40)).ToArray();
// With alert[0] null, index n is Soldier n, so each SoldierNMoves goes on Soldier N-1, whose
// destruction sets that script's static flag.
alert[1].AddComponent<Soldier2Moves>();
alert[2].AddComponent<Soldier3Moves>();
alert[3].AddComponent<Soldier4Moves>();
alert[4].AddComponent<Soldier5Moves>();
alert[5].AddComponent<Soldier6Moves>();
alert[2].AddComponent<Soldier2Movement>();
alert[3].AddComponent<Soldier3Movement>();
alert[4].AddComponent<Soldier4Movement>();
alert[5].AddComponent<Soldier5Movement>();
alert[6].AddComponent<Soldier6Movement>().sold6Origin = Make("Sold6Origin", 18, 47).transform;
var player = Make("Player", 0, 60);
// This is set after Make, which leaves the tag "Untagged"; FindGameObjectWithTag finds only an
// active object carrying this tag.
player.tag = "Player";

// The button loop at the end prints this source's isPlaying as the click sound.
var click = Make("Main Camera").AddComponent<AudioSource>();
var quit = Make("QuitPanelEvents").AddComponent<QuitPanelEvents>();
quit.MainMenuPanel = Make("MainMenuPanel").AddComponent<dfPanel>();
// The main menu starts hidden and the quit panel visible (the dfControl default), which is the
// state before any button is clicked.
quit.MainMenuPanel.IsVisible = false;
quit.QuitPanel = Make("QuitPanel").AddComponent<dfPanel>();

var said = new HashSet<string>();
// HashSet.Add returns false for a message already printed, so each message appears once, at the
// first frame its condition holds.
void Say(bool when, string what)
{
    if (when && said.Add(what)) System.Console.WriteLine($"{Time.time,4:F1} s  {what}");
}
// 300 frames of 0.1 s make the 30 s run.
for (int frame = 1; frame <= 300; frame++)
{
    Engine.Frame(0.1f);
    // By the end of the first frame each enabled script has had Start and one Update, so the idle
    // that each part plays and its start time are printed once here.
    if (frame == 1)
        foreach (var part in bear.GetComponentsInChildren<Animation>())
            foreach (var idle in new[] { "idle1_", "idle2_" }.Where(part.IsPlaying))
                Say(true, $"Bear {part.name} loops ({part.wrapMode}) {idle} from {part[idle].time:F2} s");
    // Frame 100 ends at 10 s and frame 150 at 15 s. There the shots destroy Soldier1 and then
    // Soldier5, and the stub's Destroy calls their OnDestroy at once.
    if (frame == 100 || frame == 150)
    {
        var shot = alert[frame == 100 ? 1 : 5];
        Say(true, "the player's shot kills " + shot.name);
        GameObject.Destroy(shot);
    }
    Say(load.active, "PickUp shows its load");
    Say(!wheels.IsPlaying("WheelsAnim"), "PickUp stops its wheels at PickDest");
    foreach (var soldier in lvl4)
    {
        // A z above 20 means the agent has left its start at z 20 and is heading for its post at z
        // 27.
        Say(soldier.transform.position.z > 20, soldier.name + " leaves for its post");
        Say(soldier.GetComponent<Animation>().IsPlaying("StandingFire"), soldier.name + " plays StandingFire at its post");
    }
    // Skip(2) leaves out the null entry and Soldier1.
    foreach (var soldier in alert.Skip(2))
    {
        var direct = player.transform.position - soldier.transform.position;
        Say(soldier.GetComponent<AudioSource>().isPlaying && soldier.GetComponent<Animation>().IsPlaying("StandingFire"), soldier.name + " opens fire");
        // An angle under 0.1 degrees counts as facing the player.
        Say(Quaternion.Angle(soldier.transform.rotation, Quaternion.LookRotation(direct)) < 0.1f, soldier.name + " faces the player");
    }
    Say(alert[6].GetComponent<Animation>().IsPlaying("CrouchRun"), "Soldier6 runs crouched to cover");
}

// Each button is a new control with that name, passed straight to OnClick as DF-GUI would pass it.
// The next line shows the click sound and the two panels afterwards.
foreach (var button in new[] { "NoButton", "RateUsButton", "YesButton" })
{
    System.Console.WriteLine("click " + button);
    quit.OnClick(Make(button).AddComponent<dfControl>(), new dfMouseEventArgs());
    System.Console.WriteLine($"  click sound: {click.isPlaying}, MainMenuPanel: {quit.MainMenuPanel.IsVisible}, QuitPanel: {quit.QuitPanel.IsVisible}");
}
