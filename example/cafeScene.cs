// Plays Unity's part: Build makes the café scene that a Unity scene would hold (objects, components, Inspector values,
// wiring); Main plays a scripted session of mouse and keyboard input through the stand-in engine and prints what happens.
using System;
using UnityEngine;
using UnityEngine.UI;

public class cafeScene {
	public GameObject cam, floor, button;
	public PlayerController hand;
	public objCoffeemaker machine;
	public interactionPoint slot;
	public cupController cup;
	public cookieController cookie;
	public objController tray;
	public npcController npc;
	public emoteController emote;
	public Image emoteImage;
	public crosshairController crosshair;
	public barController bar;

	public static cafeScene Build() {
		Host.NewScene();
		cafeScene s = new cafeScene();
		int interactable = LayerMask.NameToLayer("Interactable");
		s.floor = Box("floor", new Vector3(0, -0.05f, 0), new Vector3(20, 0.1f, 20), 0);
		s.hand = new GameObject("player", typeof(PlayerController)) { tag = "Player" }.GetComponent<PlayerController>();
		s.cam = new GameObject("camera", typeof(Camera)) { tag = "MainCamera" };
		s.cam.transform.position = new Vector3(0, 1.6f, 0);
		s.cam.transform.SetParent(s.hand.transform);
		GameObject gameController = new GameObject("gameController", typeof(guiController), typeof(crosshairController)) { tag = "GameController" };
		s.crosshair = gameController.GetComponent<crosshairController>();
		s.crosshair.crosshairTexture = new Texture2D(32, 32);

		Material empty = new Material("empty"), coffee = new Material("CoffeeRegular");
		s.machine = Box("coffeeMaker", new Vector3(0, 1, 2), new Vector3(0.6f, 0.6f, 0.4f), interactable,
			typeof(objCoffeemaker), typeof(grabAndInteractFix)).GetComponent<objCoffeemaker>();
		s.machine.sndRunning = Sound(s.machine.gameObject, 8.3f);
		s.machine.empty = empty;
		s.machine.CoffeeRegular = coffee;
		s.slot = new GameObject("point", typeof(interactionPoint)).GetComponent<interactionPoint>();
		s.slot.transform.position = new Vector3(0, 1, 1.7f);
		s.slot.ct = s.machine;
		s.machine.interactionPoints = new[] { s.slot };
		s.button = Box("button", new Vector3(0.2f, 1.2f, 1.75f), new Vector3(0.05f, 0.05f, 0.05f), interactable,
			typeof(objController), typeof(coffeemakerButton), typeof(grabAndInteractFix));
		s.button.GetComponent<coffeemakerButton>().Obj = s.button.GetComponent<objController>();
		s.button.GetComponent<coffeemakerButton>().parentObj = s.machine;

		s.cup = Item<cupController>("Cup", new Vector3(-0.5f, 0.9f, 1.2f), interactable);
		s.cup.itemSpec = 0;
		s.cup.childObject = new GameObject("cupFill", typeof(MeshRenderer));
		s.cup.childObject.GetComponent<Renderer>().sharedMaterial = empty;
		s.cup.particleObject = new GameObject("steam");
		s.cookie = Item<cookieController>("Cookie", new Vector3(0.5f, 0.9f, 1.2f), interactable);
		s.cookie.raw = new Material("raw");
		s.cookie.baked = new Material("baked");
		s.cookie.burned = new Material("burned");
		s.cookie.itemSpec = 0;
		s.tray = Item<objController>("Tray", new Vector3(-1, 0.9f, 1), interactable);
		s.tray.isServeTab = true;

		s.npc = new GameObject("npc", typeof(npcController)).GetComponent<npcController>();
		s.npc.transform.position = new Vector3(3, 0, 3);
		s.npc.transform.forward = new Vector3(-1, 0, 0);
		s.emote = new GameObject("emoteBubble", typeof(Canvas), typeof(emoteController)).GetComponent<emoteController>();
		s.emote.transform.position = new Vector3(3, 2.2f, 3);
		s.emote.emMatHappy = new Material("happy");
		s.emote.emMatAngry = new Material("angry");
		s.emote.emMatSad = new Material("sad");
		s.emoteImage = new GameObject("emoteImage", typeof(Image)).GetComponent<Image>();
		s.emoteImage.transform.SetParent(s.emote.transform);
		s.bar = new GameObject("bar", typeof(barController)).GetComponent<barController>();
		s.bar.npcLocation = new GameObject("barSpot");
		s.bar.reservedBy = s.npc.gameObject;
		s.bar.interactController = s.machine;
		new GameObject("flapDoor", typeof(flapDoor));
		return s;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, int layer, params Type[] components) {
		GameObject g = new GameObject(name, components);
		g.AddComponent<BoxCollider>().size = size;
		g.transform.position = position;
		g.layer = layer;
		return g;
	}

