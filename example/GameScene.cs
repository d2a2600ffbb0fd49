using UnityEngine;
using UnityEngine.UI;

// The game scene, built in code as the engine would load it (scenes are not written; placeholders,
// no art). The player stands at x 0 on the ground (y -3.5); zombies walk in from the screen edges.
public static class GameScene
{
    public const float Ground = -3.5f;

    public static void Build()
    {
        Prefabs();
        Menus();
        Player();
        Kit(3f);
        var waves = new GameObject("Waves");
        waves.AddComponent<leftZombieGenerator>();
        waves.AddComponent<rightZombieGenerator>();
        waves.AddComponent<zombieFinishCount>();
    }

    // The prefabs that the scripts load by name.
    public static void Prefabs()
    {
        Host.RegisterPrefab("leftzombieGrade_A", () =>
        {
            var zombie = Zombie("leftzombieGrade_A", -8f);
            var script = zombie.AddComponent<ZombieCharacterstics>();
            script.healthFillingBar = zombie.GetComponent<Image>();
            script.healthBardesign = zombie.GetComponents<SpriteRenderer>()[1];
            return zombie;
        });
        Host.RegisterPrefab("rightzombieGrade_A", () =>
        {
            var zombie = Zombie("rightzombieGrade_A", 8f);
            var script = zombie.AddComponent<ZombieCharactersticsRight>();
            script.healthFillingBar = zombie.GetComponent<Image>();
            script.healthBardesign = zombie.GetComponents<SpriteRenderer>()[1];
            return zombie;
        });
        Host.RegisterPrefab("CoinRelated", () =>
        {
            var coin = new GameObject("Coin") { tag = "CoinType_A" };
            var box = coin.AddComponent<BoxCollider2D>();
            box.size = new Vector2(1.5f, 1f);
            box.isTrigger = true;
            return coin;
        });
    }

    public static void Menus()
    {
        new GameObject("Levels").AddComponent<PerLevelChooseIndicator>();
        var shop = new GameObject("Shop").AddComponent<ShopScript>();
        shop.ToastPanelUI = Panel("NotEnoughCoinToast");
        shop.SuccessToastPanelUI = Panel("SuccessToast");
        new GameObject("Store").AddComponent<Purchaser>();
        new GameObject("Popup").AddComponent<PopUpMenuScriptInGame>().PopupExitMenuUI = Panel("ExitPopup");
    }

    // The player and its tail, which follows it.
    public static PlayerScript2 Player()
    {
        var player = Body("Player", "PlayerTag", 0f, new Vector2(1f, 2f));
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<AudioSource>();
        var script2 = player.AddComponent<PlayerScript2>();
        script2.paricleSystem = player.AddComponent<ParticleSystem>();
        script2.PlayerHealthBar = new GameObject("PlayerHealthBar").AddComponent<Image>();
        player.AddComponent<PlayerTriggerScript>();

        var tail = new GameObject("Tail") { tag = "PlayerTail" };
        tail.transform.position = new Vector3(0.09f, Ground + 0.01f, 0f);
        tail.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
        tail.AddComponent<PlayerTailScript>().PlayerObject = player;
        return script2;
    }

    // A health kit lying in the field.
    public static GameObject Kit(float x)
    {
        var kit = new GameObject("HealthKit") { tag = "HealthKit_TypeA" };
        kit.transform.position = new Vector3(x, Ground, 0f);
        kit.AddComponent<BoxCollider2D>().isTrigger = true;
        return kit;
    }

    // A zombie's parts in the order its script reads them: body and health bar sprites, the bar's
    // fill, and the walk, attack and die sounds.
    public static GameObject Zombie(string tag, float x)
    {
        var zombie = Body(tag, tag, x, new Vector2(0.6f, 2f));
        zombie.AddComponent<Animator>();
        zombie.AddComponent<SpriteRenderer>();
        zombie.AddComponent<SpriteRenderer>();
        zombie.AddComponent<Image>();
        for (int i = 0; i < 3; i++) zombie.AddComponent<AudioSource>();
        return zombie;
    }

    static GameObject Body(string name, string tag, float x, Vector2 size)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, Ground, 0f);
        body.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>().size = size;
        return body;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }
}
