// The host in the Unity player's place: builds the scene CyberRunner and plays it on typed commands.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The builder runs inside the first frame's SceneManager.Load, before Awake and Start reach any
// component.
SceneManager.builders["CyberRunner"] = () =>
{
    // Ground sits on layer 8, the one bit set in the player's groundLayerMask, so the player's
    // BoxCast ground checks can find it.
    Add<BoxCollider2D>(Make("Ground", 0, -3.5f, layer: 8), "size", new Vector2(1e6f, 1));
    var player = Make("Player", 0, -2.5f);
    var score = Add<Text>(Make("Score"));
    var gameOver = Add<Text>(Make("GameOver"), "text", "GAME OVER");
    var title = Make("Title");
    var start = Make("start");
    var restart = Add<restartGame>(Make("restart")).gameObject;
    var quit = Add<quitGame>(Make("quit")).gameObject;
    Add<startGame>(start, "startButton", start, "startText", title, "clickSound", Add<AudioSource>(Make("Click")));
    Add<Rigidbody2D>(player, "gravityScale", 3f);
    Add<BoxCollider2D>(player);
    Add<Player>(player, "acc", 1f, "groundLayerMask", new LayerMask(1 << 8), "scoreText", score, "gameOverText", gameOver,
        "restartButon", restart, "quitButton", quit, "jumpSound", Add<AudioSource>(Make("Jump")), "failSound", Add<AudioSource>(Make("Fail")));
    var camera = Add<CameraController>(Make("Camera", 5), "player", player).gameObject;
    Add<Follow>(Add<BoxCollider2D>(Make("Destroyer", -10, tag: "Destroy"), "size", new Vector2(1, 20), "isTrigger", true).gameObject, "player", player);
    var enemy = Add<BoxCollider2D>(Make("Enemy", tag: "enemy")).gameObject;
    Add<Destroy>(enemy);
    // The enemy serves as a template that is removed from the scene, so it is neither updated nor
    // collided, yet EnemyGenerator still holds five references to it.
    Object.Destroy(enemy);
    Add<EnemyGenerator>(Make("EnemyGenerator"), "playerTransform", player.transform, "enemyPrefab", Enumerable.Repeat(enemy, 5).ToArray());
    var background = Add<SpriteRenderer>(Make("Background"), "bounds", new Bounds(default, new Vector3(20, 0, 0))).gameObject;
    Add<ScrollingBackground>(background, "camera", camera, "scrollMultiply", 0.5f);
};

// LoadScene only records the name, and Run(1) then builds the scene and prints it.
SceneManager.LoadScene("CyberRunner", LoadSceneMode.Single);
Run(1);
for (string line; !Application.quit && (line = System.Console.ReadLine()) != null;)
{
    // A line naming an object sends it a message: restart gets RestarGame and any other name gets
    // OnClick. A line naming no object sends nothing.
    Object.scene.Find(o => o.name == line)?.Send(line == "restart" ? "RestarGame" : "OnClick");
    // Input.pressed is cleared at the end of each frame, so the jump counts in the first frame
    // only.
    if (line == "jump")
        Input.pressed = "Jump";
    // A numeric line runs that many frames, so 0 runs none but still prints. Any other line runs
    // one frame.
    Run(int.TryParse(line, out var frames) ? frames : 1);
}

static GameObject Make(string name, float x = 0, float y = 0, string tag = null, int layer = 0)
{
    var obj = new GameObject(name) { tag = tag, layer = layer };
    obj.transform.position = new Vector3(x, y, 0);
    return obj;
}

// Fields come in name-value pairs, and First throws when no field of T has that name.
static T Add<T>(GameObject obj, params object[] fields) where T : Component, new()
{
    var component = obj.AddComponent<T>();
    for (int i = 0; i < fields.Length; i += 2)
        typeof(T).GetRuntimeFields().First(f => f.Name == (string)fields[i]).SetValue(component, fields[i + 1]);
    return component;
}

static void Run(int frames)
{
    for (int i = 0; i < frames; i++)
        Application.Frame();
    System.Console.WriteLine(string.Join(" | ", Object.scene.Where(o => o.activeSelf).Select(o => $"{o.name} {o.transform.position.x:F1},{o.transform.position.y:F1}"
        + (o.GetComponent<Text>() is { enabled: true } text ? " " + text.text : ""))));
}
