// Stand-in content for the game, whose art, sound, effects, models and animations are not in the
// project. Run from the project root: dotnet run --project stubs/ContentGen -- src
// It reads the asset names from the game's own sources and writes, under src/Content:
//  - blank one-colour textures, short silent sounds, songs that play Content/Music/silence.ogg
//    (one second of silence, made once with ffmpeg);
//  - each effect the game loads, in MonoGame 3.8.3's compiled effect format for OpenGL (MGFX,
//    version 10) with hand-written GLSL, wrapped as .xnb: position through the matrices it is
//    given, the texture or vertex colour times the material colour, nothing more;
//  - placeholder models (.xso, .xto) and scene animations (.xas) in XyObjectReader's text format,
//    and one anim pack (.xpack, big-endian V2 records) per fighter.
// The menu font (Content/menufont.xnb) is built from DejaVu Sans with dotnet-mgcb, not here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

static class Program
{
    static string root;

    static readonly string[] Fighters = { "Davis", "Vincent", "Carla", "Darius", "Roddric", "Lee", "Darlene", "Jack", "Julisa", "Max", "Mad", "Klyde" };
    static readonly string[] Scenes = { "Oakdale", "CityCenter", "Ellenwood", "Cinema6", "BallCourt", "CityPark", "Slabtown", "GoldenGate", "PurpleMountain" };

