// Plays the engine's part in the opening of the game: builds each scene's objects in code as the
// editor would, sends Start once, then Update every frame, and prints what the scripts did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Time.deltaTime = 1f / 60;

// The splash, then the menu with its Play button clicked, then the intro.
PlayUntilLoad(new GameObject("splash").AddComponent<splahser>());
var menu = new GameObject("menu").AddComponent<mnu>();
menu.playbutton = new GameObject("playbutton").AddComponent<Button>();
menu.gameObject.SendMessage("Start");
menu.playbutton.onClick.Invoke();
Console.WriteLine($"menu: Play clicked, build index {SceneManager.loadedBuildIndex} loaded");
PlayUntilLoad(new GameObject("intro").AddComponent<launcher>());

// Level 1 with the honey player.
var player = new GameObject("player");
player.AddComponent<Rigidbody>();
var honey = player.AddComponent<NewBehaviourScript>();
honey.ps = new GameObject("ps").AddComponent<ParticleSystem>();
honey.txt = new GameObject("honeytext").AddComponent<Text>();
honey.rigidB = new GameObject("ball").AddComponent<Rigidbody>();
honey.gameshield = new GameObject("gameshield");
honey.gamespear = new GameObject("gamespear");
honey.enemy = new GameObject("enemy");
honey.shield = new GameObject("shield");
honey.spear = new GameObject("spear");
var sphere = new GameObject("sphere_c").AddComponent<Collider>();
player.SendMessage("Start");

Input.SetAxis("Horizontal", 1);
Input.SetAxis("Vertical", 1);
for (int frame = 0; frame < 30; frame++)
{
    Frame();
}
Input.SetAxis("Horizontal", 0);
Input.SetAxis("Vertical", 0);
Console.WriteLine($"level 1: moved to {player.transform.position}, honey {honey.txt.text}");
Frame(KeyCode.LeftControl);
Frame();
var ball = GameObject.Find("ball(Clone)");
Console.WriteLine($"level 1: fired, {ball.name} at {ball.transform.position} moving {ball.GetComponent<Rigidbody>().velocity}");

player.SendMessage("OnTriggerEnter", sphere);
Frame();
Console.WriteLine($"level 1: hit by sphere_c, honey {honey.txt.text}");
player.SendMessage("OnCollisionEnter", new Collision { gameObject = honey.shield });
Console.WriteLine($"level 1: shield touched, shield gone {GameObject.Find("shield") == null}, gameshield shown {honey.gameshield.activeSelf}");
player.SendMessage("OnTriggerEnter", sphere);
Frame();
Console.WriteLine($"level 1: hit again behind the shield, honey {honey.txt.text}");
player.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("endone") });
Console.WriteLine($"level 1: endone touched, build index {SceneManager.loadedBuildIndex} loaded");

// One frame of the level: the keys held in it, then Update.
void Frame(params KeyCode[] keys)
{
    Input.SetKeys(keys);
    player.SendMessage("Update");
}

// Sends Start, then Update each frame until the script loads a scene.
static void PlayUntilLoad(MonoBehaviour script)
{
    SceneManager.loadedBuildIndex = -1;
    script.gameObject.SendMessage("Start");
    int frames = 0;
    while (SceneManager.loadedBuildIndex < 0)
    {
        script.gameObject.SendMessage("Update");
        frames++;
    }
    Console.WriteLine($"{script.name}: build index {SceneManager.loadedBuildIndex} loaded after {frames * Time.deltaTime:0.00} s");
}
