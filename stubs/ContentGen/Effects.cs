// Stand-in effects: MonoGame 3.8.3 compiled effects (MGFX version 10, OpenGL) written by hand,
// with every parameter and technique the game sets or selects, drawing plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

static class Effects
{
    const string Fixup = "gl_Position.y = gl_Position.y * posFixup.y;\ngl_Position.xy += posFixup.zw * gl_Position.ww;\ngl_Position.z = gl_Position.z * 2.0 - gl_Position.w;\n";

    // p * M, for a matrix stored from vec4 register r on (the registers hold its columns)
    const string Mul = "vec4 mulm(vec4 p, int r) { return vec4(dot(p, vs_uniforms_vec4[r]), dot(p, vs_uniforms_vec4[r + 1]), dot(p, vs_uniforms_vec4[r + 2]), dot(p, vs_uniforms_vec4[r + 3])); }\n";

    const int MaxBones = 32;

    class Param
    {
        public string Name;
        public byte Class, Type, Rows, Cols;
        public int Elements;
    }

    class Shader
    {
        public bool Vertex;
        public string Source;
        public (string uniform, int param)[] Samplers = new (string, int)[0];
        public int[] Buffers = new int[0];
        public (string name, byte usage)[] Attributes = new (string, byte)[0];
    }

    class Fx
    {
        public List<(string name, int[] parms, int[] offsets, int size)> Buffers = new List<(string, int[], int[], int)>();
        public List<Shader> Shaders = new List<Shader>();
        public List<Param> Params = new List<Param>();
        public List<(string name, int vs, int ps)> Techniques = new List<(string, int, int)>();

        public int Add(string name, byte cls, byte type, byte rows, byte cols, int elements = 0)
        {
            Params.Add(new Param { Name = name, Class = cls, Type = type, Rows = rows, Cols = cols, Elements = elements });
            return Params.Count - 1;
        }
        public int Matrix(string name, int elements = 0) { return Add(name, 2, 3, 4, 4, elements); }
        public int Vector(string name, byte n) { return Add(name, 1, 3, 1, n); }
        public int Scalar(string name) { return Add(name, 0, 3, 1, 1); }
        public int Texture(string name) { return Add(name, 3, 7, 0, 0); }
    }

    public static void WriteAll()
    {
        Write("Content/CartoonEffect", Skinned());
        Write("Content/Distorters", Skinned());
        Write("Content/TrailEffect", Trail());
        Write("Content/Particles/ParticleEffect", Particles());
        Write("Content/Bloom", Bloom());
    }

    /// <summary>
    /// World, View, Projection and up to 32 Bones for skinned vertices; the Texture times
    /// MtrlColor. Cell (the toon ramp) is taken and not used.
    /// </summary>
    static Fx Skinned()
    {
        var fx = new Fx();
        int world = fx.Matrix("World"), view = fx.Matrix("View"), proj = fx.Matrix("Projection");
        int bones = fx.Matrix("Bones", MaxBones);
        int color = fx.Vector("MtrlColor", 4);
        int tex = fx.Texture("Texture");
        fx.Texture("Cell");
        fx.Buffers.Add(("vs_uniforms_vec4", new[] { world, view, proj, bones }, new[] { 0, 64, 128, 192 }, 192 + 64 * MaxBones));
        fx.Buffers.Add(("ps_uniforms_vec4", new[] { color }, new[] { 0 }, 16));
        fx.Shaders.Add(new Shader
        {
            Vertex = true,
            Source = "uniform vec4 vs_uniforms_vec4[" + (12 + 4 * MaxBones) + "];\nuniform vec4 posFixup;\nattribute vec4 vs_v0;\nattribute vec4 vs_v1;\nattribute vec4 vs_v2;\nattribute vec4 vs_v3;\nvarying vec4 vTexCoord0;\n" + Mul +
                "void main() {\nvec4 p = vec4(vs_v0.xyz, 1.0);\nvec4 s = mulm(p, 12 + 4 * int(vs_v2.x)) * vs_v3.x + mulm(p, 12 + 4 * int(vs_v2.y)) * vs_v3.y + mulm(p, 12 + 4 * int(vs_v2.z)) * vs_v3.z + mulm(p, 12 + 4 * int(vs_v2.w)) * vs_v3.w;\ns.w = 1.0;\n" +
                "gl_Position = mulm(mulm(mulm(s, 0), 4), 8);\nvTexCoord0 = vs_v1;\n" + Fixup + "}\n",
            Buffers = new[] { 0 },
            Attributes = new[] { ("vs_v0", (byte)0), ("vs_v1", (byte)2), ("vs_v2", (byte)6), ("vs_v3", (byte)7) }
        });
        fx.Shaders.Add(new Shader
        {
            Source = "uniform vec4 ps_uniforms_vec4[1];\nuniform sampler2D ps_s0;\nvarying vec4 vTexCoord0;\nvoid main() { gl_FragColor = texture2D(ps_s0, vTexCoord0.xy) * ps_uniforms_vec4[0]; }\n",
            Samplers = new[] { ("ps_s0", tex) },
            Buffers = new[] { 1 }
        });
        fx.Techniques.Add(("Toon", 0, 1));
        return fx;
    }

