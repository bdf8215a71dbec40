// Stand-in for Unity's scripting API: the components the scripts use. No rendering, physics or audio
// output: they hold their values, and what plays is remembered.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;

		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name)
		{
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}

	public class MeshRenderer : Component
	{
		/// <summary>
		/// A plain field that every reader shares. Unity's Renderer.material instead gives the
		/// renderer its own copy of the material on first access.
		/// </summary>
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		// An RGBA PNG of the texture's pixels, the bottom row last as in Unity.
		public byte[] EncodeToPNG()
		{
			MemoryStream rows = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				rows.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color pixel = pixels[y * width + x];
					foreach (float channel in new float[] { pixel.r, pixel.g, pixel.b, pixel.a })
						rows.WriteByte((byte)(System.Math.Clamp(channel, 0, 1) * 255));
				}
			}
			MemoryStream data = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
				rows.WriteTo(zlib);

			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(MemoryStream png, string type, byte[] data)
		{
			byte[] chunk = new byte[data.Length + 12];
			BigEndian(chunk, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++)
				chunk[4 + i] = (byte)type[i];
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(chunk, data.Length + 8, ~crc);
			png.Write(chunk);
		}

		static void BigEndian(byte[] bytes, int at, uint value)
		{
			for (int i = 0; i < 4; i++)
				bytes[at + i] = (byte)(value >> (24 - 8 * i));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collision { }

	// isGrounded is set by the host; Move moves the transform.
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>
		/// Returns true for any name, even a clip the object lacks, where Unity's Play returns
		/// false.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true from here on; Unity's turns false when a non-looping clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
	}
}
