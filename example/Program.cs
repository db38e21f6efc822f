// The engine's part: builds the scene, steps it and feeds it the player's keys.
using UnityEngine;

/// <summary>
/// Wires five objects together, then acts as the engine: each Step runs the scripts, moves the
/// player and raises contact, trigger and visibility messages.
/// </summary>
public class Scene
{
    public GameObject player = new() { tag = "Player" }, feet = new(), floor = new() { tag = "Ground" }, obstacle = new(), camera = new();
    public Rigidbody2D body;
    public Animator animator;
    bool onFloor, inObstacle;

    public Scene()
    {
        body = player.AddComponent<Rigidbody2D>();
        animator = player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<scr_Player_Controller>().speed = 75;
        feet.transform.parent = player.transform;
        feet.AddComponent<scr_Check_Ground>();
        obstacle.transform.position = new(5, 0, 0);
        obstacle.AddComponent<scr_Obstaculo>();
        var follow = camera.AddComponent<scr_CamaraFollow>();
        follow.follow = player;
        follow.minCamPos = new(-5, -1);
        follow.maxCamPos = new(5, 3);
        follow.smoothTime = 0.2f;
        Send("Start");
    }

    void Send(string method)
    {
        foreach (var o in new[] { player, feet, obstacle, camera })
            o.SendMessage(method);
    }

    public void Step(float h, params string[] keys)
    {
        Input.axes["Horizontal"] = h;
        // Replaced each call, so a key counts as pressed for this one step only.
        Input.down = new(keys);
        // Scripts run before the motion below, so they see the position from the previous step.
        Send("Update");
        Send("FixedUpdate");
        float dt = Time.deltaTime;
        // Gravity takes 9.81 × 0.02 = 0.1962 from the vertical speed each step.
        body.velocity.y -= 9.81f * dt;
        var p = player.transform.position;
        p = new(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
        // The floor is y = 0 for x in [-10, 10]; beyond it the player falls on.
        bool on = p.y <= 0 && Math.Abs(p.x) <= 10;
        if (on)
            p.y = body.velocity.y = 0;
        // Stay goes out on every step on the floor, Exit only on the first step after leaving it.
        if (on || onFloor)
            feet.SendMessage(on ? "OnCollisionStay2D" : "OnCollisionExit2D", new Collision2D { gameObject = floor });
        onFloor = on;
        player.transform.position = p;
        var o = obstacle.transform.position;
        bool near = Math.Abs(p.x - o.x) < 1 && Math.Abs(p.y - o.y) < 1;
        // Enter fires only on the step the player comes within 1 unit on both axes, not again
        // while it stays there.
        if (near && !inObstacle)
            obstacle.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        inObstacle = near;
        var c = camera.transform.position;
        if (Math.Abs(p.x - c.x) > 9 || Math.Abs(p.y - c.y) > 5)
            player.SendMessage("OnBecameInvisible");
        Time.time += dt;
        // Time advances before due invokes run; the snapshot lets callbacks queue new invokes
        // during the loop.
        foreach (var i in MonoBehaviour.invokes.ToArray())
            if (i.at <= Time.time && MonoBehaviour.invokes.Remove(i))
                i.call();
    }

    static void Main()
    {
        var s = new Scene();
        string F(Vector2 v) => $"({v.x:F2}, {v.y:F2})";
        // A line "-1 30 Space" runs 30 steps at axis -1, pressing Space in the first step only.
        while (Console.ReadLine() is string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < int.Parse(w[1]); i++)
                s.Step(float.Parse(w[0]), i == 0 ? w[2..] : []);
            var a = s.animator.values;
            Console.WriteLine($"t={Time.time:F2} player={F(s.player.transform.position)} velocity={F(s.body.velocity)} facing={s.player.transform.localScale.x} bSuelo={a["bSuelo"]} fSpeed={a["fSpeed"]:F2} camera={F(s.camera.transform.position)}");
        }
    }
}
