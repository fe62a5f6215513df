// Each job played through the example's scene.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class handTests {
	cafeScene s = cafeScene.Build();

	void Pick(objController item) { s.ClickOn(item.gameObject); Host.Play(0.5f); }

	[Fact]
	public void carry_follows_the_camera_within_its_distance_and_a_short_release_drops() {
		Pick(s.cup);
		Assert.Equal("heldItem", s.cup.state);
		Assert.Equal(s.cup.gameObject, s.hand.holdObj);
		Assert.True((s.cup.transform.position - s.cam.transform.forward - new Vector3(0, 1.35f, 0)).magnitude < 0.01f);
		cafeScene.Wheel(1); cafeScene.Wheel(1);
		Assert.Equal(1.2f, s.cup.objDistance, 3);
		for (int i = 0; i < 20; i++) cafeScene.Wheel(1);
		Assert.Equal(1.8f, s.cup.objDistance, 3);
		for (int i = 0; i < 20; i++) cafeScene.Wheel(-1);
		Assert.Equal(0.5f, s.cup.objDistance, 3);
		Input.keys.Add(KeyCode.F);
		Host.Play(Host.step);
		Assert.Equal(Vector3.forward, s.cup.transform.forward);
		Assert.Equal(0, s.cup.GetComponent<LineRenderer>().GetPosition(1).y, 3);
		cafeScene.Click(1, 0.48f);
		Assert.Equal("idle", s.cup.state);
		Assert.True(s.cup.GetComponent<Rigidbody>().useGravity);
		Assert.Null(s.hand.holdObj);
		Assert.Equal(Vector3.zero, s.cup.GetComponent<Rigidbody>().velocity);
		// A release in a frame with no physics step still drops.
		Pick(s.cup);
		Input.mouse.Add(1); Host.Play(0.1f); Input.mouse.Remove(1);
		s.cup.enabled = false; Host.Play(Host.step); s.cup.enabled = true; Host.Play(Host.step);
		Assert.Equal("idle", s.cup.state);
	}

	[Fact]
	public void a_long_release_throws_against_the_facing() {
		Pick(s.cup);
		cafeScene.Click(1, 1);
		Assert.Equal("idle", s.cup.state);
		Assert.Null(s.hand.holdObj);
		Assert.True((s.cup.GetComponent<Rigidbody>().velocity + s.cup.transform.forward * 30).magnitude < 0.1f);
	}

	[Fact]
	public void the_targeted_item_shows_its_outline() {
		s.Aim(s.cup.gameObject);
		Assert.True(s.cup.targeted && s.cup.outline.GetComponent<MeshRenderer>().enabled);
		s.Aim(s.floor);
		Assert.False(s.cup.targeted || s.cup.outline.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void machine_parts_switch_layers_and_only_they_are_hit_while_holding() {
		Pick(s.cup);
		Assert.Equal(LayerMask.NameToLayer("objInteractions"), s.button.layer);
		s.Aim(s.button);
		Assert.True(s.button.GetComponent<objController>().targeted);
		cafeScene.Click(1);
		Assert.Equal(LayerMask.NameToLayer("Interactable"), s.machine.gameObject.layer);
	}

	[Fact]
	public void an_npc_carries_an_item_before_it_at_height_1_5() {
		s.cookie.rootObject = s.npc.gameObject;
		s.cookie.state = "held";
		Host.Play(1);
		Assert.Equal("heldNPC", s.cookie.state);
		Assert.Equal(s.cookie.gameObject, s.npc.holdObj);
		Assert.True((s.cookie.transform.position - new Vector3(2, 1.5f, 3)).magnitude < 0.01f);
	}

	[Fact]
	public void a_landing_sounds_after_the_first_second_but_not_on_a_serve_tab() {
		s.cup.OnCollisionEnter(new Collision());
		Assert.False(s.cup.sndPlace.isPlaying);
		Host.Play(1.02f);
		s.cup.rootObject = s.tray.gameObject;
		s.cup.OnCollisionEnter(new Collision());
		Assert.False(s.cup.sndPlace.isPlaying);
		s.cup.rootObject = null;
		s.cup.OnCollisionEnter(new Collision());
		Assert.True(s.cup.sndPlace.isPlaying);
	}
}

public class machineTests {
	cafeScene s = cafeScene.Build();

	void HandOver(objController item) {
		s.ClickOn(item.gameObject);
		s.ClickOn(s.machine.gameObject);
		Host.Play(0.1f);
	}
	void Press() { s.ClickOn(s.button); }

	[Fact]
	public void a_handed_item_stands_on_the_free_point_until_picked_up() {
		HandOver(s.cup);
		Assert.Equal("interacting", s.cup.state);
		Assert.Null(s.hand.holdObj);
		Assert.Equal(s.cup.gameObject, s.slot.item);
		Assert.Equal(s.slot.transform.position, s.cup.transform.position);
		Assert.False(s.cup.GetComponent<Rigidbody>().useGravity);
		Assert.Equal("ready", s.machine.state);
		s.ClickOn(s.cup.gameObject);
		Host.Play(0.04f);
		Assert.Equal("heldItem", s.cup.state);
		Assert.Null(s.slot.item);
	}

	[Fact]
	public void the_button_brews_coffee_into_the_empty_cup() {
		HandOver(s.cup);
		Press();
		Assert.Equal("working", s.machine.state);
		Assert.True(s.machine.sndRunning.isPlaying);
		Host.Play(3);
		Assert.Equal("CoffeeRegular", s.cup.childObject.GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(100, s.cup.itemSpec);
		Assert.Equal("idle", s.machine.state);
		Host.Play(Host.step);
		Assert.Equal("ready", s.machine.state);
		Assert.Equal(s.cup.gameObject, s.slot.item);
		Press();
		Assert.Equal("working", s.machine.state);
	}

	[Fact]
	public void an_idle_press_does_nothing_and_another_item_errs_for_one_frame() {
		Press();
		Assert.Equal("idle", s.machine.state);
		Assert.Equal("interacted", s.button.GetComponent<objController>().state);
		HandOver(s.cookie);
		Press();
		Host.Play(3);
		Assert.Equal("error", s.machine.state);
		Host.Play(Host.step);
		Assert.Equal("idle", s.machine.state);
		Host.Play(Host.step);
		Assert.Equal("ready", s.machine.state);
	}

	[Fact]
	public void a_filled_cup_steams_and_cools_and_says_drink_once() {
		s.cup.itemSpec = 100;
		Host.Play(1);
		Assert.True(s.cup.particleObject.activeSelf);
		Assert.Equal(98, s.cup.itemSpec, 1);
		Assert.Contains("label Drink: Coffee", GUI.drawn);
		Host.Play(3);
		Assert.DoesNotContain("label Drink: Coffee", GUI.drawn);
		s.cup.itemSpec = 0;
		Host.Play(Host.step);
		Assert.False(s.cup.particleObject.activeSelf);
	}
}

public class screenTests {
	cafeScene s = cafeScene.Build();

	string Cookie => s.cookie.GetComponent<Renderer>().sharedMaterial.name;

	[Fact]
	public void baking_over_60_turns_the_cookie_baked_then_burned_saying_each_once() {
		s.Bake(60, 1);
		Assert.Equal(0, s.cookie.itemSpec);
		s.Bake(200, 60);
		Assert.Equal("raw", Cookie);
		s.Bake(200, 2);
		Assert.Equal("baked", Cookie);
		Assert.Contains("label Baked: Cookie", GUI.drawn);
		s.Bake(200, 17);
		Assert.DoesNotContain("label Baked: Cookie", GUI.drawn);
		s.Bake(200, 2);
		Assert.Equal("burned", Cookie);
		Assert.Contains("label Burned: Cookie", GUI.drawn);
		s.Bake(200, 4);
		Assert.DoesNotContain("label Burned: Cookie", GUI.drawn);
	}

	[Fact]
	public void a_notification_lasts_its_seconds_and_a_newer_one_replaces_it() {
		guiController gui = GameObject.FindGameObjectWithTag("GameController").GetComponent<guiController>();
		gui.getNotification("Baked", "Cookie");
		Host.Play(1);
		gui.getNotification("Burned", "Cookie");
		Host.Play(2.5f);
		Assert.Equal("label Burned: Cookie", GUI.drawn[0]);
		Host.Play(0.6f);
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("label"));
	}

	[Fact]
	public void an_emote_shows_rises_shakes_hides_and_comes_back_down() {
		float y = s.emote.transform.position.y;
		s.emote.emotion = "angry";
		s.emote.active = true;
		Host.Play(0.26f);
		Assert.True(s.emote.GetComponent<Canvas>().enabled);
		Assert.Equal("angry", s.emoteImage.material.name);
		Assert.NotEqual(Vector3.one, s.emote.transform.localScale);
		Host.Play(0.76f);
		Assert.Equal(y + 1, s.emote.transform.position.y, 3);
		Host.Play(1);
		Assert.False(s.emote.GetComponent<Canvas>().enabled || s.emote.active);
		Host.Play(1);
		Assert.Equal(y, s.emote.transform.position.y, 3);
		s.emote.emotion = "bored";
		s.emote.active = true;
		Host.Play(Host.step);
		Assert.Equal("happy", s.emoteImage.material.name);
	}

	[Fact]
	public void the_crosshair_is_drawn_centred_and_scaled_only_while_time_runs() {
		Host.Play(Host.step);
		Assert.Equal("texture (384, 284, 32, 32)", GUI.drawn[0]);
		s.crosshair.crosshairScale = 2;
		Host.Play(Host.step);
		Assert.Equal("texture (368, 268, 64, 64)", GUI.drawn[0]);
		Time.timeScale = 0;
		Host.Play(Host.step);
		Assert.Empty(GUI.drawn);
		Time.timeScale = 1;
		s.crosshair.crosshairTexture = null;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Host.Play(Host.step);
		Assert.Contains("No crosshair texture set in the Inspector", log.ToString());
	}

	[Fact]
	public void the_flap_door_stops_its_layer_pairs_colliding() {
		Assert.False(Physics.GetIgnoreLayerCollision(27, 28));
		Host.Play(Host.step);
		Assert.True(Physics.GetIgnoreLayerCollision(28, 27) && Physics.GetIgnoreLayerCollision(0, 28));
		Assert.False(Physics.GetIgnoreLayerCollision(0, 27));
	}
}
