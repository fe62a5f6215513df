// Plays Unity's part: Build makes the café scene that a Unity scene would hold (objects, components, Inspector values,
// wiring); Main plays a scripted session of mouse and keyboard input through the stand-in engine and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class cafeScene {
	public GameObject player, cam, gameController, maker, point, button, floor;
	public cupController cup;
	public cookieController cookie;
	public objController tray;
	public npcController npc;
	public emoteController emote;
	public barController bar;

	public static cafeScene Build() {
		Host.NewScene();
		cafeScene s = new cafeScene();
		int interactable = LayerMask.NameToLayer("Interactable");
		s.floor = Box("floor", new Vector3(0, -0.05f, 0), new Vector3(20, 0.1f, 20), 0);
		s.player = new GameObject("player", typeof(PlayerController)) { tag = "Player" };
		s.cam = new GameObject("camera", typeof(Camera)) { tag = "MainCamera" };
		s.cam.transform.position = new Vector3(0, 1.6f, 0);
		s.cam.transform.SetParent(s.player.transform);
		s.gameController = new GameObject("gameController", typeof(guiController), typeof(crosshairController)) { tag = "GameController" };
		s.gameController.GetComponent<crosshairController>().crosshairTexture = new Texture2D(32, 32);

		Material empty = new Material("empty"), coffee = new Material("CoffeeRegular");
		objCoffeemaker machine = Box("coffeeMaker", new Vector3(0, 1, 2), new Vector3(0.6f, 0.6f, 0.4f), interactable,
			typeof(objCoffeemaker), typeof(grabAndInteractFix)).GetComponent<objCoffeemaker>();
		s.maker = machine.gameObject;
		machine.sndRunning = Sound(s.maker, 8.3f);
		machine.empty = empty;
		machine.CoffeeRegular = coffee;
		s.point = new GameObject("point", typeof(interactionPoint));
		s.point.transform.position = new Vector3(0, 1, 1.7f);
		s.point.GetComponent<interactionPoint>().ct = machine;
		machine.interactionPoints = new[] { s.point.GetComponent<interactionPoint>() };
		s.button = Box("button", new Vector3(0.2f, 1.2f, 1.75f), new Vector3(0.05f, 0.05f, 0.05f), interactable,
			typeof(objController), typeof(coffeemakerButton), typeof(grabAndInteractFix));
		s.button.GetComponent<coffeemakerButton>().Obj = s.button.GetComponent<objController>();
		s.button.GetComponent<coffeemakerButton>().parentObj = machine;

		s.cup = Item<cupController>("Cup", new Vector3(-0.5f, 0.9f, 1.2f), interactable);
		s.cup.matEmpty = empty;
		s.cup.CoffeeRegular = coffee;
		s.cup.itemSpec = 0;
		s.cup.childObject = new GameObject("cupFill", typeof(MeshRenderer));
		s.cup.childObject.GetComponent<Renderer>().sharedMaterial = empty;
		s.cup.particleObject = new GameObject("steam");
		s.cookie = Item<cookieController>("Cookie", new Vector3(0.5f, 0.9f, 1.2f), interactable);
		s.cookie.gameObject.AddComponent<MeshRenderer>();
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
		new GameObject("emoteImage", typeof(Image)).transform.SetParent(s.emote.transform);
		s.bar = new GameObject("bar", typeof(barController)).GetComponent<barController>();
		s.bar.npcLocation = new GameObject("barSpot");
		s.bar.reservedBy = s.npc.gameObject;
		s.bar.interactController = machine;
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
		T item = Box(name, position, new Vector3(0.1f, 0.1f, 0.1f), layer, typeof(Rigidbody), typeof(LineRenderer), typeof(T)).GetComponent<T>();
		item.itemName = name;
		item.sndPlace = Sound(item.gameObject, 0.5f);
		item.outline = new GameObject(name + "Outline", typeof(MeshRenderer));
		item.outline.transform.SetParent(item.transform);
		return item;
	}

	static AudioSource Sound(GameObject g, float length) {
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip { length = length };
		return source;
	}

	// The mouse and keyboard: aim the camera, click or hold a button, turn the wheel.
	public void Aim(GameObject target) { cam.transform.LookAt(target.transform.position); Host.Play(0.04f); }
	public static void Click(int button, float seconds = 0.02f) {
		Input.mouse.Add(button);
		Host.Play(seconds);
		Input.mouse.Remove(button);
		Host.Play(0.02f);
	}
	public static void Wheel(float axis) { Input.axes["Mouse ScrollWheel"] = axis; Host.Play(0.02f); Input.axes.Clear(); }
	// What an oven does: bake the cookie every frame.
	public void Bake(float temp, float seconds) { for (float t = 0; t < seconds; t += Host.step) { cookie.bake(temp); Host.Play(Host.step); } }
	public static string Screen => string.Join(", ", GUI.drawn);

	static void Main() {
		cafeScene s = Build();
		s.cup.OnCollisionEnter(new Collision());
		Say("the cup lands in the first second; sndPlace playing: " + s.cup.sndPlace.isPlaying);
		Host.Play(1);
		Say("flap door: layers 27/28 ignored " + Physics.GetIgnoreLayerCollision(27, 28) + ", 0/28 " + Physics.GetIgnoreLayerCollision(0, 28) + ", 0/27 " + Physics.GetIgnoreLayerCollision(0, 27));
		Say("crosshair: " + Screen);
		s.Aim(s.button);
		Click(0);
		Say("button pressed while idle: machine " + s.maker.GetComponent<objCoffeemaker>().state + ", button " + s.button.GetComponent<objController>().state);

		// Carry, outline, layer switch
		s.Aim(s.cup.gameObject);
		Say("aim at the cup: targeted " + s.cup.targeted + ", outline " + s.cup.outline.GetComponent<MeshRenderer>().enabled);
		s.Aim(s.floor);
		Say("aim away: targeted " + s.cup.targeted + ", outline " + s.cup.outline.GetComponent<MeshRenderer>().enabled);
		s.Aim(s.cup.gameObject);
		Click(0);
		Host.Play(0.5f);
		Say("left click: cup " + s.cup.state + ", player holds " + s.player.GetComponent<PlayerController>().holdObj.name + ", maker layer " + s.maker.layer + ", cup at " + s.cup.transform.position);
		Wheel(1); Wheel(1);
		Say("wheel up twice: objDistance " + s.cup.objDistance);
		for (int i = 0; i < 20; i++) Wheel(1);
		Say("wheel up 20 more: objDistance " + s.cup.objDistance);
		Input.keys.Add(KeyCode.F); Host.Play(0.02f); Input.keys.Clear();
		Say("F held: cup faces " + s.cup.transform.forward + "; gravity line " + s.cup.GetComponent<LineRenderer>().GetPosition(0) + " to " + s.cup.GetComponent<LineRenderer>().GetPosition(1));
		Click(1, 0.2f);
		Say("right button 0.2 s: cup " + s.cup.state + ", gravity " + s.cup.GetComponent<Rigidbody>().useGravity + ", holdObj " + (s.player.GetComponent<PlayerController>().holdObj ? "set" : "null") + ", maker layer " + s.maker.layer);
		s.cup.OnCollisionEnter(new Collision());
		Say("the cup lands: sndPlace playing " + s.cup.sndPlace.isPlaying);
		s.Aim(s.cup.gameObject);
		Click(0);
		Click(1, 1);
		Say("picked up, right button 1 s: cup " + s.cup.state + ", velocity " + s.cup.GetComponent<Rigidbody>().velocity + ", facing " + s.cup.transform.forward);

		// Hand over, brew, steam
		s.Aim(s.cup.gameObject);
		Click(0);
		s.Aim(s.maker);
		Click(0);
		Host.Play(0.1f);
		Say("click on the maker: cup " + s.cup.state + " at " + s.cup.transform.position + ", on the point " + (s.point.GetComponent<interactionPoint>().item == s.cup.gameObject) + ", gravity " + s.cup.GetComponent<Rigidbody>().useGravity + ", machine " + s.maker.GetComponent<objCoffeemaker>().state);
		s.Aim(s.button);
		Click(0);
		Say("button: machine " + s.maker.GetComponent<objCoffeemaker>().state + ", running sound " + s.maker.GetComponent<objCoffeemaker>().sndRunning.isPlaying);
		Host.Play(3);
		Say("after the wait: fill " + s.cup.childObject.GetComponent<Renderer>().sharedMaterial.name + ", itemSpec " + s.cup.itemSpec + ", machine " + s.maker.GetComponent<objCoffeemaker>().state);
		Host.Play(0.02f);
		Say("next frame: machine " + s.maker.GetComponent<objCoffeemaker>().state + "; screen: " + Screen);
		Host.Play(1);
		Say("cup steams " + s.cup.particleObject.activeSelf + ", itemSpec " + s.cup.itemSpec.ToString("0.0"));
		Host.Play(3);
		Say("3 s later: screen: " + Screen);
		s.Aim(s.cup.gameObject);
		Click(0);
		Say("cup picked up again: " + s.cup.state + ", point " + (s.point.GetComponent<interactionPoint>().item ? "holds it" : "free"));
		Click(1);

		// The cookie: error path, baking
		s.Aim(s.cookie.gameObject);
		Click(0);
		s.Aim(s.maker);
		Click(0);
		s.Aim(s.button);
		Click(0);
		Say("cookie on the point, button: machine " + s.maker.GetComponent<objCoffeemaker>().state);
		for (int i = 0; i < 152 && s.maker.GetComponent<objCoffeemaker>().state == "working"; i++) Host.Play(0.02f);
		Say("after the wait: machine " + s.maker.GetComponent<objCoffeemaker>().state);
		for (int i = 0; i < 2; i++) { Host.Play(0.02f); Say("next frame: machine " + s.maker.GetComponent<objCoffeemaker>().state); }
		s.Bake(50, 1);
		Say("bake(50) for 1 s: itemSpec " + s.cookie.itemSpec + ", " + s.cookie.GetComponent<Renderer>().sharedMaterial.name);
		s.Bake(200, 62);
		Say("bake(200) for 62 s: itemSpec " + s.cookie.itemSpec.ToString("0.0") + ", " + s.cookie.GetComponent<Renderer>().sharedMaterial.name + "; screen: " + Screen);
		s.Bake(200, 19);
		Say("19 s more: " + s.cookie.GetComponent<Renderer>().sharedMaterial.name + "; screen: " + Screen);
		Host.Play(3);
		Say("3 s later: screen: " + Screen);

		// The customer's part: NPC carry, emote
		s.cookie.rootObject = s.npc.gameObject;
		s.cookie.state = "held";
		Host.Play(1);
		Say("the NPC holds the cookie: " + s.cookie.state + " at " + s.cookie.transform.position + ", npc holds " + s.npc.holdObj.name);
		Say("the tray held with no rootObject:");
		s.tray.state = "held";
		Host.Play(0.02f);
		s.tray.state = "idle";
		s.emote.emotion = "angry";
		s.emote.active = true;
		float y = s.emote.transform.position.y;
		Host.Play(0.26f);
		Say("emote: canvas " + s.emote.GetComponent<Canvas>().enabled + ", image " + s.emote.GetComponentsInChildren(typeof(Image)).Cast<Image>().First().material.name + ", scale " + s.emote.transform.localScale);
		Host.Play(0.76f);
		Say("1 s: risen " + (s.emote.transform.position.y - y).ToString("0.00"));
		Host.Play(1);
		Say("2 s: canvas " + s.emote.GetComponent<Canvas>().enabled + ", active " + s.emote.active);
		Host.Play(1);
		Say("3 s: risen " + (s.emote.transform.position.y - y).ToString("0.00"));

		// Serve tab, furniture, crosshair
		s.cup.rootObject = s.tray.gameObject;
		s.cup.OnCollisionEnter(new Collision());
		Say("the cup lands on the serve tab: sndPlace playing " + s.cup.sndPlace.isPlaying);
		Say("bar: npcLocation " + s.bar.npcLocation.name + ", reservedBy " + s.bar.reservedBy.name + ", isThere " + (s.bar.isThere ? s.bar.isThere.name : "nobody") + ", state " + s.bar.state + ", machine " + s.bar.interactController.gameObject.name);
		crosshairController crosshair = s.gameController.GetComponent<crosshairController>();
		crosshair.crosshairScale = 2;
		Host.Play(0.02f);
		Say("crosshair at scale 2: " + Screen);
		Time.timeScale = 0;
		Host.Play(0.02f);
		Say("paused: " + Screen);
		Time.timeScale = 1;
		crosshair.crosshairTexture = null;
		Host.Play(0.02f);
	}

	static void Say(string what) { Console.WriteLine($"{Time.timeSinceLevelLoad,6:0.00}s  {what}"); }
}
