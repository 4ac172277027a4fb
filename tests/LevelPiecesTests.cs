/*
 * Tests small level scripts, each on a bare object built for it. Each test builds only what its
 * script reads: marker objects, a tagged camera, renderers, an animator or the scenes. It then
 * runs a few frames and reads back the active objects, sizes, texture offsets, animation states or
 * the loaded scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPiecesTests : GameTest
{
	[Fact]
	public void Owned_guns_swap_their_lock_and_recommended_markers_once()
	{
		var display = new GameObject("Guns").AddComponent<GunLockUnLockDisplay>();
		// One object is made per public GameObject field and named after it. Only the fields
		// ending in Owned start hidden, so every gun begins locked and recommended.
		foreach (var field in typeof(GunLockUnLockDisplay).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
			var marker = new GameObject(field.Name);
			marker.SetActive(!field.Name.EndsWith("Owned"));
			field.SetValue(display, marker);
		}
		PlayerPrefs.SetString("canUseGun3", "true");
		Run(0.1f);
		Assert.True(Shown("Gun3Owned"));
		Assert.False(Shown("Gun3Lock") || Shown("Gun3Recom"));
		Assert.True(Shown("Gun2Lock") && Shown("Gun2Recom"));
		Assert.False(Shown("Gun2Owned"));
		// Gun 3 is set back to locked after the swap; after more frames the test expects it to
		// stay so, since the swap is made once.
		display.Gun3Lock.SetActive(true);
		display.Gun3Owned.SetActive(false);
		Run(0.1f);
		Assert.True(Shown("Gun3Lock"));
		Assert.False(Shown("Gun3Owned"));
	}

	[Fact]
	public void Camera_keeps_the_width_fixed()
	{
		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		var view = camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>();
		Screen.width = 1920;
		Screen.height = 1080;
		Run(0.1f);
		Assert.Equal(4.96f, view.orthographicSize, 2);
	}

	[Fact]
	public void Water_textures_scroll_with_time_and_the_bottom_is_tiled_to_scale()
	{
		var water = new GameObject("Water").AddComponent<Renderer>();
		water.gameObject.AddComponent<RealisticWater>();
		var bottom = new GameObject("Bottom").AddComponent<Renderer>();
		bottom.gameObject.AddComponent<RealisticWater_Bottom>().scale = 3;
		Run(2);
		// These values are read after two seconds of frames. The bottom's scale of 3 shows on both
		// of its textures.
		Assert.Equal(0.01f, water.material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(0.01f, water.material.GetTextureOffset("_BumpMap").y, 4);
		Assert.Equal(0.014f, bottom.material.GetTextureOffset("_BumpMap").x, 4);
		Assert.Equal(3, bottom.material.GetTextureScale("_MainTex").y);
		Assert.Equal(3, bottom.material.GetTextureScale("_BumpMap").x);
	}

	[Fact]
	public void A_random_animation_plays_each_time_the_object_is_enabled()
	{
		var dancer = new GameObject("Dancer");
		var animator = dancer.AddComponent<Animator>();
		dancer.AddComponent<PlayRandomAnimation>();
		Run(0.1f);
		// Either named state passes, since the choice is random.
		Assert.True(animator.IsPlaying("Anim0") || animator.IsPlaying("Anim1"));
		dancer.SetActive(false);
		animator.Play("Idle");
		// Enabling the object again, with no frame run, is enough to replace Idle with a random
		// state.
		dancer.SetActive(true);
		Assert.True(animator.IsPlaying("Anim0") || animator.IsPlaying("Anim1"));
		// An object with no Animator must run without logging an error.
		new GameObject("Still").AddComponent<PlayRandomAnimation>();
		Run(0.1f);
		Assert.DoesNotContain("Error", Output());
	}

	[Fact]
	public void Screen_changer_loads_the_scene_by_name()
	{
		// Scenes.Start builds the scenes so that GameOver can be loaded by name; finding its
		// FinalSceneButtonManager shows that the scene was built.
		Scenes.Start();
		new GameObject("Changer").AddComponent<ScreenChanger>().LoadScene("GameOver");
		Run(0.1f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.True(Shown("FinalSceneButtonManager"));
	}
}