	static T Item<T>(string name, Vector3 position, int layer) where T : objController {
		T item = Box(name, position, new Vector3(0.1f, 0.1f, 0.1f), layer, typeof(MeshRenderer), typeof(Rigidbody), typeof(LineRenderer), typeof(T)).GetComponent<T>();
		item.itemName = name;
		item.sndPlace = Sound(item.gameObject, 0.5f);
		item.outline = new GameObject(name + "Outline", typeof(MeshRenderer));
		return item;
	}

	static AudioSource Sound(GameObject g, float length) {
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip { length = length };
		return source;
	}

	// The mouse and keyboard: aim the camera, hold a button down for some seconds, turn the wheel.
	public void Aim(GameObject target) { cam.transform.LookAt(target.transform.position); Host.Play(0.04f); }
	public void ClickOn(GameObject target) { Aim(target); Click(0); }
	public static void Click(int button, float seconds = Host.step) {
		Input.mouse.Add(button);
		Host.Play(seconds);
		Input.mouse.Remove(button);
		Host.Play(Host.step);
	}
	public static void Wheel(float axis) { Input.axes["Mouse ScrollWheel"] = axis; Host.Play(Host.step); Input.axes.Clear(); }
	// The absent oven's part: bake the cookie every frame.
	public void Bake(float temp, float seconds) { for (float t = 0; t < seconds; t += Host.step) { cookie.bake(temp); Host.Play(Host.step); } }
	public static string Screen => string.Join(", ", GUI.drawn);