    /// <summary>
    /// BasicTrail takes WorldViewProj, HeatHaze WorldViewProjection and DistortionScale; both draw
    /// the vertex colour.
    /// </summary>
    static Fx Trail()
    {
        var fx = new Fx();
        int a = fx.Matrix("WorldViewProj"), b = fx.Matrix("WorldViewProjection");
        fx.Scalar("DistortionScale");
        fx.Buffers.Add(("vs_uniforms_vec4", new[] { a }, new[] { 0 }, 64));
        fx.Buffers.Add(("vs_uniforms_vec4", new[] { b }, new[] { 0 }, 64));
        for (int i = 0; i < 2; i++)
            fx.Shaders.Add(ColourVertex(i));
        fx.Shaders.Add(ColourPixel(-1));
        fx.Techniques.Add(("BasicTrail", 0, 2));
        fx.Techniques.Add(("HeatHaze", 1, 2));
        return fx;
    }

    static Fx Particles()
    {
        var fx = new Fx();
        int wvp = fx.Matrix("WorldViewProj");
        int tex = fx.Texture("SpriteTexture");
        fx.Buffers.Add(("vs_uniforms_vec4", new[] { wvp }, new[] { 0 }, 64));
        fx.Shaders.Add(ColourVertex(0));
        fx.Shaders.Add(ColourPixel(tex));
        fx.Techniques.Add(("Particles", 0, 1));
        return fx;
    }

    static Shader ColourVertex(int buffer)
    {
        return new Shader
        {
            Vertex = true,
            Source = "uniform vec4 vs_uniforms_vec4[4];\nuniform vec4 posFixup;\nattribute vec4 vs_v0;\nattribute vec4 vs_v1;\nattribute vec4 vs_v2;\nvarying vec4 vFrontColor;\nvarying vec4 vTexCoord0;\n" + Mul +
                "void main() {\ngl_Position = mulm(vec4(vs_v0.xyz, 1.0), 0);\nvFrontColor = vs_v1;\nvTexCoord0 = vs_v2;\n" + Fixup + "}\n",
            Buffers = new[] { buffer },
            Attributes = new[] { ("vs_v0", (byte)0), ("vs_v1", (byte)1), ("vs_v2", (byte)2) }
        };
    }

    static Shader ColourPixel(int texture)
    {
        return new Shader
        {
            Source = texture < 0 ? "varying vec4 vFrontColor;\nvoid main() { gl_FragColor = vFrontColor; }\n"
                : "uniform sampler2D ps_s0;\nvarying vec4 vFrontColor;\nvoid main() { gl_FragColor = texture2D(ps_s0, vec2(0.5, 0.5)) * vFrontColor; }\n",
            Samplers = texture < 0 ? new (string, int)[0] : new[] { ("ps_s0", texture) }
        };
    }

    /// <summary>
    /// The post-process: the scene Texture through MatrixTransform, drawn toward DistortionCenter
    /// by the Distortion pulse.
    /// </summary>
    static Fx Bloom()
    {
        var fx = new Fx();
        int m = fx.Matrix("MatrixTransform");
        int d = fx.Scalar("Distortion");
        int c = fx.Vector("DistortionCenter", 2);
        int tex = fx.Texture("Texture");
        fx.Buffers.Add(("vs_uniforms_vec4", new[] { m }, new[] { 0 }, 64));
        fx.Buffers.Add(("ps_uniforms_vec4", new[] { d, c }, new[] { 0, 16 }, 32));
        fx.Shaders.Add(ColourVertex(0));
        fx.Shaders.Add(new Shader
        {
            Source = "uniform vec4 ps_uniforms_vec4[2];\nuniform sampler2D ps_s0;\nvarying vec4 vTexCoord0;\nvoid main() {\nvec2 c = ps_uniforms_vec4[1].xy;\nvec2 uv = c + (vTexCoord0.xy - c) * (1.0 - 0.05 * ps_uniforms_vec4[0].x);\ngl_FragColor = texture2D(ps_s0, uv);\n}\n",
            Samplers = new[] { ("ps_s0", tex) },
            Buffers = new[] { 1 }
        });
        fx.Techniques.Add(("Bloom", 0, 1));
        return fx;
    }

