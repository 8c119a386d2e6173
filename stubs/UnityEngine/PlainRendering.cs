// Stands in for Unity's rendering (Unity engine): Renderer and its kinds, Material, Shader, Texture/Texture2D, Mesh, Light,
// LayerMask. Plain: nothing is drawn; these keep the values set on them, and renderers carry one blank material.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] materialList = { new Material((Shader)null) };

		public bool receiveShadows { get; set; }
		public bool castShadows { get; set; }

		public Material[] materials { get { return materialList; } set { materialList = value ?? new Material[0]; } }
		public Material material
		{
			get { return materialList.Length > 0 ? materialList[0] : null; }
			set { if (materialList.Length > 0) materialList[0] = value; else materialList = new Material[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen { get; set; }
		public Mesh sharedMesh { get; }
		public Transform[] bones { get; set; } = new Transform[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Mesh : Object { }

	public class Shader : Object
	{
		// Shaders are found by name; none is compiled here.
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(Shader shader) { this.shader = shader; renderQueue = 2000; }

		public Shader shader { get; set; }
		public int renderQueue { get; set; }
		public Color color { set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	// A texture's size is real; its pixels are not decoded (blank). LoadImage reads the size from a PNG or JPEG file.
	public class Texture2D : Texture
	{
		byte[] png;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ImageSize(data, out w, out h))
				return false;
			width = w;
			height = h;
			png = data[0] == 0x89 ? data : null;
			return true;
		}

		// The PNG file it was loaded from; otherwise a PNG of blank (transparent) pixels of its size.
		public byte[] EncodeToPNG()
		{
			if (png != null)
				return png;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++)
					z.Write(row, 0, row.Length);
			}
			MemoryStream file = new MemoryStream();
			file.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] ihdr = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(ihdr, width);
			BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), height);
			ihdr[8] = 8; // bits per channel
			ihdr[9] = 6; // RGBA
			Chunk(file, "IHDR", ihdr);
			Chunk(file, "IDAT", raw.ToArray());
			Chunk(file, "IEND", new byte[0]);
			return file.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BinaryPrimitives.WriteInt32BigEndian(head, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BinaryPrimitives.WriteUInt32BigEndian(tail, ~crc);
			s.Write(tail, 0, 4);
		}

		// width and height from a PNG header (IHDR) or a JPEG start-of-frame segment
		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24)
				return false;
			if (d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
			{
				w = BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(16));
				h = BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(20));
				return w > 0 && h > 0;
			}
			if (d[0] != 0xFF || d[1] != 0xD8)
				return false;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) return false;
				byte marker = d[i + 1];
				int len = (d[i + 2] << 8) | d[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = (d[i + 5] << 8) | d[i + 6];
					w = (d[i + 7] << 8) | d[i + 8];
					return w > 0 && h > 0;
				}
				i += 2 + len;
			}
			return false;
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}

	// Layers by name. Unity's built-in layers keep their numbers; the project's own layer names (its settings are not
	// here) get the next free user layer (8..31) the first time they are asked for.
	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};
		static int nextUserLayer = 8;

		public static int NameToLayer(string layerName)
		{
			int layer;
			if (layerName == null)
				return -1;
			if (!layers.TryGetValue(layerName, out layer))
			{
				if (nextUserLayer > 31)
					return -1;
				layer = nextUserLayer++;
				layers[layerName] = layer;
			}
			return layer;
		}
	}
}