	static void Main() {
		cafeScene s = Build();
		Rigidbody body = s.cup.GetComponent<Rigidbody>();
		s.cup.OnCollisionEnter(new Collision());
		Say("cup lands in the first second: sndPlace " + s.cup.sndPlace.isPlaying);
		Host.Play(1);
		Say("flap door: 27/28 ignored " + Physics.GetIgnoreLayerCollision(27, 28) + ", 0/28 " + Physics.GetIgnoreLayerCollision(0, 28) + ", 0/27 " + Physics.GetIgnoreLayerCollision(0, 27) + "; screen: " + Screen);
		s.ClickOn(s.button);
		Say("button pressed while idle: machine " + s.machine.state + ", button " + s.button.GetComponent<objController>().state);

		foreach (GameObject g in new[] { s.cup.gameObject, s.floor }) {
			s.Aim(g);
			Say("aim at the " + g.name + ": cup targeted " + s.cup.targeted + ", outline " + s.cup.outline.GetComponent<MeshRenderer>().enabled);
		}
		s.ClickOn(s.cup.gameObject);
		Host.Play(0.5f);
		Say("click: cup " + s.cup.state + " at " + s.cup.transform.position + ", held by " + s.hand.holdObj.name + ", machine layer " + s.machine.gameObject.layer);
		Wheel(1); Wheel(1);
		Say("wheel up twice: objDistance " + s.cup.objDistance);
		for (int i = 0; i < 20; i++) Wheel(1);
		Say("20 more: objDistance " + s.cup.objDistance);
		Input.keys.Add(KeyCode.F); Host.Play(Host.step); Input.keys.Clear();
		LineRenderer line = s.cup.GetComponent<LineRenderer>();
		Say("F: cup faces " + s.cup.transform.forward + "; gravity line " + line.GetPosition(0) + " to " + line.GetPosition(1));
		Click(1, 0.2f);
		Say("right button 0.2 s: cup " + s.cup.state + ", gravity " + body.useGravity + ", hand empty " + !s.hand.holdObj + ", machine layer " + s.machine.gameObject.layer);
		s.cup.OnCollisionEnter(new Collision());
		Say("cup lands: sndPlace " + s.cup.sndPlace.isPlaying);
		s.ClickOn(s.cup.gameObject);
		Click(1, 1);
		Say("picked up, right button 1 s: velocity " + body.velocity + ", facing " + s.cup.transform.forward);

		s.ClickOn(s.cup.gameObject);
		s.ClickOn(s.machine.gameObject);
		Host.Play(0.1f);
		Say("click on the machine: cup " + s.cup.state + " at " + s.cup.transform.position + ", gravity " + body.useGravity + ", machine " + s.machine.state);
		s.ClickOn(s.button);
		Say("button: machine " + s.machine.state + ", running sound " + s.machine.sndRunning.isPlaying);
		Host.Play(3);
		Say("fill " + s.cup.childObject.GetComponent<Renderer>().sharedMaterial.name + ", itemSpec " + s.cup.itemSpec + ", machine " + s.machine.state);
		Host.Play(1);
		Say("machine " + s.machine.state + ", steam " + s.cup.particleObject.activeSelf + ", itemSpec " + s.cup.itemSpec.ToString("0.0") + "; screen: " + Screen);
		Host.Play(3);
		Say("screen: " + Screen);
		s.ClickOn(s.cup.gameObject);
		Say("cup picked up again: " + s.cup.state + ", point free " + !s.slot.item);
		Click(1);

		s.ClickOn(s.cookie.gameObject);
		s.ClickOn(s.machine.gameObject);
		s.ClickOn(s.button);
		Host.Play(2.96f);
		for (int i = 0; i < 4; i++) { Host.Play(Host.step); Say("cookie on the point, button: machine " + s.machine.state); }
		s.Bake(50, 1);
		Say("bake(50): itemSpec " + s.cookie.itemSpec);
		foreach (float t in new[] { 62f, 19, 3 }) { s.Bake(200, t); Say("bake(200): itemSpec " + s.cookie.itemSpec.ToString("0") + ", " + s.cookie.GetComponent<Renderer>().sharedMaterial.name + "; screen: " + Screen); }

		s.cookie.rootObject = s.npc.gameObject;
		s.cookie.state = "held";
		Host.Play(1);
		Say("NPC holds the cookie: " + s.cookie.state + " at " + s.cookie.transform.position + ", npc.holdObj " + s.npc.holdObj.name);
		s.emote.emotion = "angry";
		s.emote.active = true;
		foreach (float t in new[] { 0.26f, 0.76f, 1, 1 }) {
			Host.Play(t);
			Say("emote: canvas " + s.emote.GetComponent<Canvas>().enabled + ", active " + s.emote.active + ", " + s.emoteImage.material.name + ", at " + s.emote.transform.position + ", scale " + s.emote.transform.localScale);
		}

		s.cup.rootObject = s.tray.gameObject;
		s.cup.OnCollisionEnter(new Collision());
		Say("cup lands on the serve tab: sndPlace " + s.cup.sndPlace.isPlaying);
		Say("bar: " + s.bar.npcLocation.name + ", reservedBy " + s.bar.reservedBy.name + ", isThere null " + !s.bar.isThere + ", " + s.bar.state + ", " + s.bar.interactController.gameObject.name);
		s.crosshair.crosshairScale = 2;
		Host.Play(Host.step);
		Say("crosshair at scale 2: " + Screen);
		Time.timeScale = 0;
		Host.Play(Host.step);
		Say("paused: " + Screen);
		Time.timeScale = 1;
		s.crosshair.crosshairTexture = null;
		Host.Play(Host.step);
	}

	static void Say(string what) { Console.WriteLine($"{Time.timeSinceLevelLoad,6:0.00}s  {what}"); }
}