    static void WriteParam(BinaryWriter w, Param p, bool element)
    {
        w.Write(p.Class); w.Write(p.Type);
        w.Write(element ? "" : p.Name); w.Write("");
        w.Write(0);
        w.Write(p.Rows); w.Write(p.Cols);
        if (p.Elements > 0 && !element)
        {
            w.Write(p.Elements);
            for (int i = 0; i < p.Elements; i++)
                WriteParam(w, p, true);
            w.Write(0);
            return;
        }
        w.Write(0); w.Write(0);
        if (p.Type == 3)
            for (int i = 0; i < p.Rows * p.Cols; i++)
                w.Write(p.Class == 2 && i % 5 == 0 ? 1.0f : 0.0f);
    }

    static void Write(string asset, Fx fx)
    {
        var body = new MemoryStream();
        var w = new BinaryWriter(body);
        w.Write(fx.Buffers.Count);
        foreach (var b in fx.Buffers)
        {
            w.Write(b.name); w.Write((short)b.size); w.Write(b.parms.Length);
            for (int i = 0; i < b.parms.Length; i++) { w.Write(b.parms[i]); w.Write((ushort)b.offsets[i]); }
        }
        w.Write(fx.Shaders.Count);
        foreach (var s in fx.Shaders)
        {
            w.Write((byte)(s.Vertex ? 1 : 0));
            byte[] src = Encoding.ASCII.GetBytes(s.Source);
            w.Write(src.Length); w.Write(src);
            w.Write((byte)s.Samplers.Length);
            for (int i = 0; i < s.Samplers.Length; i++)
            {
                // No sampler state is stored for the sampler, so filtering and addressing follow
                // the device's SamplerStates. A compiled effect that declares a sampler_state sets
                // its own.
                w.Write((byte)0); w.Write((byte)i); w.Write((byte)i); w.Write(false);
                w.Write(s.Samplers[i].uniform); w.Write((byte)s.Samplers[i].param);
            }
            w.Write((byte)s.Buffers.Length);
            foreach (int b in s.Buffers) w.Write((byte)b);
            w.Write((byte)s.Attributes.Length);
            foreach (var a in s.Attributes) { w.Write(a.name); w.Write(a.usage); w.Write((byte)0); w.Write((short)0); }
        }
        w.Write(fx.Params.Count);
        foreach (var p in fx.Params) WriteParam(w, p, false);
        w.Write(fx.Techniques.Count);
        foreach (var t in fx.Techniques)
        {
            w.Write(t.name); w.Write(0); w.Write(1);
            w.Write("P0"); w.Write(0); w.Write(t.vs); w.Write(t.ps);
            // Every pass is written with no blend, depth-stencil or rasterizer state, so drawing
            // keeps whatever states the game last set on the device. A MonoGame pass that does
            // carry such states sets them on the device when it is applied.
            w.Write(false); w.Write(false); w.Write(false);
        }
        w.Write(Encoding.ASCII.GetBytes("MGFX"));
        byte[] rest = body.ToArray();
        var blob = new MemoryStream();
        var bw = new BinaryWriter(blob);
        bw.Write(Encoding.ASCII.GetBytes("MGFX"));
        bw.Write((byte)10); bw.Write((byte)0);
        bw.Write(BitConverter.ToInt32(System.Security.Cryptography.SHA256.HashData(Encoding.ASCII.GetBytes(asset).Concat(rest).ToArray()), 0));
        bw.Write(rest);
        var content = new MemoryStream();
        var cw = new BinaryWriter(content);
        cw.Write((int)blob.Length);
        cw.Write(blob.ToArray());
        Program.WriteXnb(asset, "Microsoft.Xna.Framework.Content.EffectReader", content.ToArray());
    }
}
