/*
 * Each test builds its scene's objects in code, wires the script's fields by hand, sends Start,
 * and then drives it with Frame, Send and Touch. Frame sets the keys held that frame before
 * sending Update. Send and Touch call a handler by name through SendMessage. The engine stubs keep
 * their state in statics, so the constructor resets input, the loaded build index and the frame
 * length before each test. Make records every object it creates so that Dispose can remove them,
 * and the next test's Find calls see only that test's objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, each building its scene's objects in code as the editor would.
public class JobTests : IDisposable
{
    /// <summary>
    /// Only objects created through Make are listed here. Objects a script creates, such as a fired
    /// clone, must be added by hand, as HoneyPlayerControls does.
    /// </summary>
    readonly List<GameObject> made = new List<GameObject>();

    public JobTests()
    {
        // Clears the axes and both key sets left by the last test, so the first Frame's keys count
        // as newly pressed.
        Input.ResetInputAxes();
        SceneManager.loadedBuildIndex = -1;
        Time.deltaTime = 0.02f;
    }

    // Takes this test's objects out of the scene, so that the next test finds only its own.
    public void Dispose() => made.ForEach(UnityEngine.Object.Destroy);

    GameObject Make(string name)
    {
        var gameObject = new GameObject(name);
        made.Add(gameObject);
        return gameObject;
    }

    T Make<T>(string name) where T : Component => Make(name).AddComponent<T>();

    /// <summary>
    /// The keys given replace the previous frame's set, so a key passed to two frames in a row is
    /// held in the second but not pressed down again.
    /// </summary>
    static void Frame(Component script, params KeyCode[] keys)
    {
        Input.SetKeys(keys);
        script.gameObject.SendMessage("Update");
    }

    /// <summary>
    /// The value becomes the handler's single argument; a handler without parameters is called with
    /// none.
    /// </summary>
    static void Send(Component script, string message, object value) => script.gameObject.SendMessage(message, value);

    static void Touch(Component script, GameObject other) => Send(script, "OnCollisionEnter", new Collision { gameObject = other });

    [Theory]
    [InlineData(typeof(splahser), 5, 4)]
    [InlineData(typeof(launcher), 77, 0)]
    [InlineData(typeof(tolvl2), 20, 1)]
    [InlineData(typeof(tolvl3), 15, 2)]
    [InlineData(typeof(tolvl4), 20, 3)]
    public void TimedSceneLoadsOnlyPastItsTime(Type script, float seconds, int buildIndex)
    {
        // AddComponent with a Type returns a plain Component, which is all Frame needs.
        var timer = Make("timer").AddComponent(script);
        // One frame lasting exactly the given time must not load yet. The next 0.01 s frame must
        // load, so the threshold lies between the two. For splahser: nothing at 5 s, build index 4
        // at 5.01 s.
        Time.deltaTime = seconds;
        Frame(timer);
        Assert.Equal(-1, SceneManager.loadedBuildIndex);
        Time.deltaTime = 0.01f;
        Frame(timer);
        Assert.Equal(buildIndex, SceneManager.loadedBuildIndex);
    }

    [Fact]
    public void MenuPlayButtonLoadsTheGame()
    {
        // The button is only wired into the script; clicking invokes whatever listeners the
        // script's Start added.
        var menu = Make<mnu>("menu");
        menu.playbutton = Make<Button>("playbutton");
        menu.gameObject.SendMessage("Start");
        menu.playbutton.onClick.Invoke();
        Assert.Equal(5, SceneManager.loadedBuildIndex);
    }

    NewBehaviourScript HoneyPlayer()
    {
        var player = Make("player");
        player.AddComponent<Rigidbody>();
        var script = player.AddComponent<NewBehaviourScript>();
        script.ps = Make<ParticleSystem>("ps");
        script.txt = Make<Text>("honeytext");
        script.rigidB = Make<Rigidbody>("ball");
        script.gameshield = Make("gameshield");
        script.gamespear = Make("gamespear");
        script.enemy = Make("enemy");
        script.shield = Make("shield");
        script.spear = Make("spear");
        // Start is sent only after every field is set, so anything Start reads is already in
        // place.
        player.SendMessage("Start");
        return script;
    }

    [Fact]
    public void HoneyPlayerControls()
    {
        var player = HoneyPlayer();
        Input.SetAxis("Horizontal", 1);
        // Space and B are pressed in the same first frame as the full Horizontal axis.
        Frame(player, KeyCode.Space, KeyCode.B);
        // Expected values with the defaults from the constructor: x is -8 × 0.02 = -0.16 and y is
        // 10 × 0.02 = 0.2.
        Assert.Equal(-8 * Time.fixedDeltaTime, player.transform.position.x, 5);
        Assert.Equal(10 * Time.deltaTime, player.transform.position.y, 5);
        Assert.True(player.ps.isPlaying);
        Assert.Equal("100", player.txt.text);

        Input.SetAxis("Horizontal", 0);
        // LeftControl is newly pressed here, and Space and B are released.
        Frame(player, KeyCode.LeftControl);
        Assert.False(player.ps.isPlaying);
        // The stub's Instantiate names a copy of the object called ball "ball(Clone)".
        var ball = GameObject.Find("ball(Clone)");
        // Added so that Dispose removes the clone as well.
        made.Add(ball);
        Assert.Equal(player.transform.position, ball.transform.position);
        Assert.Equal(new Vector3(0, 0, 1), ball.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void HoneyPlayerPickups()
    {
        var player = HoneyPlayer();
        var sphere = Make<Collider>("sphere_c");
        // The first hit is expected to lower the honeybar to 50.
        Send(player, "OnTriggerEnter", sphere);
        Assert.Equal(50, player.honeybar);

        Touch(player, player.shield);
        // The stub's Destroy removes the object from the scene list at once, so Find returns null
        // right after the touch.
        Assert.Null(GameObject.Find("shield"));
        Assert.True(player.gameshield.activeSelf);
        // A second hit after picking up the shield is expected to leave the honeybar at 50.
        Send(player, "OnTriggerEnter", sphere);
        Assert.Equal(50, player.honeybar);

        Assert.False(player.gamespear.activeSelf);
        Touch(player, player.spear);
        Assert.True(player.gamespear.activeSelf);
        Touch(player, player.enemy);
        Assert.Null(GameObject.Find("enemy"));
        Touch(player, Make("endone"));
        Assert.Equal(1, SceneManager.loadedBuildIndex);
    }

    [Fact]
    public void Player2DBreaksTheWallOnlyAfterTheShield()
    {
        var player = Make("player");
        player.AddComponent<Rigidbody2D>();
        var script = player.AddComponent<NewBehaviourScript1>();
        script.shield = Make("shield");
        script.wall = Make("wall");
        player.SendMessage("Start");
        Frame(script, KeyCode.RightArrow);
        // With RightArrow held for one frame, x is expected to be 4 × 0.02 = 0.08.
        Assert.Equal(4 * Time.deltaTime, script.transform.position.x, 5);

        // Touching the wall before the shield is expected to leave it standing.
        Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = script.wall });
        Assert.NotNull(GameObject.Find("wall"));
        Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = script.shield });
        Send(script, "OnCollisionEnter2D", new Collision2D { gameObject = script.wall });
        Assert.Null(GameObject.Find("wall"));
    }

    gameplay Fighter()
    {
        var player = Make("player");
        player.AddComponent<Animator>();
        var script = player.AddComponent<gameplay>();
        script.hp = Make<Text>("hp");
        script.eh = Make<Text>("eh");
        script.honey = Make("newH");
        script.wall = Make("wall");
        script.mamito = Make("mamito");
        script.defelectionweapon = Make("defelectionweapon");
        player.SendMessage("Start");
        return script;
    }

    [Fact]
    public void GameplayHealth()
    {
        var player = Fighter();
        // One Update with no keys, after which the texts are expected to show their starting
        // values.
        Frame(player);
        Assert.Equal("10", player.hp.text);
        Assert.Equal(Color.red, player.hp.color);
        Assert.Equal("25", player.eh.text);

        // Five events in a row, each checked only through their sum: from 10 before to 27 after
        // the next Update.
        Touch(player, player.honey);
        Assert.Null(GameObject.Find("newH"));
        Touch(player, Make("bat3"));
        Send(player, "OnTriggerEnter", Make<Collider>("bat5"));
        // Particle collisions pass a GameObject named like the emitter.
        Send(player, "OnParticleCollision", Make("Particle System"));
        Send(player, "OnParticleCollision", Make("Particle System2"));
        Frame(player);
        Assert.Equal("27", player.hp.text);
    }

    [Fact]
    public void GameplayShieldSpearWallAndMamito()
    {
        var player = Fighter();
        var animator = player.GetComponent<Animator>();
        Frame(player, KeyCode.E, KeyCode.F);
        Assert.True(animator.GetBool("shieldactive"));
        Assert.True(animator.GetBool("spearactive"));
        var emitter = Make("Particle System6");
        Send(player, "OnParticleCollision", emitter);
        Assert.True(player.defelectionweapon.activeSelf);
        // One hit from that emitter is expected to take mamitohealth to 24 and leave health at 10.
        Assert.Equal(24, player.mamitohealth);
        Assert.Equal(10, player.health);

        player.mamitohealth = 0;
        // E and F were also held in the last frame, so GetKey is true here but GetKeyDown is
        // false.
        Frame(player, KeyCode.E, KeyCode.F);
        Assert.False(animator.GetBool("spearactive"));
        Assert.NotNull(GameObject.Find("mamito"));
        Send(player, "OnParticleCollision", emitter);
        // Only E is held and F is released; E was held in the previous frame too.
        Frame(player, KeyCode.E);
        Assert.Null(GameObject.Find("mamito"));
        Assert.Null(GameObject.Find("defelectionweapon"));

        Touch(player, player.wall);
        Send(player, "OnCollisionExit", new Collision { gameObject = player.wall });
        // E was held in the previous frame as well, so it is not newly pressed, and the wall is
        // expected to stay after the exit.
        Frame(player, KeyCode.E);
        Assert.NotNull(GameObject.Find("wall"));
        Touch(player, player.wall);
        // No keys are held in this frame, so the E in the next frame counts as a new press.
        Frame(player);
        Assert.False(animator.GetBool("shieldactive"));
        Assert.NotNull(GameObject.Find("wall"));
        // E is newly pressed while the wall is still being touched, and the wall is expected to be
        // destroyed.
        Frame(player, KeyCode.E);
        Assert.Null(GameObject.Find("wall"));
    }

    [Fact]
    public void WalkMovesWithTheAnimatorAndLeavesTheLevel()
    {
        var walker = Make("walker");
        walker.AddComponent<Rigidbody>();
        var animator = walker.AddComponent<Animator>();
        var script = walker.AddComponent<walk>();
        walker.SendMessage("Start");
        Input.SetAxis("Vertical", 1);
        Frame(script);
        // With a Vertical axis of 1, x is expected to be 12 × 0.02 = 0.24.
        Assert.Equal(12 * Time.fixedDeltaTime, script.transform.position.x, 5);
        Assert.True(animator.enabled);
        Input.SetAxis("Vertical", 0);
        Frame(script);
        Assert.False(animator.enabled);

        // Each touched name is expected to load its own build index on the same walker.
        foreach (var (name, buildIndex) in new[] { ("shield", 6), ("endcy1", 7), ("endcy2", 8) })
        {
            Touch(script, Make(name));
            Assert.Equal(buildIndex, SceneManager.loadedBuildIndex);
        }
    }

    [Fact]
    public void AttackPoseHoldsLayerZeroAtAQuarter()
    {
        var posed = Make<attacjer>("posed");
        var animator = posed.gameObject.AddComponent<Animator>();
        // This one has no Animator, and the stub's GetComponent gives null for it; both scripts
        // must get through Start and Update.
        var bare = Make<attacjer>("bare");
        foreach (var script in new[] { posed, bare })
        {
            script.gameObject.SendMessage("Start");
            Frame(script);
        }
        // The stub's Play only records the normalized time per layer, so this reads back the value
        // the posed script passed for layer 0.
        Assert.Equal(0.25f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
    }
}