    static int Main(string[] args)
    {
        string src = args.Length > 0 ? args[0] : "src";
        root = src;
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string code = string.Join("\n", Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
            .Where(f => !f.Contains("/obj/") && !f.Contains("/bin/")).Select(File.ReadAllText));

        var textures = new SortedSet<string>();
        foreach (Match m in Regex.Matches(code, "Load<Texture2D>\\(\"([^\"]+)\"\\)"))
            textures.Add(m.Groups[1].Value);
        foreach (string f in Fighters) textures.Add("Content/UI/FighterShots/" + f + "PanelDrawn");
        foreach (string s in Scenes) textures.Add("Content/UI/SceneShots/" + s);
        textures.Add(ModelTexture);
        // Models and particles are tinted by the game and get white; screens and panels get a
        // see-through grey so that what is drawn under them still shows.
        foreach (string t in textures)
            WriteXnb(t, "Microsoft.Xna.Framework.Content.Texture2DReader", Texture(t == ModelTexture || t.Contains("/Particles/") ? 0xFFFFFFFFu : 0x60303030u));

        foreach (Match m in Regex.Matches(code, "\\.Load\\(content, \"([^\"]+)\"\\)"))
            WriteXnb("Content/Audio/" + m.Groups[1].Value, "Microsoft.Xna.Framework.Content.SoundEffectReader", Sound());
        foreach (Match m in Regex.Matches(code, "PlayMusic\\(\"([^\"]+)\"\\)"))
            WriteSong("Content/Music/" + m.Groups[1].Value);

        Effects.WriteAll();

        foreach (Match m in Regex.Matches(code, "\"(Content/[^\"]+\\.xso)\""))
        {
            string path = m.Groups[1].Value;
            string dir = Path.GetFileName(Path.GetDirectoryName(path));
            bool projectile = new[] { "Fireball3", "CarlaDiamond", "JulisaShield", "KlydeBall", "KlydeKnife" }.Contains(dir);
            bool arena = Scenes.Any(s => path.Contains("/" + s + "/")) || dir == "DocksBoned" || dir == "ForrestSceneBoned";
            WriteText(path, projectile ? PropModel(1.0f) : arena ? PropModel(40.0f) : FighterModel());
        }
        foreach (Match m in Regex.Matches(code, "\"(Content/[^\"]+\\.xto)\""))
            WriteText(m.Groups[1].Value, StaticModel());
        foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(src, "XyScene1.cs")), "\"(Content/Anims/[^\"]+\\.xas)\""))
            WriteText(m.Groups[1].Value, TextAnim(1, 2));
        foreach (string f in Fighters)
            WriteBytes("Content/" + f + ".xpack", AnimPack(FighterBones.Length, 20, 80));
        return 0;
    }

    const string ModelTexture = "Content/BlankWhite";

    static void WriteBytes(string name, byte[] data)
    {
        string path = Path.Combine(root, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
    }

    static void WriteText(string name, string text)
    {
        WriteBytes(name, Encoding.ASCII.GetBytes(text));
    }

    /// <summary>
    /// An .xnb with one object read by the named reader (plus the Int32 reader for songs).
    /// </summary>
    public static void WriteXnb(string asset, string reader, byte[] content, params string[] moreReaders)
    {
        var body = new MemoryStream();
        var w = new BinaryWriter(body);
        w.Write7BitEncodedInt(1 + moreReaders.Length);
        w.Write(reader + ", MonoGame.Framework");
        w.Write(0);
        foreach (string r in moreReaders) { w.Write(r + ", MonoGame.Framework"); w.Write(0); }
        w.Write7BitEncodedInt(0);
        w.Write7BitEncodedInt(1);
        w.Write(content);
        var file = new MemoryStream();
        var fw = new BinaryWriter(file);
        fw.Write(Encoding.ASCII.GetBytes("XNB"));
        fw.Write((byte)'d');
        fw.Write((byte)5);
        fw.Write((byte)0);
        fw.Write((int)(10 + body.Length));
        fw.Write(body.ToArray());
        WriteBytes(asset + ".xnb", file.ToArray());
    }

    /// <summary>4x4 of one premultiplied colour, 0xAABBGGRR.</summary>
    static byte[] Texture(uint colour)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        w.Write(0);     // SurfaceFormat.Color
        w.Write(4u); w.Write(4u); w.Write(1u);
        w.Write(64u);
        for (int i = 0; i < 16; i++) w.Write(colour);
        return m.ToArray();
    }

    static byte[] Sound()
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        w.Write(18);
        w.Write((short)1); w.Write((short)1); w.Write(22050); w.Write(44100); w.Write((short)2); w.Write((short)16); w.Write((short)0);
        w.Write(2205 * 2);
        w.Write(new byte[2205 * 2]);
        w.Write(0); w.Write(0); w.Write(100);
        return m.ToArray();
    }

    static void WriteSong(string asset)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        w.Write("silence.ogg");
        w.Write7BitEncodedInt(2);
        w.Write(1000);
        WriteXnb(asset, "Microsoft.Xna.Framework.Content.SongReader", m.ToArray(), "Microsoft.Xna.Framework.Content.Int32Reader");
    }

    // name, parent, local offset from the parent, box (model space min, max) or none
    static readonly (string name, int parent, float x, float y, float z, float[] box)[] FighterBones =
    {
        ("Root", -1, 0, 0, 0, null),
        ("Hips", 0, 0, 0, 0, new float[] { -0.8f, 0, -0.5f, 0.8f, 6, 0.5f }),
        ("Chest", 1, 0, 5, 0, null),
        ("Right_Elbow", 2, -1, 0, 0.5f, new float[] { -1.3f, 4.7f, 0.2f, -0.7f, 5.3f, 0.8f }),
        ("Right_Wrist", 3, 0, 0, 1, new float[] { -1.3f, 4.7f, 1.2f, -0.7f, 5.3f, 4.5f }),
        ("Left_Elbow", 2, 1, 0, 0.5f, new float[] { 0.7f, 4.7f, 0.2f, 1.3f, 5.3f, 0.8f }),
        ("Left_Wrist", 5, 0, 0, 1, new float[] { 0.7f, 4.7f, 1.2f, 1.3f, 5.3f, 4.5f }),
        ("Right_Shin", 1, -0.5f, 1.5f, 0, new float[] { -0.8f, 1.2f, -0.3f, -0.2f, 1.8f, 0.3f }),
        ("Right_Ankle", 7, 0, -1.5f, 0, new float[] { -0.8f, 0, 0, -0.2f, 0.6f, 4.5f }),
        ("Left_Shin", 1, 0.5f, 1.5f, 0, new float[] { 0.2f, 1.2f, -0.3f, 0.8f, 1.8f, 0.3f }),
        ("Left_Ankle", 9, 0, -1.5f, 0, new float[] { 0.2f, 0, 0, 0.8f, 0.6f, 4.5f }),
        ("Right_Skin", 7, 0, -0.5f, 0.3f, new float[] { -0.8f, 0.7f, 0, -0.2f, 1.3f, 4.5f }),
    };

    static string N(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture) + " "; }

    /// <summary>
    /// A skinned model: one box mesh per boxed bone, weighted wholly to it.
    /// </summary>
    static string FighterModel()
    {
        var bones = FighterBones;
        var world = new (float x, float y, float z)[bones.Length];
        for (int i = 0; i < bones.Length; i++)
        {
            var b = bones[i];
            world[i] = b.parent < 0 ? (b.x, b.y, b.z) : (world[b.parent].x + b.x, world[b.parent].y + b.y, world[b.parent].z + b.z);
        }
        var boxes = Enumerable.Range(0, bones.Length).Where(i => bones[i].box != null).ToArray();
        var sb = new StringBuilder();
        sb.Append("nbrGeos 1 \n");
        Mesh(sb, boxes.Select(i => bones[i].box).ToArray(), boxes);
        sb.Append("nbrBones ").Append(bones.Length).Append(" \n");
        for (int i = 0; i < bones.Length; i++)
        {
            var b = bones[i];
            sb.Append("Name ").Append(b.name).Append(" \n");
            sb.Append("Parent ").Append(b.parent).Append(" \n");
            sb.Append("Position ").Append(N(b.x)).Append(N(b.y)).Append(N(b.z)).Append('\n');
            sb.Append("QuatRot 0 0 0 1 \n");
            sb.Append("InverseMatrix 1 0 0 0 0 1 0 0 0 0 1 0 ").Append(N(-world[i].x)).Append(N(-world[i].y)).Append(N(-world[i].z)).Append("1 ");
            Bbx(sb, b.box);
        }
        return sb.ToString();
    }

    /// <summary>
    /// One bone holding a flat box (an arena floor) or a cube (a projectile).
    /// </summary>
    static string PropModel(float size)
    {
        float[] box = size > 1 ? new float[] { -size, -0.1f, -size, size, 0, size } : new float[] { -0.5f, -0.5f, -0.5f, 0.5f, 0.5f, 0.5f };
        var sb = new StringBuilder();
        sb.Append("nbrGeos 1 \n");
        Mesh(sb, new[] { box }, new[] { 0 });
        sb.Append("nbrBones 1 \nName Root \nParent -1 \nPosition 0 0 0 \nQuatRot 0 0 0 1 \nInverseMatrix 1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1 ");
        Bbx(sb, box);
        return sb.ToString();
    }

    static string StaticModel()
    {
        var sb = new StringBuilder();
        sb.Append("nbrGeos 1 \n");
        Mesh(sb, new[] { new float[] { -0.5f, -0.5f, -0.5f, 0.5f, 0.5f, 0.5f } }, null);
        return sb.ToString();
    }

    static void Bbx(StringBuilder sb, float[] b)
    {
        if (b == null)
        {
            sb.Append("BBX_UNUSED\n");
            return;
        }
        // XyBBX corners: p1, p2 at the smallest X, p3, p4 at the largest; p2, p3 at the smallest
        // Z; the top face at the largest Y.
        sb.Append("BBX_USED\nBBX.topFace ");
        foreach (var c in new[] { (b[0], b[5]), (b[0], b[2]), (b[3], b[2]), (b[3], b[5]) })
            sb.Append(N(c.Item1)).Append(N(b[4])).Append(N(c.Item2));
        sb.Append("\nBBX.bottomFace ");
        foreach (var c in new[] { (b[0], b[5]), (b[0], b[2]), (b[3], b[2]), (b[3], b[5]) })
            sb.Append(N(c.Item1)).Append(N(b[1])).Append(N(c.Item2));
        sb.Append('\n');
    }

    /// <summary>
    /// Boxes as one material group; with bones given, each box's vertices are weighted to its bone.
    /// </summary>
    static void Mesh(StringBuilder sb, float[][] boxes, int[] bones)
    {
        sb.Append("nbrVerts ").Append(boxes.Length * 8).Append(" nbrTris ").Append(boxes.Length * 12).Append(" \n");
        sb.Append("Texture ").Append(ModelTexture).Append(" \n<Verts>\n");
        foreach (float[] b in boxes)
            for (int k = 0; k < 8; k++)
                sb.Append(N(b[(k & 1) != 0 ? 3 : 0])).Append(N(b[(k & 2) != 0 ? 4 : 1])).Append(N(b[(k & 4) != 0 ? 5 : 2]))
                  .Append("0 1 0 ").Append(N(k & 1)).Append(N((k >> 1) & 1)).Append('\n');
        if (bones != null)
        {
            sb.Append("<BoneWeights>\n");
            foreach (int bone in bones)
                for (int k = 0; k < 8; k++)
                    sb.Append("1 ").Append(bone).Append(" 1 \n");
        }
        sb.Append("<Tris>\n");
        int[] faces = { 0, 1, 3, 0, 3, 2, 4, 6, 7, 4, 7, 5, 0, 4, 5, 0, 5, 1, 2, 3, 7, 2, 7, 6, 0, 2, 6, 0, 6, 4, 1, 5, 7, 1, 7, 3 };
        for (int i = 0; i < boxes.Length; i++)
        {
            for (int t = 0; t < faces.Length; t += 3)
                sb.Append(N(i * 8 + faces[t])).Append(N(i * 8 + faces[t + 1])).Append(N(i * 8 + faces[t + 2])).Append('\n');
        }
    }

    static (float x, float y, float z) Key(int bone, int frame, int frames)
    {
        var b = FighterBones[bone];
        float z = b.z;
        if (b.name.EndsWith("_Wrist"))
            z += 0.5f * (float)Math.Sin(Math.PI * frame / (frames - 1));
        return (b.x, b.y, z);
    }

    static string TextAnim(int bones, int frames)
    {
        var sb = new StringBuilder();
        sb.Append("NbrBones ").Append(bones).Append(" \nNbrFrames ").Append(frames).Append(" \n");
        for (int f = 0; f < frames; f++)
            for (int b = 0; b < bones; b++)
                sb.Append("Pos 0 0 0 QuatRot 0 0 0 1 End\n");
        return sb.ToString();
    }

    static void BigEndian(BinaryWriter w, byte[] bytes)
    {
        Array.Reverse(bytes);
        w.Write(bytes);
    }

    /// <summary>
    /// V2 animation records back to back; values are written high byte first, the order that
    /// XyObjectReader.GetIntFromBArray reads.
    /// </summary>
    static byte[] AnimPack(int bones, int frames, int records)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        for (int r = 0; r < records; r++)
        {
            w.Write("NbrBones=");
            BigEndian(w, BitConverter.GetBytes(bones));
            w.Write("NbrFrmes=");
            BigEndian(w, BitConverter.GetBytes(frames));
            for (int f = 0; f < frames; f++)
            {
                w.Write("Frame");
                for (int b = 0; b < bones; b++)
                {
                    var k = Key(b, f, frames);
                    foreach (float v in new[] { k.x, k.y, k.z, 0, 0, 0, 1 })
                        BigEndian(w, BitConverter.GetBytes(v));
                }
            }
        }
        return m.ToArray();
    }
}
