/*
 * Checks the game's smaller scripts one at a time. Each test adds a component to a fresh object,
 * sets its fields, then runs it by frames, by SendMessage or by direct calls. It asserts on the
 * transform, mesh, colours or recorded output. Host.Reset in the constructor gives every test a
 * clean scene. ZDK's calls are read back from AndroidJavaObject.calls as strings, and
 * ZMessageCenter gets plain list adders as handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// Mesh, sprite, camera and utility scripts, ZDK and ZMessageCenter, each run as Unity would run it.
public class ScriptTests
{
	public ScriptTests()
	{
		Host.Reset();
	}

	/// <summary>
	/// Puts a new T on its own object, named after the type.
	/// </summary>
	static T Add<T>() where T : Component, new()
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	[Fact]
	public void ControllerFallsOnlyWhenNotGroundedAndSetsNamedAxes()
	{
		CharacterController body = Add<CharacterController>();
		Controller controller = body.gameObject.AddComponent<Controller>();
		controller.moveVelocity = new Vector3(0, 0, 4);
		// Axis X copies only the x of (1, 5, 7), so (0, 0, 4) becomes (1, 0, 4).
		controller.SetVelocity(new Vector3(1, 5, 7), Controller.VelocityType.X);
		Assert.Equal(new Vector3(1, 0, 4), controller.moveVelocity);

		Host.Frame();
		Assert.Equal(0, controller.moveVelocity.y);
		controller.usGravity = true;
		Host.Frame();
		// The asserts fit a 0.02 s frame: two frames at x speed 1 move 0.04, and one frame at y
		// speed -0.2 moves -0.004.
		Assert.Equal(-0.2f, controller.moveVelocity.y, 4);
		Assert.Equal(0.04f, body.transform.position.x, 4);
		Assert.Equal(-0.004f, body.transform.position.y, 4);
		// Once grounded, the fall speed stays at -0.2, neither growing nor reset.
		body.isGrounded = true;
		Host.Frame();
		Assert.Equal(-0.2f, controller.moveVelocity.y, 4);

		controller.SetVelocity(new Vector3(1, 5, 7), Controller.VelocityType.All);
		Assert.Equal(new Vector3(1, 5, 7), controller.moveVelocity);
	}

	[Fact]
	public void FollowMoveFollowsChosenAxesUntilStopped()
	{
		GameObject target = new GameObject("Target");
		ZFollowMove follow = Add<ZFollowMove>();
		follow.targetObject = target;
		follow.changeX = follow.changeZ = true;
		follow.transform.position = new Vector3(10, 10, 10);
		Host.Frame();
		target.transform.position = new Vector3(1, 2, 3);
		Host.Frame();
		// The target moved from the origin to (1, 2, 3), so x and z keep their offset of 10,
		// giving 11 and 13, while y stays 10.
		Assert.Equal(new Vector3(11, 10, 13), follow.transform.position);
		// With isFollow off, the position no longer changes.
		follow.isFollow = false;
		target.transform.position = new Vector3(5, 5, 5);
		Host.Frame();
		Assert.Equal(new Vector3(11, 10, 13), follow.transform.position);
	}

	[Fact]
	public void MeshBuildsSizedQuadAndRebuildsOnlyInEditorMode()
	{
		ZMesh zMesh = Add<ZMesh>();
		zMesh.size = new Vector2(2, 3);
		zMesh.isReverse = true;
		// Size (2, 3) with isReverse puts vertex 0 at (-2, 3) and mirrors its u to 1.
		Host.Frame();
		Assert.Equal(new Vector3(-2, 3, 0), zMesh.meshFilter.mesh.vertices[0]);
		Assert.Equal(new Vector2(1, 1), zMesh.meshFilter.mesh.uv[0]);
		Assert.Equal(new int[] { 0, 1, 2, 2, 3, 0 }, zMesh.meshFilter.mesh.triangles);

		// Outside editor mode a new size changes nothing. In editor mode the same Mesh object is
		// rebuilt with vertex 0 at (-1, 1) and u back to 0.
		zMesh.size = new Vector2(1, 1);
		zMesh.isReverse = false;
		Host.Frame();
		Assert.Equal(new Vector3(-2, 3, 0), zMesh.meshFilter.mesh.vertices[0]);
		Mesh built = zMesh.meshFilter.mesh;
		zMesh.isEditorMode = true;
		Host.Frame();
		Assert.Equal(new Vector3(-1, 1, 0), zMesh.meshFilter.mesh.vertices[0]);
		Assert.Equal(new Vector2(0, 1), zMesh.meshFilter.mesh.uv[0]);
		Assert.Same(built, zMesh.meshFilter.mesh);

		// A mesh already on the MeshFilter is filled rather than replaced.
		GameObject quad = new GameObject("Quad");
		Mesh held = quad.AddComponent<MeshFilter>().mesh = new Mesh();
		quad.AddComponent<ZMesh>().size = new Vector2(1, 1);
		Host.Frame();
		Assert.Same(held, quad.GetComponent<MeshFilter>().mesh);
		Assert.Equal(new int[] { 0, 1, 2, 2, 3, 0 }, held.triangles);
	}

	/// <summary>
	/// A 256 × 128 atlas texture holding hero at (0, 0, 64, 32) and coin at (128, 64, 32, 32).
	/// </summary>
	static ZSprite Sprite()
	{
		ZSprite sprite = Add<ZSprite>();
		sprite.uiAtlas = Add<UIAtlas>();
		sprite.uiAtlas.material = new Material();
		sprite.uiAtlas.material.mainTexture = new Texture2D(256, 128);
		sprite.uiAtlas.sprites.Add(new UIAtlas.Sprite { name = "hero", outer = new Rect(0, 0, 64, 32) });
		sprite.uiAtlas.sprites.Add(new UIAtlas.Sprite { name = "coin", outer = new Rect(128, 64, 32, 32) });
		return sprite;
	}

	[Fact]
	public void SpriteBuildsAtlasQuadForSelectedSprite()
	{
		ZSprite sprite = Sprite();
		// Index 1 selects coin, and Default names the object after it and takes the atlas
		// material.
		sprite.haveSelectIndext = 1;
		sprite.gameObject.SendMessage("Default");
		Assert.Equal("coin", sprite.gameObject.name);
		Assert.Same(sprite.uiAtlas.material, sprite.meshRenderer.material);
		Assert.Equal(new int[] { 0, 1, 2, 2, 3, 0 }, sprite.meshFilter.mesh.triangles);

		// UVs are pixels over texture size with v flipped. Corner 0 is 128/256 = 0.5 and 1 -
		// 64/128 = 0.5, and corner 2 is 160/256 = 0.625 and 1 - 96/128 = 0.25. The half-size of 32
		// pixels is 32/640 = 0.05.
		sprite.CheckSprite();
		Assert.Equal(new Vector2(0.5f, 0.5f), sprite.meshFilter.mesh.uv[0]);
		Assert.Equal(new Vector2(0.625f, 0.25f), sprite.meshFilter.mesh.uv[2]);
		Assert.Equal(new Vector3(0.05f, 0.05f, 0), sprite.meshFilter.mesh.vertices[1]);
	}

	[Fact]
	public void SpriteByNameSizeUvAndScale()
	{
		ZSprite sprite = Sprite();
		sprite.gameObject.SendMessage("Default");
		sprite.SetSprite("hero");
		// An unknown name leaves hero selected.
		sprite.SetSprite("missing");
		Assert.Equal("hero", sprite.sprite.name);
		// The half-size is pixels over 640: 64/640 = 0.1 wide and 32/640 = 0.05 high.
		Assert.Equal(new Vector3(2 * 64f / 640 / 2, 2 * 32f / 640 / 2, 0), sprite.meshFilter.mesh.vertices[1]);
		Assert.Equal(new Vector2(0, 1), sprite.meshFilter.mesh.uv[0]);

		sprite.sprite = sprite.uiAtlas.sprites[1];
		sprite.UpdateSize();
		Assert.Equal(new Vector3(0.05f, 0.05f, 0), sprite.meshFilter.mesh.vertices[1]);
		sprite.haveSelectIndext = 1;
		sprite.UpdateUV();
		Assert.Equal(new Vector2(0.5f, 0.5f), sprite.meshFilter.mesh.uv[0]);

		// A scaleSize of 2 doubles the half-size to 0.1.
		sprite.scaleSize = 2;
		sprite.gameObject.SendMessage("UpdateMySize");
		Assert.Equal(new Vector3(0.1f, 0.1f, 0), sprite.meshFilter.mesh.vertices[1]);
		// ChangeUV copies the uvs array to the mesh as set.
		sprite.uvs[0] = new Vector2(9, 9);
		sprite.gameObject.SendMessage("ChangeUV");
		Assert.Equal(new Vector2(9, 9), sprite.meshFilter.mesh.uv[0]);

		// On a fresh sprite, CheckMyself scales the given vertices by scaleSize, so (1, -1)
		// becomes (2, -2).
		ZSprite fresh = Add<ZSprite>();
		fresh.vertices = new Vector3[] { new Vector3(1, -1, 0) };
		fresh.scaleSize = 2;
		fresh.CheckMyself();
		Assert.Equal(new Vector3(2, -2, 0), fresh.meshFilter.mesh.vertices[0]);
	}

	[Fact]
	public void ScrollBarMovesTowardsValueThroughColourLayers()
	{
		ZScrollBar bar = Add<ZScrollBar>();
		bar.foreGround = Add<UIFilledSprite>();
		bar.backGtoudn = Add<UIFilledSprite>();
		bar.colorCount = 5;
		// At value 0 the back layer shows the first colour and nothing is filled.
		bar.gameObject.SendMessage("ShowColor");
		Host.Frame();
		Assert.Equal(bar.allColor[0], bar.backGtoudn.color);
		Assert.Equal(0, bar.foreGround.fillAmount);

		// The shown value eases towards the target, reaching only about 0.01 after one frame.
		bar.SetScrollValue(0.5f);
		Host.Frame();
		Assert.InRange(bar.showValue, 0.005f, 0.015f);
		Host.Run(10);
		// At 0.5 with 5 colours the asserts fit 0.5 × 5 = 2.5: layer 2 is behind, and layer 3 is
		// in front, filled by the 0.5 left over.
		Assert.Equal(0.5f, bar.showValue);
		Assert.Equal(2, bar.colorShowCount);
		Assert.Equal(bar.allColor[2], bar.backGtoudn.color);
		Assert.Equal(bar.allColor[3], bar.foreGround.color);
		Assert.Equal(0.5f, bar.foreGround.fillAmount, 4);
	}

	/// <summary>
	/// A screen 960 wide, narrower than the 1136 design width, scales the size by 1136/960, while a
	/// wider screen keeps 5.
	/// </summary>
	[Theory]
	[InlineData(960, 1136, 5 * 1136f / 960)]
	[InlineData(1136, 960, 5)]
	public void CameraWidensOnlyOnNarrowerScreens(int screenWidth, float designWidth, float size)
	{
		Screen.width = screenWidth;
		Camera camera = Add<Camera>();
		camera.gameObject.AddComponent<ZCameraAdaptation>().normalSize = new Vector2(designWidth, 640);
		Host.Frame();
		// Screen.width is put back to 960 before asserting, so the next tests see it unchanged
		// even when an assert fails.
		Screen.width = 960;
		Assert.Equal(size, camera.orthographicSize, 4);
	}

	[Fact]
	public void ChangeStateJumpsToStateOneAndEasesBackToStateZero()
	{
		ZChangeState state = Add<ZChangeState>();
		state.haveState = new ZState.State[] { new ZState.State { scale = new Vector3(1, 1, 1) }, new ZState.State { scale = new Vector3(2, 2, 2) } };
		// Show jumps to state 1's scale of 2. The first frame closes 2% of the gap to state 0, 2 -
		// 0.02 × 1 = 1.98, and after 5 s the scale is within 0.01 of 1.
		state.Show();
		Assert.Equal(new Vector3(2, 2, 2), state.transform.localScale);
		Host.Frame();
		Assert.Equal(1.98f, state.transform.localScale.x, 4);
		Host.Run(5);
		Assert.InRange(state.transform.localScale.y, 1, 1.01f);
	}

	[Fact]
	public void WeatherShowsAtMostOneSystemAndNoneMostly()
	{
		// A fixed seed makes the 300 random draws repeat from run to run.
		UnityEngine.Random.seed = 7;
		List<WeatherShow> weathers = new List<WeatherShow>();
		for (int i = 0; i < 300; i++)
		{
			WeatherShow weather = Add<WeatherShow>();
			weather.showSystem = new ParticleSystem[] { Add<ParticleSystem>(), Add<ParticleSystem>() };
			weathers.Add(weather);
		}
		Host.Frame();
		int none = 0;
		foreach (WeatherShow weather in weathers)
		{
			int shown = 0;
			foreach (ParticleSystem system in weather.showSystem)
				if (system.gameObject.activeInHierarchy)
				{
					Assert.True(system.isPlaying);
					shown++;
				}
			// Each weather shows at most one system, and that one is playing, while 180 to 240 of
			// 300 (60% to 80%) show none.
			Assert.InRange(shown, 0, 1);
			if (shown == 0)
				none++;
		}
		Assert.InRange(none, 180, 240);
	}

	[Fact]
	public void FiledWritesReadsAndEncryptsBackAndForth()
	{
		ZFiled filed = Add<ZFiled>();
		// Writing and reading use the same path under Application.dataPath, and the file is
		// deleted once read.
		filed.readPathName = filed.writePathName = "/ZFiledTest.txt";
		filed.keychain = "key";
		filed.nowS = "hello";
		filed.gameObject.SendMessage("Encryption");
		// Encryption turns the first character into 'h' + 'k' + 'e' + 'y', and Decryption after
		// the round trip gives "hello" back.
		Assert.Equal((char)('h' + 'k' + 'e' + 'y'), filed.nowS[0]);
		filed.gameObject.SendMessage("Write");
		filed.nowS = "";
		filed.gameObject.SendMessage("Read");
		File.Delete(Application.dataPath + "/ZFiledTest.txt");
		filed.gameObject.SendMessage("Decryption");
		Assert.Equal("hello", filed.nowS);
	}

	[Fact]
	public void FloatToFloatMapsBetweenRanges()
	{
		// 2.5 is a quarter of the way from 0 to 10, giving 125 in 100 to 200 and 175 when the
		// target range runs from 200 to 100.
		Assert.Equal(125, ZMathf.FloatToFloat(0, 10, 100, 200, 2.5f));
		Assert.Equal(175, ZMathf.FloatToFloat(0, 10, 200, 100, 2.5f));
	}

	[Fact]
	public void MessageCenterHandsQueuedMessagesToTheirHandlerOnFixedUpdate()
	{
		ZMessageCenter center = Add<ZMessageCenter>();
		List<byte[]> first = new List<byte[]>();
		List<byte[]> second = new List<byte[]>();
		center.haveEvent.Add(first.Add);
		center.haveEvent.Add(second.Add);
		// The handler is picked by the first four bytes read as a little-endian int. 1 selects the
		// second list, while 9 has no handler and reaches neither list.
		byte[] toSecond = new byte[] { 1, 0, 0, 0, 42 };
		center.AddReMes(toSecond);
		center.AddReMes(BitConverter.GetBytes(9));
		// Nothing is handed over when queued; delivery waits for frames.
		Assert.Empty(second);
		Host.Frame();
		Host.Frame();
		Assert.Equal(new List<byte[]> { toSecond }, second);
		Assert.Empty(first);
	}

	[Fact]
	public void ZdkCallsReachTheActivityAndNoPurchaseComesBackPaid()
	{
		bool paid = false;
		Add<ZPurchase>().PurchaseSuccessEvent += () => paid = true;
		// Each ZDK call is expected as one recorded activity call, in order. The Sina call drops
		// its secret, Tencent's "0801" is parsed to 801, and the Facebook start is recorded as
		// StartFaceBook.
		ZDK.Purchase("129901");
		ZDK.StartPurchaseMM();
		ZDK.PurchaseMM("3000");
		ZDK.PurchaseThree("Gold", "py", "p1", 3);
		ZDK.PurchaseGfan(7);
		ZDK.Show();
		ZDK.AddAds("dev");
		ZDK.MoviePlay("Show_0", "1");
		ZDK.StartSinaWeibo("key", "secret", "url", "msg", "tex");
		ZDK.UpdateSinaMessage("msg", "tex");
		ZDK.StartTencentWeibo("0801", "secret", "msg", "tex");
		ZDK.UpdateTencentMessage("msg", "tex");
		ZDK.StartFaceBookWeibo("key", "secret", "msg", "tex");
		ZDK.UpdateFacebookMessage("msg", "tex");
		ZDK.StartTwitter();
		ZDK.ShareFaceBook();
		ZDK.SetCallBackObject("ZPurchase");
		ZDK.OpenURL("http://localhost/");
		ZDK.PurchaseWo(5);
		Assert.Equal(new string[] {
			"PayId(129901, 129920)", "StartPurchaseMM()", "MMPayId(3000)", "PayThreeID(Gold, py, p1, 3)",
			"startGfanPay(7)", "Show()", "setupAds(dev)", "ShowMovie(Show_0, 1)",
			"StartSinaWeibo(key, url, msg, tex)", "UpdateSinaMessage(msg, tex)",
			"StartTencentWeibo(801, secret, msg, tex)", "UpdateTencentMessage(msg, tex)",
			"StartFaceBook(key, secret, msg, tex)", "UpdateFacebookMessage(msg, tex)",
			"StartTwitter()", "ShareFaceBook()", "SetCallBackObject(ZPurchase)", "OpenURL(http://localhost/)" },
			AndroidJavaObject.calls.GetRange(0, 18).ConvertAll(call => call.Substring("currentActivity.".Length)));
		// UniPay's second argument is a 24-character run of hex digits and dashes, so it is
		// checked by pattern, not value.
		Assert.Matches(@"^currentActivity\.UniPay\(5, [0-9a-f-]{24}\)$", AndroidJavaObject.calls[18]);
		// A Tencent key that is not a number throws FormatException.
		Assert.Throws<FormatException>(() => ZDK.StartTencentWeibo("key", "secret", "msg", "tex"));
		Host.Run(1);
		// A second of frames passes and the purchase event never fires.
		Assert.False(paid);
	}

	[Fact]
	public void TryMeshBouncesOnClickAndCollision()
	{
		TryMesh mesh = Add<TryMesh>();
		Host.Frame();
		// A click grows size.y to 1.5 and leaves showIndext at 0 a frame later.
		Host.Click(0);
		Host.Frame();
		Assert.Equal(1.5f, mesh.size.y);
		Host.Frame();
		Assert.Equal(0, mesh.showIndext);

		// A collision starts a bounce that dips to 0.5-0.6 and settles between 0.75 and 0.86
		// within 500 frames.
		mesh.gameObject.SendMessage("OnCollisionEnter", new Collision());
		float lowest = mesh.size.y;
		for (int frame = 0; frame < 500; frame++)
		{
			Host.Frame();
			lowest = Math.Min(lowest, mesh.size.y);
		}
		Assert.InRange(lowest, 0.5f, 0.6f);
		Assert.Equal(0, mesh.showIndext);
		Assert.InRange(mesh.size.y, 0.75f, 0.86f);

		// In editor mode, a mesh already on the object becomes the collider's shared mesh and gets
		// the quad's triangles.
		Mesh held = mesh.gameObject.AddComponent<MeshFilter>().mesh = new Mesh();
		mesh.gameObject.SendMessage("CheckBase");
		mesh.isEditorMode = true;
		Host.Frame();
		Assert.Same(held, mesh.meshCollider.sharedMesh);
		Assert.Equal(new int[] { 0, 1, 2, 2, 3, 0 }, held.triangles);
	}

	[Fact]
	public void TryNumberPrintsDigitCount()
	{
		TryNumber number = Add<TryNumber>();
		number.Number = 1234;
		// Console output goes to a StringWriter and is restored before asserting.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		number.gameObject.SendMessage("Print");
		Console.SetOut(console);
		Assert.EndsWith("Length:4" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void TryThreadEncodesItsTextureOnAnotherThread()
	{
		TryThread tryThread = Add<TryThread>();
		Exception failure = null;
		Thread thread = new Thread(() =>
		{
			// Reflection reaches the private ThreadT, and any exception is kept and asserted on
			// the test thread. An exception left unhandled on a worker thread would end the test
			// process instead of failing this test.
			try { typeof(TryThread).GetMethod("ThreadT", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tryThread, null); }
			catch (Exception exception) { failure = exception; }
		});
		thread.Start();
		thread.Join();
		Assert.Null(failure);
	}
}
