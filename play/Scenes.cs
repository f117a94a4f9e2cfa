// What the scene files xy_00 and xy_01 hold, built in code with the project's own components. Art and
// sound are blank placeholders named after what they stand for.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Maps each scene name to the method that builds it; nothing is built here, since a builder
	/// runs only when its scene is loaded by name.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["xy_00"] = Title;
		Engine.scenes["xy_01"] = Flight;
	}

	static Texture Tex(string name) => new Texture(name);
	/// <summary>
	/// Names run from prefix plus 0 to prefix plus count minus 1, so Texs("item_", 9) gives item_0
	/// up to item_8, and a count of 0 gives an empty array.
	/// </summary>
	static Texture[] Texs(string prefix, int count) => Enumerable.Range(0, count).Select(i => Tex(prefix + i)).ToArray();
	static AudioClip Clip(string name) => new AudioClip(name);

	/// <summary>
	/// The parent is set before the position, so x, y and z are taken relative to the parent;
	/// setting a parent afterwards would keep the world position instead.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.AddComponent<Renderer>().material.mainTexture = Tex(name);
		return g;
	}

	/// <summary>A prefab with a blank texture of its own name, and a collider where a size is given.</summary>
	static GameObject Prefab(string name, string tag = "Untagged", float width = 0, float height = 0, bool trigger = false, int layer = 0)
	{
		// Made through Engine.Prefab instead of new GameObject, so the object is a template held
		// in the scripts' fields, not a live member of the scene.
		var g = Engine.Prefab(name);
		g.tag = tag;
		g.layer = layer;
		g.AddComponent<Renderer>().material.mainTexture = Tex(name);
		// A width of 0, the default, means no collider at all, and the height is then ignored; the
		// weapon, text and timer prefabs rely on this.
		if (width > 0) Box(g, width, height, trigger);
		return g;
	}

	static void Box(GameObject g, float width, float height, bool trigger = false)
	{
		var c = g.AddComponent<Collider>();
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
	}

	static GameObject Effect(string name, float life = 0.5f)
	{
		// Effects and discarded pieces all carry the tag Other; a life of 0.5 is used unless
		// given, and no call here gives another.
		var g = Prefab(name, "Other");
		g.AddComponent<EffectBase>().life = life;
		return g;
	}

	static GameObject Discarded(string name)
	{
		var g = Prefab(name, "Other");
		g.AddComponent<DiscardFX>();
		return g;
	}

	static void Camera()
	{
		// Tagged MainCamera so that Camera.main finds it. At y 7.5 with an orthographic size of
		// 7.8, which is half the view height, the camera sees y from -0.3 to 15.3, taking in
		// everything placed in both scenes.
		var g = new GameObject("Main Camera") { tag = "MainCamera" };
		g.transform.position = new Vector3(5, 7.5f, -10);
		g.AddComponent<Camera>().orthographicSize = 7.8f;
	}

	static void Title()
	{
		Camera();
		// Placed clear of the buttons of the panel that each one opens.
		var buttons = new GameObject[4];
		// Button i sits at heights[i] and is named button0 plus i + 1, so button01 is at y 9 and
		// button04 at y 3.
		var heights = new[] { 9, 7.5f, 6, 3 };
		for (int i = 0; i < 4; i++)
		{
			buttons[i] = Obj("button0" + (i + 1), 5, heights[i], -1);
			buttons[i].layer = 9 + i;
			// Boxes 1.4 high on centres 1.5 apart leave 0.1 between the first three: button01
			// spans y 8.3 to 9.7 and button02 spans 6.8 to 8.2.
			Box(buttons[i], 4, 1.4f);
			buttons[i].AddComponent<ButtonShining>();
		}
		var title = Obj("MainTitle", 5, 7.5f, 5);
		title.AddComponent<InitateData>();
		title.AddComponent<AudioSource>();
		var m = title.AddComponent<MainTitle>();
		m.guiSkin = new GUISkin { name = "skin" };
		m.button01 = buttons[0];
		m.button02 = buttons[1];
		m.button03 = buttons[2];
		m.button04 = buttons[3];
		m.coinTexture = Tex("coin_icon");
		m.itemTexture = Texs("item_", 9);
		m.itemTexture02 = Texs("item_arrow_", 9);
		m.levelTexture = new[] { Tex("level_full"), Tex("level_empty") };
		m.buttonSound = new[] { Clip("button_ok"), Clip("button_back"), Clip("button_upgrade") };
		m.BG_Texture = Texs("bg_preview_", 6);
		var figure = Obj("title_figure", 5, 12, 0);
		figure.AddComponent<MainTitleAnim>();
		// The clip start is added first; with playAutomatically left at its default, the engine
		// plays clips[0] when this object starts.
		var a = figure.AddComponent<Animation>();
		a.clips.Add(new AnimationState { name = "start", length = 2 });
		a.clips.Add(new AnimationState { name = "idle", length = 1 });
	}

	/// <summary>
	/// Templates are built leaves first, because each holder is handed finished templates: effects
	/// and pickups, then weapons, clouds, enemies, the miku prefab, the Controller and last the
	/// Player. Only the camera, Controller, Player and the player's two children are live objects.
	/// </summary>
	static void Flight()
	{
		Camera();
		var skin = new GUISkin { name = "skin" };

		var bonusText = Prefab("bonusText");
		bonusText.AddComponent<TextMesh>();
		bonusText.AddComponent<BonusText>().voice = new[] { "level_up", "super", "magnet", "invisible", "bomb", "trumpet", "rocket", "bubble", "headphone" }.Select(v => Clip("voice_" + v)).ToArray();

		// One explosion template is shared by both enemies built through Enemy, the miku bullet
		// and the miku prefab.
		var explosion = Effect("explosion");
		var playerFX02 = Effect("playerFX02");
		// money02 and money03 differ only in moneyValue, 1 against 5; both are 0.6 by 0.6 triggers
		// on layer 8, like the coin.
		var money02 = Prefab("money02", "Other", 0.6f, 0.6f, true, 8);
		money02.AddComponent<Money02_Move>().playerFX02 = playerFX02;
		money02.GetComponent<Money02_Move>().moneyValue = 1;
		var money03 = Prefab("money03", "Other", 0.6f, 0.6f, true, 8);
		money03.AddComponent<Money02_Move>().playerFX02 = playerFX02;
		money03.GetComponent<Money02_Move>().moneyValue = 5;
		var bonus = Prefab("bonus", "Bonus", 0.8f, 0.8f, true);
		var b = bonus.AddComponent<Bonus_Move>();
		b.bonusText = bonusText;
		b.textures = Texs("bonus_", 5);

		// The four weapon prefabs get no collider, since no size is given; each one's effect is a
		// separate template built by Discarded.
		var trumpet = Prefab("trumpet");
		trumpet.AddComponent<Trumpet>().trumpetFX = Discarded("trumpetFX");
		var rocket = Prefab("rocket");
		rocket.AddComponent<Rocket>().rocketFX = Discarded("rocketFX");
		var bubble = Prefab("bubble");
		bubble.AddComponent<Bubble>().bubbleFX = Discarded("bubbleFX");
		var headphone = Prefab("headphone");
		headphone.AddComponent<Headphone>().headphoneFX = Discarded("headphoneFX");
		var special = Prefab("specialWeapon", "Special", 0.8f, 0.8f, true);
		var s = special.AddComponent<SpecialWeaponBonus>();
		s.trumpet = trumpet;
		s.rocket = rocket;
		s.bubble = bubble;
		s.headphone = headphone;
		s.bonusText = bonusText;
		s.textures = Texs("special_", 4);
		var moneyFX = Effect("moneyFX");
		moneyFX.AddComponent<ParticleEmitter>();
		var money = Prefab("money", "Money", 0.8f, 0.8f, true);
		money.AddComponent<Money_Move>().moneyFX = moneyFX;
		var coinFX = Effect("coinFX");
		coinFX.AddComponent<ParticleEmitter>();
		var coin = Prefab("coin", "Other", 0.6f, 0.6f, true, 8);
		coin.AddComponent<ShiningFX>();
		// The coin links to both money and the special weapon, so those two must be built before
		// it.
		var c = coin.AddComponent<Coin_Move>();
		c.coinFX = coinFX;
		c.playerFX01 = Effect("playerFX01");
		c.playerFX02 = playerFX02;
		c.money = money;
		c.specialWeapon = special;

		var cloudFX = Effect("cloudFX");
		// All three blocks are solid, not triggers, so contacts with them arrive as collisions;
		// block03 reuses Block01_Move on a larger 3 by 1.5 box.
		var block01 = Prefab("block01", "Cloud", 2, 1.2f);
		block01.AddComponent<Block01_Move>().cloudFX = cloudFX;
		var block02 = Prefab("block02", "Cloud", 2, 1.2f);
		block02.AddComponent<Block02_Move>().cloudFX = cloudFX;
		var block03 = Prefab("block03", "Cloud", 3, 1.5f);
		block03.AddComponent<Block01_Move>().cloudFX = cloudFX;

		// A local function capturing explosion, bonus, money02 and money03; the compiler accepts a
		// call only where all four are already assigned, as at the two calls below.
		GameObject Enemy(string name)
		{
			var g = Prefab(name, "Enemy", 1, 1);
			var e = g.AddComponent<Enemy01_Move>();
			e.explosion = explosion;
			e.bonus = bonus;
			e.money02 = money02;
			e.money03 = money03;
			var anim = g.AddComponent<EnemyAnimation>();
			anim.textures = Texs(name + "_", 2);
			anim.frameNum = 1;
			return g;
		}
		var enemy01 = Enemy("enemy01");
		var enemy02 = Enemy("enemy02");
		enemy02.AddComponent<Enemy02_Move>();
		// enemy03 is built without Enemy, so it has no Enemy01_Move, no EnemyAnimation and no
		// links to explosion, bonus or money.
		var enemy03 = Prefab("enemy03", "Enemy", 1, 1);
		enemy03.AddComponent<AudioSource>().clip = Clip("enemy03_dive");
		enemy03.AddComponent<Enemy03_Move>();

		var mikuBullet = Prefab("mikuBullet", "MikuBullet", 0.4f, 0.4f);
		mikuBullet.AddComponent<MikuBullet>().explosionFX = explosion;
		var miku = Prefab("miku", "Enemy", 2, 2.5f);
		miku.AddComponent<AudioSource>();
		var k = miku.AddComponent<MikuScript>();
		k.mikuBullet = mikuBullet;
		k.explosionFX = explosion;
		k.money02 = money02;
		k.bonusText = bonusText;
		k.textures = Texs("miku_", 4);
		k.xPosition = new[] { 2f, 4f, 6f, 8f };
		k.yPosition = new[] { 10f, 11.5f, 13f };
		k.hitSound = Clip("miku_hit");
		k.bulletSound = Clip("miku_bullet");
		// As a child of the miku template, the eyes sit at its origin and are part of that
		// template.
		var eyes = Prefab("miku_eyes");
		eyes.transform.parent = miku.transform;
		eyes.AddComponent<MikuEyes>();

		var textMesh = Prefab("distanceText");
		textMesh.AddComponent<TextMesh>();
		textMesh.AddComponent<Text_Move>();
		var bg = Prefab("BG");
		bg.AddComponent<BG_Move>().textures = Texs("bg_", 5);

		var control = new GameObject("Controller");
		control.AddComponent<InitateData>();
		control.AddComponent<AudioSource>();
		var ctl = control.AddComponent<Controller>();
		ctl.BG = bg;
		ctl.block01 = block01;
		ctl.block02 = block02;
		ctl.block03 = block03;
		ctl.enemy01 = enemy01;
		ctl.enemy02 = enemy02;
		ctl.enemy03 = enemy03;
		ctl.textMesh = textMesh;
		ctl.miku = miku;
		ctl.guiSkin = skin;
		ctl.recordIcon = Tex("record_icon");
		control.AddComponent<ItemGenerator>().coin = coin;
		var bgm = control.AddComponent<PlayBGM>();
		bgm.deadSound = Clip("dead");
		bgm.bgmLuka = Clip("bgm_luka");
		bgm.bgmMiku = Clip("bgm_miku");
		control.AddComponent<FPS>();

		var player = Obj("Player", 5, 3, -1.5f, "Player");
		Box(player, 1, 1.2f);
		player.AddComponent<AudioSource>();
		var p = player.AddComponent<PlayerControl>();
		p.bullet = Prefab("bullet", "Bullet", 0.2f, 0.5f);
		p.bullet.AddComponent<BulletMove>();
		p.bullet02 = Prefab("bullet02", "Bullet", 0.5f, 0.2f);
		p.bullet02.AddComponent<BulletMove02>();
		var trumpetBullet = Prefab("trumpetBullet", "Bullet", 0.4f, 0.4f);
		trumpetBullet.AddComponent<TextMesh>();
		trumpetBullet.AddComponent<TrumpetBullet>();
		p.trumpetAttack = Prefab("trumpetAttack");
		var t = p.trumpetAttack.AddComponent<TrumpetAttack>();
		t.trumpetBullet = trumpetBullet;
		// The @ lets the keyword string be used as the field's name.
		t.@string = new[] { "DO RE MI", "LA LA LA", "SOL FA" };
		var rocketBullet = Prefab("rocketBullet", "Rocket", 0.4f, 0.8f);
		rocketBullet.AddComponent<RocketBullet>();
		p.rocketAttack = Prefab("rocketAttack");
		p.rocketAttack.AddComponent<RocketAttack>().rocketBullet = rocketBullet;
		p.bubbleBullet = Prefab("bubbleBullet", "Bullet", 0.5f, 0.5f);
		p.bubbleBullet.AddComponent<BubbleBullet>();
		p.invisibleStateTimer = Prefab("invisibleStateTimer");
		p.invisibleStateTimer.AddComponent<InvisibleStateTimer>().icon = Tex("invisible_icon");
		p.magnetStateTimer = Prefab("magnetStateTimer");
		p.magnetStateTimer.AddComponent<MagnetStateTimer>().icon = Tex("magnet_icon");
		p.superStateTimer = Prefab("superStateTimer");
		p.superStateTimer.AddComponent<SuperStateTimer>().icon = Tex("super_icon");
		p.coinSound = Clip("coin");
		p.bonusSound = Clip("bonus");
		p.moneySound = Clip("money");
		p.heartSound = Clip("heart");
		p.specialSound = Clip("special");
		p.bulletSound = Clip("bullet");
		p.trumpetSound = Clip("trumpet");
		p.rocketSound = Clip("rocket");
		p.bubbleSound = new[] { Clip("bubble_0"), Clip("bubble_1") };
		p.hitSound = Clip("hit");
		p.injuredVoice = Clip("injured");
		p.enemyDeadSound = Clip("enemy_dead");
		var pause = player.AddComponent<PauseMenu>();
		pause.guiSkin = skin;
		pause.moneyIcon = Tex("money_icon");
		pause.pauseIcon = Tex("pause_icon");
		pause.weaponIcon = new[] { Tex("trumpet_icon"), Tex("rocket_icon"), Tex("bubble_icon") };
		pause.bombIcon = Tex("bomb_icon");
		pause.bomb = Prefab("bomb", "Rocket", 1, 1);
		pause.bomb.AddComponent<Bomb_Move>();
		pause.bombSound = Clip("bomb");

		// A child at the player's local origin, so it moves with the player; fourteen textures,
		// player_0 to player_13.
		var mesh = Obj("Player_mesh", 0, 0, 0, "Untagged", player);
		mesh.AddComponent<PlayerAnimation>().textures = Texs("player_", 14);
		var anim = mesh.AddComponent<Animation>();
		// Turned off so that the PL_01 clip does not start by itself.
		anim.playAutomatically = false;
		anim.clips.Add(new AnimationState { name = "PL_01", length = 1.5f });
		Obj("Player_face", 0, 0.3f, 0.1f, "Untagged", player).AddComponent<PlayerFace>();
	}
}
